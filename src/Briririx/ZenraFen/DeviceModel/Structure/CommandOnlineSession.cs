/*
 * Declares the command online session as an FF online session with no members of its own, tagged
 * with the "Area" and "Device" communication context.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure
{
  using BrinoLin.BasicDataTypes;
  using BrinoLin.Infrastructure.DesignByContract;
  using PrireLin.Services.ProtocolSpecific.FF;
  using PrireLin.Frameworks.DataObjects;
  using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
  using Briririx.ZenraFen.DeviceModel;

  [TreenodeCommContext("Area", "Device")]
  public class CommandOnlineSession: FFOnlineSessionBase
  {
  }
}
