/*
 * Wraps a DataPathProvider so that a data path can sit on a form as a designer component; every
 * member forwards to the provider, and only FullDataPath adds a rule of its own.
 */
using System.ComponentModel;

namespace PrireLin.Frameworks.GUIBase.StandardControls.Components
{
    /// <summary>
    /// A data path for controls to take as their RootPathProvider, kept in a component of the
    /// form: its path below its own root provider's.
    /// </summary>
    public class DataPathProviderComponent : Component, IDataPathProvider, ISupportInitialize
    {
        private readonly DataPathProvider _provider;

        public DataPathProviderComponent()
        {
            _provider = new DataPathProvider(this);
        }

        public DataPathProviderComponent(IContainer container)
            : this()
        {
            container.Add(this);
        }

        public event DataPathChangedEventHandler FullDataPathChanged
        {
            add { _provider.FullDataPathChanged += value; }
            remove { _provider.FullDataPathChanged -= value; }
        }

        public DataPath DataPath
        {
            get { return _provider.DataPath; }
            set { _provider.DataPath = value; }
        }

        public bool DataPathValid
        {
            get { return _provider.DataPathValid; }
            set { _provider.DataPathValid = value; }
        }

        public IDataPathProvider RootPathProvider
        {
            get { return _provider.RootPathProvider; }
            set { _provider.RootPathProvider = value; }
        }

        public DataPath FullDataPath
        {
            // Null, rather than the provider's path, while the provider reports the full path
            // invalid.
            get { return _provider.FullDataPathValid ? _provider.FullDataPath : null; }
        }

        public void BeginInit()
        {
            // The designer calls BeginInit before setting properties and EndInit after them; both
            // calls go to the provider.
            _provider.BeginInit();
        }

        public void EndInit()
        {
            _provider.EndInit();
        }
    }
}
