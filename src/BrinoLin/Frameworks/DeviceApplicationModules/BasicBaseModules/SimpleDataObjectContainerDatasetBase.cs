using PrireLin.Frameworks.DataObjects;

namespace BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules
{
    /// <summary>
    /// The dataset of a module whose data object tree is one container of plain data objects.
    /// </summary>
    public abstract class SimpleDataObjectContainerDatasetBase : TransactionalDataObjectContainerDatasetBase
    {
        protected SimpleDataObjectContainerDatasetBase(DataObjectContainerBase dataObjectContainer, int version)
            : base(dataObjectContainer, version)
        {
        }
    }
}
