using System.ComponentModel;
using PrireLin.Components.GUI.NativeControls;

namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>
    /// A panel that gives the controls inside it a data path to resolve theirs against (their
    /// RootPathProvider): its own path, resolved against its root path provider.
    /// </summary>
    public class DataPathPanel : AdvancedPanel, IDataPathProvider, ISupportInitialize
    {
        private DataPath _dataPath;
        private bool _dataPathValid;
        private IDataPathProvider _rootPathProvider;

        public DataPath DataPath
        {
            get { return _dataPath; }
            set { _dataPath = value; OnFullDataPathChanged(); }
        }

        public bool DataPathValid
        {
            get { return _dataPathValid; }
            set { _dataPathValid = value; OnFullDataPathChanged(); }
        }

        public IDataPathProvider RootPathProvider
        {
            get { return _rootPathProvider; }
            set { _rootPathProvider = value; OnFullDataPathChanged(); }
        }

        /// <summary>Raised when the panel's path, its validity or its root path provider is set (with the full path).</summary>
        public event DataPathChangedEventHandler FullDataPathChanged;

        private void OnFullDataPathChanged()
        {
            DataPathChangedEventHandler handler = FullDataPathChanged;
            if (handler != null)
            {
                handler(this, new DataPathChangedEventArgs(FullDataPath, DataPathValid && FullDataPath != null));
            }
        }

        [Browsable(false)]
        public DataPath FullDataPath
        {
            get
            {
                DataPath root = RootPathProvider == null ? null : RootPathProvider.FullDataPath;
                if (DataPath == null)
                {
                    return root;
                }
                return (root ?? new DataPath(string.Empty)).Append(DataPath);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
