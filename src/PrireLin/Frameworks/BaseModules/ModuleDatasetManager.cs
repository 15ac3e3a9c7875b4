/*
 * Pairs a device model module's dataset with a persistence manager built over the dataset's data
 * object container and version, and links the dataset back to this manager.
 */
namespace PrireLin.Frameworks.BaseModules
{
    /// <summary>
    /// The dataset of a device model module and the manager of its persistence.
    /// </summary>
    public class ModuleDatasetManager
    {
        private readonly DataObjectContainerDatasetBase _dataset;
        private readonly DataObjectPersistenceManager _persistenceManager;

        public ModuleDatasetManager(DataObjectContainerDatasetBase dataset)
        {
            _dataset = dataset;
            _persistenceManager = new DataObjectPersistenceManager(dataset.DataObjectContainer, dataset.Version);
            // The back-reference is set before OnInitializationDone runs, so the dataset already
            // has its manager at that point.
            dataset.DatasetManager = this;
            dataset.OnInitializationDone();
        }

        public DataObjectContainerDatasetBase Dataset { get { return _dataset; } }

        public DataObjectPersistenceManager PersistenceManager { get { return _persistenceManager; } }
    }
}
