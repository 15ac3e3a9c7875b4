using System;
using System.ComponentModel;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;

namespace PrireLin.Frameworks.GUIBase.DataTypeAdapters
{
    /// <summary>
    /// Adapts the value of a data object (at DataPath below the RootPathProvider's path) for a
    /// control that shows it, such as a grid cell: it subscribes the value at FullDataPath (client
    /// reference ValueSubscriptionId) and what AddObserver adds, and raises ValueChanged when an
    /// update changed what it shows.
    /// </summary>
    public abstract class DataTypeAdapterBaseBase : Component, IDataPathProvider, IManageableControl
    {
        public const int ValueSubscriptionId = int.MinValue + 1;

        private Observer _observer;

        protected IResourceManager resourceManager;

        /// <summary>Whether the value has arrived and is of the data object's type.</summary>
        protected readonly ParameterStateImplementation parameterState = new ParameterStateImplementation();

        public event EventHandler ValueChanged;

        /// <summary>The path below the root path provider's; null: the root's own path.</summary>
        public DataPath DataPath { get; set; }

        public bool DataPathValid { get; set; }

        public IDataPathProvider RootPathProvider { get; set; }

        public IDataStateProvider StateSummarizer { get; set; }

        /// <summary>The kind of control the value is shown in (InformationParameter: none, only the code reads it).</summary>
        public AggregationClasses.ParameterControlType ControlType { get; set; }

        /// <summary>Whether the data object is one of the DTM's own (not a parameter of the device).</summary>
        public bool VirtualDeviceParameter { get; set; }

        public DataPath FullDataPath
        {
            get
            {
                DataPath root = RootPathProvider != null ? RootPathProvider.FullDataPath : null;
                if (root == null)
                {
                    return DataPath;
                }
                return DataPath != null ? root.Append(DataPath) : root;
            }
        }

        /// <summary>Subscribes the adapter's data through the data manager.</summary>
        public void Initialize(IDataManager dataManager, IResourceManager resMan)
        {
            resourceManager = resMan;
            OnInitialize();
            DataPath path = FullDataPath;
            if (dataManager == null || path == null)
            {
                return;
            }
            _observer = new Observer(Published);
            _observer.AddSubscription(ValueSubscriptionId, path);
            AddObserver(_observer);
            dataManager.AddObserver(_observer);
        }

        public void Release()
        {
            if (_observer != null)
            {
                _observer.Release();
                _observer = null;
            }
        }

        protected virtual void OnInitialize()
        {
        }

        /// <summary>Adds subscriptions besides the value's.</summary>
        protected virtual void AddObserver(Observer parameterObserver)
        {
        }

        /// <summary>Whether the adapter's value is valid and of the data object's type.</summary>
        protected virtual void ValidateContent(out bool isValid, out bool isDataTypeCompliant)
        {
            isValid = true;
            isDataTypeCompliant = true;
        }

        /// <summary>An update of a subscription arrived; true where it changed what the adapter shows.</summary>
        protected abstract bool ObserverValueChanged(SubscriptionData updateEvent, out bool validationParamaterChanged);

        /// <summary>Tells the adapter's user (the cell) that what the adapter shows changed.</summary>
        protected void OnValueChanged()
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, EventArgs.Empty);
            }
        }

        private void Published(SubscriptionData data)
        {
            bool validationParameterChanged;
            bool changed = ObserverValueChanged(data, out validationParameterChanged);
            if (data.ClientReference == ValueSubscriptionId && data.Value != null)
            {
                bool isValid, isDataTypeCompliant;
                ValidateContent(out isValid, out isDataTypeCompliant);
                parameterState.IsInitialized = true;
                parameterState.IsDataTypeCompliant = isDataTypeCompliant;
            }
            if (changed)
            {
                OnValueChanged();
            }
        }
    }
}
