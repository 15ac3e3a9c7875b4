/*
 * A filter between a U8 device value and a Boolean that ignores its input: forward always gives
 * false, and reverse always gives 240.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
  using BrinoLin.BasicDataTypes;
  using PrireLin.Frameworks.DataObjects.Framework;

  internal class FirmwareUpdateCommandDeviceFilter : FilterBase
  {
    public override CoDIAValue Forward(CoDIAValue value)
    {
      return new BooleanValue(false);
    }

    public override CoDIAValue Reverse(CoDIAValue value)
    {
      return new U8Value(240);
    }

    public override System.Type InputType
    {
      get { return typeof(U8Value); }
    }

    public override System.Type OutputType
    {
      get { return typeof(BooleanValue); }
    }
  }
}
