/*
 * Device-model resource block that adds the plain, non-session DGW parameter container to the
 * shared resource block base.
 */
using PrireLin.Frameworks.DataObjects;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
  [DeviceModelOnlyContainer]
  [ProcessClassAttributes]
  public class ResourceBlockOfflineContainer : ResourceBlockOfflineContainerBase
  {
    #region SMU-Definitions
    public DgwResourceBlockOfflineContainer DgwResourceBlockParameters;
    #endregion
  }
}
