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
            public static partial class H1_NOISE_LEVEL
            {
                //BEGIN Constant
                [ConstantFormatString("{0:0}")]
                [ConstantUnit(UnitEnum.dB)]
                [ConstantLabel("Briririx.Adm.DeviceModel", "D_H1_NOISE_LEVEL.Label", "f126ee5d-0b8d-4cdd-b279-61e620b2e76a", "Segment Noise Level", "Device Model Parameter")]
                [ConstantHelp("Briririx.Adm.DeviceModel", "D_H1_NOISE_LEVEL.Help", "6f3284ab-e5d9-49be-8930-604872b01616", "Segment Noise Level", "Device Model Parameter")]
                [NoConstraints]
                public class Actual : DoubleDataObject
                {

                }
                //END Constant
                //BEGIN Constant
                [ConstantUnit(UnitEnum.dB)]
                [ConstantDoubleDefault(double.PositiveInfinity)]
                [ConstantFormatString("{0:0}")]
                [NoConstraints]
                public class ActualMinimum : DoubleDataObject
                {

                }
                //END Constant
                //BEGIN Constant
                [ConstantDoubleDefault(double.NegativeInfinity)]
                [ConstantFormatString("{0:0}")]
                [NoConstraints]
                [ConstantUnit(UnitEnum.dB)]
                public class ActualMaximum : DoubleDataObject
                {

                }
                //END Constant
                //BEGIN Online Any
                //BEGIN Alarm
                [ApplyTo("ALARM_STATE", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_H1_NOISE_LEVEL.High.Value.Label", "95f39862-84de-4cb5-af83-bdf1a09d0e7c", "Segment Noise Alarm High", "Device Model Parameter")]
                [ApplyTo("ALARM_STATE", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_H1_NOISE_LEVEL.High.Value.Help", "48aa7b3e-571a-4220-9ff0-dc18d3493e18", "Segment Noise Alarm High", "Device Model Parameter")]
                [ApplyTo("WARNING_STATE", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_H1_NOISE_LEVEL.WarningHigh.Value.Help", "4780e098-8a37-44eb-ae7b-75ebb0eda980", "Segment Noise Warning High", "Device Model Parameter")]
                [ApplyTo("WARNING_STATE", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_H1_NOISE_LEVEL.WarningHigh.Value.Label", "c60ccc44-3942-4795-b85f-3e9302e9ce66", "Segment Noise Warning High", "Device Model Parameter")]
                public class AlarmHigh : AlarmOnlineRecordDataObject
                {

                }
                //END Alarm
                //END Online Any
                //BEGIN Configuration 
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_H1_NOISE_LEVEL.WarningHigh.Config.Help", "bc273866-0e10-413f-8ce5-b64968ac4bb9", "Segment Noise Level Warning High Configuration", "Device Model Parameter")]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_H1_NOISE_LEVEL.WarningHigh.Config.Label", "459e81d7-90f5-4419-8ab8-fad5bd1cdfb2", "Segment Noise Level Warning High Configuration", "Device Model Parameter")]
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_H1_NOISE_LEVEL.High.Config.Help", "e8d38871-1cb0-4d98-9e62-3fea96fc9ed3", "Segment Noise Level Alarm High Configuration", "Device Model Parameter")]
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_H1_NOISE_LEVEL.High.Config.Label", "8b00e472-7b2b-4349-a0f1-8b27be82512b", "Segment Noise Level Alarm High Configuration", "Device Model Parameter")]
                public class AlarmHighConfigOnline : AlarmHoldingOnlineRecordDataObject
                {

                }
                //END Configuration
            }
            //END Device Model Parameter
        }
    }
}
