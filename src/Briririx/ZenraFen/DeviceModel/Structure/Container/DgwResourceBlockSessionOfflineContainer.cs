/*
 * Session-only variant of the DGW resource block parameters. It adds a virtual ADM_MODE_DM that
 * session management bases on the inherited ADM_MODE.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.ProtocolSpecific.FF;
using PrireLin.Services.Units;
using Briririx.DataTypes.ZenraFen;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
  [SessionOnlyContainer]
  public class DgwResourceBlockSessionOfflineContainer : DgwResourceBlockOfflineContainer
  {
    #region Definitions

    /// <summary>
    /// Virtual: it is not transferred to the device, and its base target is named by the string
    /// "ADM_MODE".
    /// </summary>
    [VirtualDeviceParameter]
    [SessionManagementBaseTarget("ADM_MODE")]
    [NoConstraints]
    public GenericNonExtendableEnumerationDataObject<AdmModeEnum> ADM_MODE_DM;

    #endregion
  }
}
