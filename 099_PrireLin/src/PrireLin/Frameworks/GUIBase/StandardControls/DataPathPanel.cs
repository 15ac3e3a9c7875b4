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
        public DataPath DataPath { get; set; }

        public bool DataPathValid { get; set; }

        public IDataPathProvider RootPathProvider { get; set; }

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
