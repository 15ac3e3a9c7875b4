using PrireLin.DataTypes;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Services.Application.DataAccess;

namespace PrireLin.Frameworks.GUIBase.DataTypeAdapters
{
    /// <summary>
    /// A command data object of the device model for code that has no button for it: it is
    /// enabled while the command is applicable and writable, and ExecuteCommand executes it with
    /// the given arguments. Its data path is resolved against the root path provider.
    /// ExecuteCommandWhenReady waits until the command can be executed; a completion handler
    /// hears how the command ended. EnabledPreset False disables the command whatever its flags say.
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
        private PrireLin.Components.GUI.NativeControls.BooleanSetting _enabledPreset;
        private CommandExecutionFinishedDelegate _commandComplete;
        private string[] _pendingArguments;
        private bool _running;

        /// <summary>The ids under which CommandPropertyChanged tells of the command's label and help.</summary>
        public enum AdapterSubscriptionId
        {
            Text = BaseControls.ParameterControlBase.LabelSubscriptionId,
            Help = BaseControls.ParameterControlBase.HelpSubscriptionId
        }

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

        /// <summary>A command at a data path of its own (not under a root path provider).</summary>
        public CommandAdapter(DataPath dataPath)
            : this(dataPath, null)
        {
        }

        /// <summary>False disables the command (IsEnabled) whatever its flags say; any other value leaves it to them.</summary>
        public PrireLin.Components.GUI.NativeControls.BooleanSetting EnabledPreset
        {
            get { return _enabledPreset; }
            set
            {
                bool enabled = IsEnabled;
                _enabledPreset = value;
                CommandStateChangedEventHandler handler = CommandStateChanged;
                if (handler != null && enabled != IsEnabled)
                {
                    handler(this, new CommandStateChangedEventArgs(_visible, IsEnabled, IsBusy));
                }
                ExecutePending();
            }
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
            get { return _enabled && _enabledPreset != PrireLin.Components.GUI.NativeControls.BooleanSetting.False; }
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
                handler(this, new CommandStateChangedEventArgs(_visible, IsEnabled, IsBusy));
            }
            if (IsBusy)
            {
                _running = true;
            }
            else if (_running && (_commandState == ECommandState.Success || _commandState == ECommandState.Error || _commandState == ECommandState.Canceled))
            {
                _running = false;
                CommandExecutionFinishedDelegate done = _commandComplete;
                _commandComplete = null;
                if (done != null)
                {
                    done(_commandState, _arguments);
                }
            }
            ExecutePending();
        }

        private bool IsBusy
        {
            get { return _commandState == ECommandState.Start || _commandState == ECommandState.Active; }
        }

        /// <summary>Starts the command with the arguments; false if the adapter is not connected yet.</summary>
        public bool ExecuteCommand(params string[] args)
        {
            if (_controlManager == null)
            {
                return false;
            }
            _running = false;
            _controlManager.Write(FullDataPath, new CommandValue(ECommandState.Start, args));
            return true;
        }

        /// <summary>Starts the command; done hears how it ended (its state and result messages).</summary>
        public bool ExecuteCommand(CommandExecutionFinishedDelegate done, params string[] args)
        {
            _commandComplete = done;
            return ExecuteCommand(args);
        }

        /// <summary>
        /// Starts the command as soon as it is connected, enabled and not running; done hears how it ended.
        /// </summary>
        public void ExecuteCommandWhenReady(CommandExecutionFinishedDelegate done, params string[] args)
        {
            _commandComplete = done;
            _pendingArguments = args ?? new string[0];
            ExecutePending();
        }

        /// <summary>The completion handler given last is not called any more.</summary>
        public void ResetCommandCompleteHandler()
        {
            _commandComplete = null;
            _pendingArguments = null;
        }

        private void ExecutePending()
        {
            if (_pendingArguments == null || _controlManager == null || !IsEnabled || IsBusy)
            {
                return;
            }
            string[] args = _pendingArguments;
            _pendingArguments = null;
            ExecuteCommand(args);
        }
    }
}
