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
                [ConstantFormatString("{0:0}")]
                [ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_I_MAX.Label", "5d602e62-cdd3-42c7-967f-d67b02d84502", "Warning Limit (Maximum)", "Device Model Parameter")]
                [ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_I_MAX.Help", "86ae8c26-b7bb-48d5-b821-8da2ce3d1f03", "Segment Current Warning Limit (Maximum)\r\n\r\nThis value is not available when Board Type is configured to Standalone or DART Board.", "Device Model Parameter")]
                [ConstantDoubleDefault(500)]
                [ConstantDoubleMax(6500)]
                [ConstantDoubleAbsMin(0)]
                [ConstantDoubleAbsMax(6500)]
                [ConstantUnit(UnitEnum.Ampere)]
                [DAWritable]
                public class WarningHighLimit : DoubleDataObject
                {

                }
                //END Constant
            }
            //END Device Model Parameter
        }
    }
}
