namespace Briririx.ZenraFen.DeviceModel.Structure
{
  using BrinoLin.BasicDataTypes;
  using BrinoLin.Frameworks.DataDictionary.Standard.FF;
  using BrinoLin.Frameworks.DataObjectModelSynchronization;
  using BrinoLin.Infrastructure.DesignByContract;
  using PrireLin.Services.InterfaceDevice.FF;
  using PrireLin.Services.Communication.FFCommunicationService;
  using PrireLin.Services.ProtocolSpecific.FF;
  using PrireLin.Frameworks.DataObjects.DefaultTreeActions;
  using PrireLin.Frameworks.DataObjects.Tags;
  using PrireLin.Frameworks.DataObjects;
  using PrireLin.Frameworks.DataObjects.Standard;
  using PrireLin.Frameworks.Tags;
  using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
  using BrinoLin.BasicDataTypes.FF;
  using PrireLin.Frameworks.DataObjects.DefaultTrees.FF;
  using Briririx.ZenraFen.DeviceModel;

  /// <summary>
  /// Online FF session whose tree node communication context spans from Area down to Device; the
  /// base class provides everything else.
  /// </summary>
  [TreenodeCommContext("Area", "Device")]
  public class CommandOnlineSession: FFOnlineSessionBase
  {
  }
}
