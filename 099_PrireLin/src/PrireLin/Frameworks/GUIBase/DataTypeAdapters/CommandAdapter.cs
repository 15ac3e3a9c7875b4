using PrireLin.DataTypes;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Services.Application.DataAccess;

namespace PrireLin.Frameworks.GUIBase.DataTypeAdapters
{
    /// <summary>
    /// A command data object of the device model for code that has no button for it: it is
    /// enabled while the command is applicable and writable, and ExecuteCommand executes it with
    /// the given arguments. Its data path is resolved against the root path provider.
    /// </summary>
    public class CommandAdapter : IManageableControl
    {
        private readonly DataPath _dataPath;
        private readonly IDataPathProvider _rootPathProvider;
        private IControlManager _controlManager;
        private bool _enabled;
        private bool _visible;
        private ECommandState _commandState = ECommandState.Inactive;
        private string[] _arguments = new string[0];
        private readonly ParameterStateImplementation _parameterState = new ParameterStateImplementation();

        public event CommandStateChangedEventHandler CommandStateChanged;

        /// <summary>
        /// Raised when the command's label or help arrives (Id: ParameterControlBase.LabelSubscriptionId
        /// or HelpSubscriptionId).
        /// </summary>
        public event BaseSubscriptionValueChangedEventHandler CommandPropertyChanged;

        public CommandAdapter(DataPath dataPath, IDataPathProvider rootPathProvider)
        {
            _dataPath = dataPath;
            _rootPathProvider = rootPathProvider;
        }

        public DataPath FullDataPath
        {
            get
            {
                if (_rootPathProvider != null && _rootPathProvider.FullDataPath != null)
                {
                    return _rootPathProvider.FullDataPath.Append(_dataPath);
                }
                return new DataPath(string.Empty).Append(_dataPath);
            }
        }

        public bool IsEnabled
        {
            get { return _enabled; }
        }

        public bool IsVisible
        {
            get { return _visible; }
        }

        public ECommandState CommandState
        {
            get { return _commandState; }
        }

        /// <summary>The arguments (or, once ended, the results) the command last published.</summary>
        public string[] Arguments
        {
            get { return _arguments; }
        }

        public ParameterStateImplementation ParameterState
        {
            get { return _parameterState; }
        }

        public void Connect(IControlManager controlManager)
        {
            _controlManager = controlManager;
            Observer observer = new Observer(Published);
            observer.AddSubscription(0, FullDataPath);
            observer.AddSubscription(BaseControls.ParameterControlBase.LabelSubscriptionId, FullDataPath.Append(new DataPath(AttributeNames.LabelAttributeName)));
            observer.AddSubscription(BaseControls.ParameterControlBase.HelpSubscriptionId, FullDataPath.Append(new DataPath(AttributeNames.HelpAttributeName)));
            controlManager.RegisterObserver(observer);
        }

        private void Published(SubscriptionData data)
        {
            if (data.ClientReference != 0)
            {
                BaseSubscriptionValueChangedEventHandler changed = CommandPropertyChanged;
                if (changed != null)
                {
                    changed(this, new BaseSubscriptionValueChangedEventArgs(data.ClientReference, data.Value));
                }
                return;
            }
            bool visible = _visible, enabled = _enabled;
            ECommandState state = _commandState;
            if (data.Flags != null)
            {
                _visible = data.Flags.IsApplicable;
                _enabled = data.Flags.IsApplicable && data.Flags.IsDAWritable;
            }
            CommandValue command = data.Value as CommandValue;
            if (command != null)
            {
                _commandState = command.State;
                _arguments = command.Arguments;
            }
            CommandStateChangedEventHandler handler = CommandStateChanged;
            if (handler != null && (visible != _visible || enabled != _enabled || state != _commandState))
            {
                handler(this, new CommandStateChangedEventArgs(_visible, _enabled, IsBusy));
            }
        }

        private bool IsBusy
        {
            get { return _commandState == ECommandState.Start || _commandState == ECommandState.Active; }
        }

        public void ExecuteCommand(string[] args)
        {
            if (_controlManager != null)
            {
                _controlManager.Write(FullDataPath, new CommandValue(ECommandState.Start, args));
            }
        }
    }
}
