using System.ComponentModel;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// The data path of a control that provides one to others (the control delegates its
    /// IDataPathProvider members here): its own path resolved against its root path provider.
    /// FullDataPathChanged is raised (sender: the owner) whenever the path, its validity or the
    /// root (or the root's full path) changes, and once at EndInit for the changes made between
    /// BeginInit and EndInit.
    /// </summary>
    public class DataPathProvider : ISupportInitialize
    {
        private readonly object _owner;
        private DataPath _dataPath;
        private bool _dataPathValid;
        private IDataPathProvider _rootPathProvider;
        private bool _initializing;
        private bool _changedWhileInitializing;

        public event DataPathChangedEventHandler FullDataPathChanged;

        public DataPathProvider(object owner)
        {
            _owner = owner;
        }

        public DataPathProvider(object owner, DataPathChangedEventHandler fullDataPathChanged)
            : this(owner)
        {
            FullDataPathChanged += fullDataPathChanged;
        }

        public DataPath DataPath
        {
            get { return _dataPath; }
            set
            {
                _dataPath = value;
                OnChanged();
            }
        }

        public bool DataPathValid
        {
            get { return _dataPathValid; }
            set
            {
                _dataPathValid = value;
                OnChanged();
            }
        }

        public IDataPathProvider RootPathProvider
        {
            get { return _rootPathProvider; }
            set
            {
                // the root's full path changes are this one's too (a root that tells of them: its FullDataPathChanged)
                FollowRoot(_rootPathProvider, false);
                _rootPathProvider = value;
                FollowRoot(_rootPathProvider, true);
                OnChanged();
            }
        }

        private void FollowRoot(IDataPathProvider root, bool follow)
        {
            System.Reflection.EventInfo changed = root == null ? null : root.GetType().GetEvent("FullDataPathChanged");
            if (changed == null || changed.EventHandlerType != typeof(DataPathChangedEventHandler))
            {
                return;
            }
            DataPathChangedEventHandler handler = RootFullDataPathChanged;
            if (follow)
            {
                changed.AddEventHandler(root, handler);
            }
            else
            {
                changed.RemoveEventHandler(root, handler);
            }
        }

        private void RootFullDataPathChanged(object sender, DataPathChangedEventArgs e)
        {
            OnChanged();
        }

        /// <summary>The data path resolved against the root path provider (without own path: the root's).</summary>
        public DataPath FullDataPath
        {
            get
            {
                DataPath root = _rootPathProvider == null ? null : _rootPathProvider.FullDataPath;
                if (_dataPath == null)
                {
                    return root;
                }
                return (root ?? new DataPath(string.Empty)).Append(_dataPath);
            }
        }

        /// <summary>Whether the path is valid and there is a full path.</summary>
        public bool FullDataPathValid
        {
            get { return _dataPathValid && FullDataPath != null; }
        }

        public void BeginInit()
        {
            _initializing = true;
        }

        public void EndInit()
        {
            _initializing = false;
            if (_changedWhileInitializing)
            {
                _changedWhileInitializing = false;
                OnChanged();
            }
        }

        private void OnChanged()
        {
            if (_initializing)
            {
                _changedWhileInitializing = true;
                return;
            }
            DataPathChangedEventHandler handler = FullDataPathChanged;
            if (handler != null)
            {
                handler(_owner, new DataPathChangedEventArgs(FullDataPath, FullDataPathValid));
            }
        }
    }
}
