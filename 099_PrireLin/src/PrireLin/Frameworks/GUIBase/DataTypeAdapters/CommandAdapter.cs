using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;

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

        public void Connect(IControlManager controlManager)
        {
            _controlManager = controlManager;
            Observer observer = new Observer(Published);
            observer.AddSubscription(0, FullDataPath);
            controlManager.RegisterObserver(observer);
        }

        private void Published(SubscriptionData data)
        {
            if (data.Flags != null)
            {
                _enabled = data.Flags.IsApplicable && data.Flags.IsDAWritable;
            }
        }

        public void ExecuteCommand(string[] args)
        {
            if (_controlManager != null)
            {
                _controlManager.Write(FullDataPath, new StringArrayValue(args));
            }
        }
    }
}
