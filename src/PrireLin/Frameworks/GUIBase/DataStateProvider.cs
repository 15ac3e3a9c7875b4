using System.Collections.Generic;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// Keeps the data state of a managed data control: its own state summed up with the states of
    /// the providers registered with it (the worst of them counts: Modified over the update errors
    /// over UpdatedOk over Initialized). The owner registers itself with its StateSummarizer.
    /// </summary>
    public class DataStateProvider
    {
        private readonly IDataStateProvider _owner;
        private readonly List<IDataStateProvider> _providers = new List<IDataStateProvider>();
        private IDataStateProvider _stateSummarizer;
        private DataState _ownState;
        private DataState _dataState;

        public DataStateProvider(IDataStateProvider owner)
        {
            _owner = owner;
        }

        /// <summary>Raised after DataState changed (sender: the owner).</summary>
        public event DataStateChangedEventHandler DataStateChanged;

        /// <summary>The summed-up state; setting it sets the owner's own state.</summary>
        public DataState DataState
        {
            get { return _dataState; }
            set
            {
                _ownState = value;
                Summarize();
            }
        }

        /// <summary>The provider the owner's state is summed up by (the owner is registered with it).</summary>
        public IDataStateProvider StateSummarizer
        {
            get { return _stateSummarizer; }
            set
            {
                IManagedDataControl old = _stateSummarizer as IManagedDataControl;
                if (old != null)
                {
                    old.UnregisterStateProvider(_owner);
                }
                _stateSummarizer = value;
                IManagedDataControl summarizer = value as IManagedDataControl;
                if (summarizer != null)
                {
                    summarizer.RegisterStateProvider(_owner);
                }
            }
        }

        public void RegisterStateProvider(IDataStateProvider stateProvider)
        {
            if (stateProvider == null || _providers.Contains(stateProvider))
            {
                return;
            }
            _providers.Add(stateProvider);
            IManagedDataControl control = stateProvider as IManagedDataControl;
            if (control != null)
            {
                control.DataStateChanged += ProviderDataStateChanged;
            }
            Summarize();
        }

        public void UnregisterStateProvider(IDataStateProvider stateProvider)
        {
            if (!_providers.Remove(stateProvider))
            {
                return;
            }
            IManagedDataControl control = stateProvider as IManagedDataControl;
            if (control != null)
            {
                control.DataStateChanged -= ProviderDataStateChanged;
            }
            Summarize();
        }

        private void ProviderDataStateChanged(object sender, DataStateChangedEventArgs e)
        {
            Summarize();
        }

        private void Summarize()
        {
            DataState state = _ownState;
            foreach (IDataStateProvider provider in _providers)
            {
                IManagedDataControl control = provider as IManagedDataControl;
                if (control != null && control.DataState > state)
                {
                    state = control.DataState;
                }
            }
            if (state == _dataState)
            {
                return;
            }
            _dataState = state;
            DataStateChangedEventHandler handler = DataStateChanged;
            if (handler != null)
            {
                handler(_owner, new DataStateChangedEventArgs(state));
            }
        }
    }
}
