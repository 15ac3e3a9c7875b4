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
                [ConstantDoubleDefault(double.PositiveInfinity)]
                [ConstantUnit(UnitEnum.Ampere)]
                [ConstantFormatString("{0:0}")]
                [ConstantLabel("Briririx.Adm.DeviceModel", "SegmentCurrentActualMinimum.Label", "3d12125b-e4fd-46c5-b9cf-52f5ce5d6ad3", "Segment Current Actual Minimum", "Device Model Parameter")]
                [ConstantHelp("Briririx.Adm.DeviceModel", "SegmentCurrentActualMinimum.Help", "52bab69e-fc2b-4764-8f3c-36c2827e1153", "Segment Current Actual Minimum", "Device Model Parameter")]
                [NoConstraints]
                public class ActualMinimum : DoubleDataObject
                {

                }
                //END Constant
            }
            //END Device Model Parameter
        }
    }
}
