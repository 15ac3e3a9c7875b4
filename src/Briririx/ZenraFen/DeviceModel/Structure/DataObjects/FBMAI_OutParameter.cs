/*
 * An FF record data object whose Value is marked persistent and writable in the OOS and Man block
 * modes.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
  using PrireLin.Services.ProtocolSpecific.FF;
  using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
  using PrireLin.Frameworks.DataObjects;

  [ApplyTo("Value", typeof(PersistentAttribute))]
  [ApplyTo("Value", typeof(DAWritableInBlockModeAttribute), EBlockMode.OOS | EBlockMode.Man)]
  public class FBMAI_OutParameter : DS_65_DataObjectRecord
  {
  }
}
