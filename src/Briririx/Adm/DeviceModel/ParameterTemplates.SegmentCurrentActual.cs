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
                [ConstantHelp("Briririx.Adm.DeviceModel", "D_H1_I.Help", "5371ba4c-d7c3-4e50-9ed6-f7c4807778e7", "Segment Current.\r\n\r\nThis value is not available on DART and Standalone Boards.","Device model parameter")]
                [ConstantLabel("Briririx.Adm.DeviceModel", "D_H1_I.Label", "9d38a4b8-4e17-4e2b-b5ab-4bae2b676ff6", "Segment Current", "Device model parameter")]
                [NoConstraints]
                [ConstantUnit(UnitEnum.Ampere)]
                [ConstantFormatString("{0:0}")]
                public class Actual : DoubleDataObject
                {

                }
                //END Constant
            }
            //END Device Model Parameter
        }
    }
}
