namespace Briririx.Adm.DeviceModel
{
    using System;

    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.Filters;
    using PrireLin.Services.Units;
    using PrireLin.Services.Implementation.Application.Communication;

    using Briririx.Adm.DeviceModel.DataObjects;
    using Briririx.DataTypes;
    
    /// <summary>
    /// Used to define a template Data Object for DynamicIoPanel
    /// </summary>
    public static partial class ParameterTemplates
    {
        /// <summary>
        /// Template Private System Namespace
        /// </summary>
        public static partial class System
        {
            public static class U_PWR_XXX
            {

                /// <summary>
                /// Power Supply Voltage Measurement
                /// </summary>
                [NoConstraints]
                [ConstantUnit(UnitEnum.Volt)]
                [ConstantFormatString("{0:0.0}")]
                public class Actual : DoubleDataObject
                {
                }

                [ConstantDoubleDefault(double.PositiveInfinity)]
                [ConstantFormatString("{0:0.0}")]
                [ConstantUnit(UnitEnum.Volt)]
                [NoConstraints]
                public class ActualMinimum : DoubleDataObject
                {
                }

                [ConstantUnit(UnitEnum.Volt)]
                [ConstantFormatString("{0:0.0}")]
                [NoConstraints]
                [ConstantDoubleDefault(double.NegativeInfinity)]
                public class ActualMaximum : DoubleDataObject
                {
                }

                [ConstantUnit(UnitEnum.Volt)]
                [ConstantDoubleAbsMin(18d)]
                [NoConstraints]
                [ConstantDoubleAbsMax(36d)]
                [ConstantDoubleDefault(19.2)]
                [ConstantFormatString("{0:0.0}")]
                public class AlarmLowLimit : DoubleDataObject
                {
                }

                [ConstantUnit(UnitEnum.Volt)]
                [ConstantDoubleDefault(32d)]
                [ConstantFormatString("{0:0.0}")]
                [ConstantDoubleAbsMax(36d)]
                [ConstantDoubleAbsMin(18d)]
                [NoConstraints]
                public class AlarmHighLimit : DoubleDataObject
                {
                }

                [ConstantFormatString("{0:0.0}")]
                [ConstantUnit(UnitEnum.Volt)]
                [ConstantDoubleDefault(19.2)]
                [ConstantDoubleMin(18d)]
                [ConstantDoubleAbsMin(18d)]
                [DAWritable]
                [ConstantDoubleAbsMax(36d)]
                public class WarningLowLimit : DoubleDataObject
                {
                }

                [ConstantDoubleMax(36d)]
                [ConstantDoubleAbsMax(36d)]
                [ConstantFormatString("{0:0.0}")]
                [ConstantUnit(UnitEnum.Volt)]
                [ConstantDoubleDefault(32d)]
                [ConstantDoubleAbsMin(18d)]
                [DAWritable]
                public class WarningHighLimit : DoubleDataObject
                {
                }

                /// <summary>
                /// Power Supply Voltage Hysteresis
                /// </summary>
                [ConstantFormatString("{0:0.0}")]
                [DAWritable]
                [ConstantDoubleAbsMin(0.1)]
                [ConstantDoubleDefault(1d)]
                [ConstantDoubleMin(0.1)]
                [ConstantDoubleAbsMax(5d)]
                [ConstantUnit(UnitEnum.Volt)]
                public class Hysteresis : DoubleDataObject
                {
                }
            }
            

            /// <summary>
            /// Secondary Power Supply Voltage
            /// </summary>
            public static partial class U_PWR_SEC
            {
                /// <summary>
                /// Secondary Power Supply Voltage
                /// </summary>
                [ProcessClassAttributes]
                [ConstantLabel("Briririx.Adm.DeviceModel", "D_U_PWR_SEC.Label", "dfab4d5f-2b74-457f-8a2f-fc27d3297068", "Secondary Power Supply Voltage", "Device Model Parameter")]
                [ConstantHelp("Briririx.Adm.DeviceModel", "D_U_PWR_SEC.Help", "f60a7887-9820-4164-a7b3-4c7d3e63a905", "Secondary Power Supply Voltage.\r\n\r\nThis value is not available on Standalone Boards.", "Device Model Parameter")] 
                public class Actual : U_PWR_XXX.Actual
                {
                }

                /// <summary>
                /// System Secondary Power Supply Voltage Warning Limit (Maximum)
                /// </summary>
                [ProcessClassAttributes]
                [ConstantLabel("Briririx.Adm.DeviceModel", "C_U_PWR_SEC_MAX.Label", "c6665180-14fb-4db9-9127-0ca006ddf453", "System Secondary Power Supply Voltage Warning Limit (Maximum)", "Device Model Parameter")]
                [ConstantHelp("Briririx.Adm.DeviceModel", "C_U_PWR_SEC_MAX.Help", "88617e1e-c101-481e-b083-23f1ae188f63", "System Secondary Power Supply Voltage Warning Limit (Maximum)\r\n\r\nThis value is not available when Board Type is configured to Standalone Board.", "Device Model Parameter")] 
                public class WarningHighLimit : U_PWR_XXX.WarningHighLimit
                {
                }

                /// <summary>
                /// System Secondary Power Supply Voltage Warning Limit (Minimum)
                /// </summary>
                [ProcessClassAttributes]
                [ConstantLabel("Briririx.Adm.DeviceModel", "C_U_PWR_SEC_MIN.Label", "9c57e3b1-0960-4de7-852d-1d7f461e4200", "System Secondary Power Supply Voltage Warning Limit (Minimum)", "Device Model Parameter")]
                [ConstantHelp("Briririx.Adm.DeviceModel", "C_U_PWR_SEC_MIN.Help", "4db954cf-6ace-4eb7-a965-920154dc90b3", "System Secondary Power Supply Voltage Warning Limit (Minimum)\r\n\r\nThis value is not available when Board Type is configured to Standalone Board.", "Device Model Parameter")] 
                public class WarningLowLimit : U_PWR_XXX.WarningLowLimit
                {
                }

                /// <summary>
                /// System Secondary Power Supply Voltage Alarm Limit (Maximum)
                /// </summary>
                [ProcessClassAttributes]
                [ConstantLabel("Briririx.Adm.DeviceModel", "D_U_PWR_SEC_MAX_A.Label", "f8909b84-0677-465b-9c22-ea711f91a81c", "Secondary Power Voltage Alarm Limit (Maximum)", "Device Model Parameter")]
                [ConstantHelp("Briririx.Adm.DeviceModel", "D_U_PWR_SEC_MAX_A.Help", "d76a6fa1-28d8-4f8c-a540-15c19cd70a5a", "Secondary Power Voltage Alarm Limit (Maximum)\r\n\r\nThis value is not available when Board Type is configured to Standalone Board.", "Device Model Parameter")] 
                public class AlarmHighLimit : U_PWR_XXX.AlarmHighLimit
                {
                }

                /// <summary>
                /// System Secondary Power Supply Voltage Alarm Limit (Minimum)
                /// </summary>
                [ProcessClassAttributes]
                [ConstantLabel("Briririx.Adm.DeviceModel", "D_U_PWR_SEC_MIN_A.Label", "d2317eff-5aea-42f5-a51c-b0a80c2c3aa9", "Secondary Power Voltage Alarm Limit (Minimum)", "Device Model Parameter")]
                [ConstantHelp("Briririx.Adm.DeviceModel", "D_U_PWR_SEC_MIN_A.Help", "a55f8bb0-031e-46ef-8e15-79944077d5e5", "Secondary Power Voltage Alarm Limit (Minimum)\r\n\r\nThis value is not available when Board Type is configured to Standalone Board.", "Device Model Parameter")] 
                public class AlarmLowLimit : U_PWR_XXX.AlarmLowLimit
                {
                }

                /// <summary>
                /// System Secondary Power Supply Voltage Hysteresis
                /// </summary>
                [ProcessClassAttributes]
                [ConstantLabel("Briririx.Adm.DeviceModel", "C_U_PWR_SEC_HYS.Label", "b3f0b653-daa3-4474-97df-2c70f4333d3c", "System Secondary Power Supply Voltage Hysteresis", "Device Model Parameter")]
                [ConstantHelp("Briririx.Adm.DeviceModel", "C_U_PWR_SEC_HYS.Help", "1bd71bd9-b34e-4726-9bb0-3e175c9c7f87", "System Secondary Power Supply Voltage Hysteresis\r\n\r\nThis value is not available when Board Type is configured to Standalone Board.", "Device Model Parameter")] 
                public class Hysteresis : U_PWR_XXX.Hysteresis
                {
                }


                /// <summary>
                /// Secondary Power Supply Voltage Alarm Configuration Low
                /// </summary>
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_SEC.Low.Config.Label", "7b8998b2-4705-4076-ac5a-17257120b539", "System Secondary Supply Voltage Alarm Configuration Low", "Device Model Parameter")]
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_SEC.Low.Config.Help", "127ccbf7-74ba-43e5-867f-427ff55cb5b1", "System Secondary Supply Voltage Alarm Configuration Low", "Device Model Parameter")]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_SEC.WarningLow.Config.Help", "587e9a39-921a-4ec4-b88f-1bcb3c0da3f0", "System Secondary Supply Voltage Warning Configuration Low", "Device Model Parameter")]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_SEC.WarningLow.Config.Label", "ae9c0bb2-940f-4a9e-b350-992290f643f3", "System Secondary Supply Voltage Warning Configuration Low", "Device Model Parameter")]
                public class AlarmLowConfigOffline : AlarmHoldingOnlineRecordDataObject
                {
                }

                /// <summary>
                /// Secondary Power Supply Voltage Alarm Configuration High
                /// </summary>
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_SEC.High.Config.Label", "66ee22a6-7216-407d-82e0-27b43fa4fbd2", "System Secondary Supply Voltage Alarm Configuration High", "Device Model Parameter")]
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_SEC.High.Config.Help", "cded249e-b4cf-441b-8adf-4ea0fb95677e", "System Secondary Supply Voltage Alarm Configuration High", "Device Model Parameter")]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_SEC.WarningHigh.Config.Help", "0841fe36-c656-40d9-b45b-38d31e38b208", "System Secondary Supply Voltage Warning Configuration High", "Device Model Parameter")]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_SEC.WarningHigh.Config.Label", "e7f43ad6-68b7-4f93-9089-c67d71b41598", "System Secondary Supply Voltage Warning Configuration High", "Device Model Parameter")]
                public class AlarmHighConfigOffline : AlarmHoldingOnlineRecordDataObject
                {
                }

                /// <summary>
                /// System Secondary Power Supply Voltage Alarm Status High
                /// </summary>
                [ApplyTo("ALARM_STATE", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_SEC.High.Value.Label", "9dfa3825-bd97-47f3-bd60-567a090be0fd", "System Secondary Power Supply Voltage Alarm High Actual", "Device Model Parameter")]
                [ApplyTo("ALARM_STATE", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_SEC.High.Value.Help", "731201cd-7a8f-4d26-838d-24c4084f329f", "System Secondary Power Supply Voltage Alarm High Actual", "Device Model Parameter")]
                [ApplyTo("WARNING_STATE", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_SEC.WarningHigh.Value.Help", "1c981e38-e6be-4a4f-820c-ff30119258af", "System Secondary Power Supply Voltage Warning High Actual", "Device Model Parameter")]
                [ApplyTo("WARNING_STATE", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_SEC.WarningHigh.Value.Label", "0e9ff0d9-7987-4083-9b8a-3f42841fa32c", "System Secondary Power Supply Voltage Warning High Actual", "Device Model Parameter")]
                public class AlarmHigh : AlarmOnlineRecordDataObject
                {
                }

                /// <summary>
                /// System Secondary Power Supply Voltage Alarm Status low
                /// </summary>
                [ApplyTo("ALARM_STATE", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_SEC.Low.Value.Label", "b65c00b0-2f91-4c27-8ef8-0570aa08bcce", "System Secondary Power Supply Voltage Alarm Low Actual", "Device Model Parameter")]
                [ApplyTo("ALARM_STATE", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_SEC.Low.Value.Help", "42dde057-a07f-403b-8a4d-c7f743f9f770", "System Secondary Power Supply Voltage Alarm Low Actual", "Device Model Parameter")]
                [ApplyTo("WARNING_STATE", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_SEC.WarningLow.Value.Help", "d538b09f-c2f3-4990-91ea-7fa22a839deb", "System Secondary Power Supply Voltage Warning Low Actual", "Device Model Parameter")]
                [ApplyTo("WARNING_STATE", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_SEC.WarningLow.Value.Label", "4a7710ce-9266-4482-8131-db4484e749b6", "System Secondary Power Supply Voltage Warning Low Actual", "Device Model Parameter")]
                public class AlarmLow : AlarmOnlineRecordDataObject
                {
                }
            }
        }
    }
}
