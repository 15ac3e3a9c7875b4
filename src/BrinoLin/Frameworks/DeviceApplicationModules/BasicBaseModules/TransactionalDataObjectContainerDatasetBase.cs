using System.Collections;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using PrireLin.Frameworks.DataObjects;

namespace BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules
{
    /// <summary>
    /// The dataset of a module: its decorated data object tree with the version of its layout, and
    /// the manager that serves it to the module's clients (writes take effect on commit).
    /// </summary>
    public abstract class TransactionalDataObjectContainerDatasetBase : IModuleDataset
    {
        private readonly DataObjectContainerBase _dataObjectContainer;
        private readonly int _version;
        private readonly DatasetManager _datasetManager;

        protected TransactionalDataObjectContainerDatasetBase(DataObjectContainerBase dataObjectContainer, int version)
        {
            _dataObjectContainer = dataObjectContainer;
            _version = version;
            _dataObjectContainer.Decorate(string.Empty, false, null, false);
            _datasetManager = new DatasetManager(_dataObjectContainer, version);
        }

        public DataObjectContainerBase DataObjectContainer { get { return _dataObjectContainer; } }

        DataObjectContainerBase IModuleDataset.DataObjectContainer { get { return _dataObjectContainer; } }

        public int Version { get { return _version; } }

        public DatasetManager DatasetManager { get { return _datasetManager; } }

        /// <summary>
        /// The dataset joins its module (name, instance, configuration), done when the module is built.
        /// </summary>
        public virtual void Initialize(string moduleName, string instanceName, IDictionary moduleConfig)
        {
        }
    }
}
