namespace Briririx.Adm.DeviceModel
{
    using Briririx.Adm.DeviceModel;
    using Briririx.Adm.DeviceModel.DataObjects;
    using PrireLin.Services.Units;
    using PrireLin.Frameworks.DataObjects;

    public static partial class ParameterTemplates
    {
        public static partial class Segment
        {
            //BEGIN Device Model Parameter
            public static partial class H1_I
            {
                //BEGIN Constant
                [ConstantDoubleDefault(double.NegativeInfinity)]
                [ConstantLabel("Briririx.Adm.DeviceModel", "SegmentCurrentActualMaximum.Label", "e4f68d7a-ce4e-4e42-8f6a-479d42ae48aa", "Segment Current Actual Minimum", "Device Model Parameter")]
                [ConstantUnit(UnitEnum.Ampere)]
                [NoConstraints]
                [ConstantFormatString("{0:0}")]
                [ConstantHelp("Briririx.Adm.DeviceModel", "SegmentCurrentActualMaximum.Help", "6dae86a0-bb60-4907-aafb-bc28570f0b49", "Segment Current Actual Minimum", "Device Model Parameter")]
                public class ActualMaximum : DoubleDataObject
                {

                }
                //END Constant
            }
            //END Device Model Parameter
        }
    }
}
