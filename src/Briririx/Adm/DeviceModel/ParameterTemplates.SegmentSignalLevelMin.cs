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
            public static partial class H1_SIGNAL_LEVEL_MIN
            {
                //BEGIN Constant
                [ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_SIGNAL_LEVEL_MIN.Help", "0bc27f0a-3bb9-48ac-b0a5-c5e16ea2ed7b", "Segment Signal Level Warning Limit (Minimum)", "Device Model Parameter")]
                [DAWritable]
                [ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_SIGNAL_LEVEL_MIN.Label", "1b57e239-b878-404c-b83a-19ad2c5b693d", "Segment Signal Level Warning Limit (Minimum)", "Device Model Parameter")]
                [ConstantDoubleDefault(400)]
                [ConstantDoubleMin(100)]
                [ConstantDoubleMax(2200)]
                [ConstantDoubleAbsMin(100)]
                [ConstantDoubleAbsMax(2200)]
                [ConstantUnit(UnitEnum.dB)]
                [ConstantFormatString("{0:0}")]
                public class WarningLowLimit : DoubleDataObject
                {

                }
                //END Constant
                //BEGIN Constant
                [ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_SIGNAL_LEVEL_MIN_A.Help", "b24959ef-b9f2-40fd-900c-cc6d726de11d", "Segment Signal Level Alarm Limit (Minimum)", "Device Model Parameter")]
                [ConstantDoubleAbsMax(2200)]
                [NoConstraints]
                [ConstantUnit(UnitEnum.dB)]
                [ConstantDoubleAbsMin(100)]
                [ConstantDoubleDefault(200)]
                [ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_SIGNAL_LEVEL_MIN_A.Label", "87d06a8a-0cdd-4b9e-991a-7150e227b185", "Segment Signal Level Alarm Limit (Minimum)", "Device Model Parameter")]
                [ConstantFormatString("{0:0}")]
                public class AlarmLowLimit : DoubleDataObject
                {

                }
                //END Constant
                //BEGIN Constant
                [DAWritable]
                [ConstantDoubleMax(500)]
                [ConstantUnit(UnitEnum.dB)]
                [ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_SIGNAL_LEVEL_HYS.Help", "fe5f9036-0635-4c73-b51a-1c6a8068e200", "Segment Signal Level Hysteresis", "Device Model Parameter")]
                [ConstantFormatString("{0:0}")]
                [ConstantDoubleAbsMax(500)]
                [ConstantDoubleDefault(50)]
                [ConstantDoubleMin(20)]
                [ConstantDoubleAbsMin(20)]
                [ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_SIGNAL_LEVEL_HYS.Label", "c43d2731-bbcb-4cb6-a294-9ba2519d369f", "Segment Signal Level Hysteresis", "Device Model Parameter")]
                public class Hysteresis : DoubleDataObject
                {

                }
                //END Constant
                //BEGIN Configuration 
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_H1_SIGNAL_LEVEL_MIN.WarningLow.Config.Help", "24e808a3-375b-4557-a9c3-51be5f9be353", "Segment Signal Level Warning Low Configuration", "Device Model Parameter")]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_H1_SIGNAL_LEVEL_MIN.WarningLow.Config.Label", "a39cbca4-c2d6-45c0-9027-50b70a279d41", "Segment Signal Level Warning Low Configuration", "Device Model Parameter")]
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_H1_SIGNAL_LEVEL_MIN.Low.Config.Help", "77c77807-4ae9-46cb-8a28-530152c8b476", "Segment Signal Level Alarm Low Configuration", "Device Model Parameter")]
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_H1_SIGNAL_LEVEL_MIN.Low.Config.Label", "5308c7a7-0e23-4c59-987f-1f1c4a93fe3a", "Segment Signal Level Alarm Low Configuration", "Device Model Parameter")]
                public class AlarmLowConfigOffline : AlarmHoldingOfflineRecordDataObject
                {

                }
                //END Configuration
                //BEGIN Constant
                [ConstantUnit(UnitEnum.dB)]
                [ConstantFormatString("{0:0}")]
                [ConstantHelp("Briririx.Adm.DeviceModel", "D_H1_SIGNAL_LEVEL_MIN.Help", "adb04574-de2e-4be7-b52c-fc9ee6c2b8f6", "Segment Signal Level Actual Minimum", "Device Model Parameter")]
                [NoConstraints]
                [ConstantLabel("Briririx.Adm.DeviceModel", "D_H1_SIGNAL_LEVEL_MIN.Label", "f512e190-2a6b-4625-b8c9-8321e7a2c8fb", "Segment Signal Level Actual Minimum", "Device Model Parameter")]
                public class Actual : DoubleDataObject
                {

                }
                //END Constant
                //BEGIN Online Any
                //BEGIN Alarm
                [ApplyTo("WARNING_STATE", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_H1_SIGNAL_LEVEL_MIN.WarningLow.Value.Help", "59c692f8-e24a-4b73-a6ae-d1d913105407", "Segment Signal Level Low Warning", "Device Model Parameter")]
                [ApplyTo("ALARM_STATE", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_H1_SIGNAL_LEVEL_MIN.Low.Value.Label", "5ef9a46c-2b3b-48e0-814d-d8bff67900f6", "Segment Signal Level Low Alarm", "Device Model Parameter")]
                [ApplyTo("ALARM_STATE", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_H1_SIGNAL_LEVEL_MIN.Low.Value.Help", "4ae99e3e-9628-47a1-8688-92b3e67b4a66", "Segment Signal Level Low Alarm", "Device Model Parameter")]
                [ApplyTo("WARNING_STATE", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_H1_SIGNAL_LEVEL_MIN.WarningLow.Value.Label", "584debb3-0435-4882-b727-af677415b2c4", "Segment Signal Level Low Warning", "Device Model Parameter")]
                public class AlarmLow : AlarmOnlineRecordDataObject
                {

                }
                //END Alarm
                //END Online Any
            }
            //END Device Model Parameter
        }
    }
}
