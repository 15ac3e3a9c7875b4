/*
 * The dataset builds a new SystemOfflineDeviceModel and passes it with 1 to the base.
 */
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects.DefaultTrees;

namespace Briririx.Adm.DeviceModel
{
  public class Dataset : DataObjectContainerDatasetBase
  {
    public Dataset()
      : base( new SystemOfflineDeviceModel(), 1 ){}
  }
}
