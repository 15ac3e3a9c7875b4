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
                [ConstantDoubleAbsMin(20)]
                [ConstantDoubleMin(20)]
                [ConstantUnit(UnitEnum.Ampere)]
                [ConstantFormatString("{0:0}")]
                [ConstantDoubleAbsMax(300)]
                [ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_I_HYS.Label", "07f576c5-f696-4e16-b61f-b2fc9e60a53e", "Hysteresis", "Device Model Parameter")]
                [ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_I_HYS.Help", "2fba2db7-ec32-4a3c-b14b-883fa8322ee7", "Segment Current Hysteresis\r\n\r\nThis value is not available when Board Type is configured to Standalone or DART Board.","Device Model Parameter")]
                [ConstantDoubleDefault(20)]
                [DAWritable]
                public class Hysteresis : DoubleDataObject
                {

                }
                //END Constant
            }
            //END Device Model Parameter
        }
    }
}
