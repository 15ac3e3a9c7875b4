using PrireLin.Frameworks.DataObjects;

namespace BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder
{
    /// <summary>
    /// The dataset of a device application module: the container of the module's data objects.
    /// </summary>
    public interface IModuleDataset
    {
        DataObjectContainerBase DataObjectContainer { get; }
    }
}
