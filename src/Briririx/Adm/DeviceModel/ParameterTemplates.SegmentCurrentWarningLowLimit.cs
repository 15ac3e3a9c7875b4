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
                [ConstantDoubleMin(0)]
                [ConstantDoubleAbsMin(0)]
                [ConstantUnit(UnitEnum.Ampere)]
                [DAWritable]
                [ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_I_MIN.Label", "addfd4c7-0f6d-4d99-9b24-e9ce155446b9", "Warning Limit (Minimum)", "Device Model Parameter")]
                [ConstantDoubleDefault(0)]
                [ConstantDoubleAbsMax(6500)]
                [ConstantFormatString("{0:0}")]
                [ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_I_MIN.Help", "7343ca77-937e-4a4c-a006-45d2aa7b58c4", "Segment Current Warning Limit (Minimum)\r\n\r\nThis value is not available when Board Type is configured to Standalone or DART Board.","Device Model Parameter")]
                public class WarningLowLimit : DoubleDataObject
                {

                }
                //END Constant
            }
            //END Device Model Parameter
        }
    }
}
