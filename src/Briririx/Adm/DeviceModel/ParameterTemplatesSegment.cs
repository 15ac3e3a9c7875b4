/*
 * Declares parameter templates for a segment's voltage measurement and for two node-list alarms,
 * using only attributes on empty classes. Under H1_U, the config classes set volt units,
 * one-decimal display, defaults and bounds for a hysteresis and four limits. The warnings classes
 * attach label and help text to the on/off and state entries of alarm record base types through
 * ApplyTo. The statistics classes hold a minimum and a maximum with infinite defaults. No class
 * adds members or code, so each one's behaviour comes from its base data object type plus the
 * attributes declared here.
 */
namespace Briririx.Adm.DeviceModel
{
    using System;
    using PrireLin.Frameworks.DataObjects;
    using Briririx.Adm.DeviceModel.DataObjects;
    using PrireLin.Services.Units;

    public static partial class ParameterTemplates
    {
        public static partial class Segment
        {
            /// <summary>
            /// Groups the segment voltage templates into config, warnings and statistics regions.
            /// Every template with a declared unit uses UnitEnum.Volt. The default limits nest in
            /// order: alarm low 9 ≤ warning low 11 ≤ warning high 31 ≤ alarm high 32.
            /// </summary>
            public static class H1_U
            {
                #region Config
                /// <summary>
                /// Hysteresis band for the voltage limits, with a default of 0.8 V inside the
                /// absolute bounds 0.1 to 5. ConstantDoubleMin and ConstantDoubleAbsMin both sit at
                /// 0.1, but there is no ConstantDoubleMax, so the upper bound is given only by
                /// ConstantDoubleAbsMax(5). The format {0:0.0} keeps one decimal, so 0.84 shows as
                /// 0.8. Like the two warning limits, and unlike the two alarm limits, it is marked
                /// DAWritable.
                /// </summary>
                [ConstantDoubleMin(0.1)]
                [ConstantDoubleAbsMin(0.1)]
                [ConstantDoubleAbsMax(5d)]
                [ConstantFormatString("{0:0.0}")]
                [ConstantDoubleDefault(0.8)]
                [ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_U_HYS.Label", "fb5ac603-bee4-493d-9326-b65cb9653cee", "Segment Voltage Hysteresis", "Device Model Parameter")]
                [ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_U_HYS.Help", "ca7c3cda-49bb-43b9-8a46-3c4a71feffaa", "Segment Voltage Hysteresis\r\n\r\nThis value is not available when Board Type is configured to DART Board.", "Device Model Parameter")]
                [ConstantUnit(UnitEnum.Volt)]
                [DAWritable]
                public class Hysteresis : DoubleDataObject
                {
                }

                /// <summary>
                /// Lower alarm limit, with a default of 9 V. That equals its ConstantDoubleAbsMin,
                /// so the default sits at the bottom of its 9 to 32 range. Unlike the warning
                /// limits, it carries NoConstraints and no DAWritable, and it declares no
                /// ConstantDoubleMin or ConstantDoubleMax of its own.
                /// </summary>
                [ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_U_MIN_A.Label", "c70a4dd9-bf4a-4f5b-b7d3-270d13dd1445", "Segment Voltage Alarm Limit (Minimum)", "Device Model Parameter")]
                [ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_U_MIN_A.Help", "cd96a00a-9109-4459-994b-cc7b0a334b04", "Segment Voltage Alarm Limit (Minimum)\r\n\r\nThis value is not available when Board Type is configured to DART Board.", "Device Model Parameter")]
                [ConstantFormatString("{0:0.0}")]
                [ConstantUnit(UnitEnum.Volt)]
                [NoConstraints]
                [ConstantDoubleDefault(9d)]
                [ConstantDoubleAbsMin(9d)]
                [ConstantDoubleAbsMax(32d)]
                public class AlarmLowLimit : DoubleDataObject
                {
                }

                /// <summary>
                /// Upper alarm limit, with a default of 32 V at the top of its 9 to 32 absolute
                /// range. It carries the same attribute set as AlarmLowLimit, including
                /// NoConstraints and no DAWritable, with the default moved to the other end of the
                /// range.
                /// </summary>
                [ConstantDoubleAbsMin(9d)]
                [ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_U_MAX_A.Label", "4a697bff-1f65-4509-98b9-7b54a782de67", "Segment Voltage Alarm Limit (Maximum)", "Device Model Parameter")]
                [ConstantHelp("Briririx.Adm.DeviceModel","C_H1_U_MAX_A.Help","95103d4a-d6b6-4e9e-a02a-2099dca03872","Segment Voltage Alarm Limit (Maximum)\r\n\r\nThis value is not available when Board Type is configured to DART Board.","Device Model Parameter")]
                [ConstantFormatString("{0:0.0}")]
                [ConstantUnit(UnitEnum.Volt)]
                [NoConstraints]
                [ConstantDoubleDefault(32d)]
                [ConstantDoubleAbsMax(32d)]
                public class AlarmHighLimit : DoubleDataObject
                {
                }

                /// <summary>
                /// Lower warning limit, with a default of 11 V, 2 V above the alarm low default of
                /// 9. With these defaults, a voltage falling from 12 V passes 11 before it reaches
                /// 9. ConstantDoubleMin repeats the absolute minimum of 9, and there is no
                /// ConstantDoubleMax.
                /// </summary>
                [ConstantDoubleMin(9d)]
                [ConstantDoubleAbsMin(9d)]
                [ConstantDoubleAbsMax(32d)]
                [ConstantFormatString("{0:0.0}")]
                [ConstantUnit(UnitEnum.Volt)]
                [ConstantDoubleDefault(11d)]
                [ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_U_MIN.Label", "3c780172-0215-4891-b1c6-59bcf8369f31", "Segment Voltage Warning Limit (Minimum)", "Device Model Parameter")]
                [ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_U_MIN.Help", "cd6da6a6-3894-49f9-af4d-6e0c1eeb6bae", "Segment Voltage Warning Limit (Minimum)\r\n\r\nThis value is not available when Board Type is configured to DART Board.", "Device Model Parameter")]
                [DAWritable]
                public class WarningLowLimit : DoubleDataObject
                {
                }

                /// <summary>
                /// Upper warning limit, with a default of 31 V, 1 V below the alarm high default of
                /// 32. It declares ConstantDoubleMax(32) where WarningLowLimit declares
                /// ConstantDoubleMin(9). Each warning limit therefore carries its extra bound on
                /// the side toward its own alarm limit.
                /// </summary>
                [ConstantDoubleAbsMin(9d)]
                [ConstantDoubleAbsMax(32d)]
                [ConstantFormatString("{0:0.0}")]
                [DAWritable]
                [ConstantUnit(UnitEnum.Volt)]
                [ConstantHelp("Briririx.Adm.DeviceModel","C_H1_U_MAX.Help","72f90860-af04-49f7-ac79-33aa4931f34b","Segment Voltage Warning Limit(Maximum)\r\n\r\nThis value is not available when Board Type is configured to DART Board.","Device Model Parameter")]
                [ConstantDoubleDefault(31d)]
                [ConstantDoubleMax(32d)]
                [ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_U_MAX.Label", "43f6a273-3b20-4722-961f-5d3261cbc0c4", "Segment Voltage Warning Limit(Maximum)", "Device Model Parameter")]
                public class WarningHighLimit : DoubleDataObject
                {
                }
                #endregion

                #region Warnings
                /// <summary>
                /// Offline configuration record for the high voltage limit. Each ApplyTo gives a
                /// target name as a string, an attribute type, and that attribute's arguments.
                /// Label and help use the same five-part shape as the direct ConstantLabel and
                /// ConstantHelp uses above. Only ALARM_ON_OFF gets a boolean default, false;
                /// WARNING_ON_OFF receives label and help only.
                /// </summary>
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_U.WarningHigh.Config.Help", "0649813c-d0e0-47e7-9808-854c64c5619a", "Segment Voltage Warning High Configuration", "Device Model Parameter" })]
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_U.High.Config.Label", "a401d1e9-fe85-4366-a9e3-5449ac09ff2e", "Segment Voltage Alarm High Configuration", "Device Model Parameter" })]
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_U.High.Config.Help", "2e172e11-d3df-4d65-9a8c-6c4b0a80e366", "Segment Voltage Alarm High Configuration", "Device Model Parameter" })]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_U.WarningHigh.Config.Label", "9e134786-459b-4686-b3fc-92cd5fec74c6", "Segment Voltage Warning High Configuration", "Device Model Parameter" })]
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantBooleanDefaultAttribute), new object[] { false })]
                public class AlarmHighConfigOffline : AlarmHoldingOnlineRecordDataObject
                {
                }

                /// <summary>
                /// Low-side counterpart of AlarmHighConfigOffline, using the Low and WarningLow
                /// config keys. Its attributes are listed in another order but form the same set:
                /// label and help on both targets, plus false as the ALARM_ON_OFF default.
                /// </summary>
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_U.WarningLow.Config.Label", "0ea7e0df-ce94-4496-8bf6-3c1a4d50869e", "Segment Voltage Warning Low Configuration", "Device Model Parameter" })]
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_U.Low.Config.Help", "646016cd-2a2a-4b51-a1b1-a21ce0234a27", "Segment Voltage Alarm Low Configuration", "Device Model Parameter" })]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_U.WarningLow.Config.Help", "c8e7b9c0-ec34-4973-b353-5a30bda96bbf", "Segment Voltage Warning Low Configuration", "Device Model Parameter" })]
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_U.Low.Config.Label", "9b07bd58-31e3-4f04-9a1a-c16528455f0e", "Segment Voltage Alarm Low Configuration", "Device Model Parameter" })]
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantBooleanDefaultAttribute), new object[] { false })]
                public class AlarmLowConfigOffline : AlarmHoldingOnlineRecordDataObject
                {
                }

                /// <summary>
                /// Measured segment voltage, in volts with one decimal and marked NoConstraints.
                /// Unlike the limits above, it declares no default and no bounds.
                /// </summary>
                [ConstantHelp("Briririx.Adm.DeviceModel", "D_H1_U.Help", "399c7918-f080-453f-8e2d-bc8354f905aa", "Segment Voltage.\r\n\r\nThis value is not available on DART Boards.", "Device Model Parameter")]
                [ConstantUnit(UnitEnum.Volt)]
                [NoConstraints]
                [ConstantFormatString("{0:0.0}")]
                [ConstantLabel("Briririx.Adm.DeviceModel", "D_H1_U.Label", "2ff25e24-818b-4997-968b-fd31a9c65909", "Segment Voltage", "Device Model Parameter")]
                public class Actual : DoubleDataObject
                {
                }

                /// <summary>
                /// Online status record for the high side. Its ApplyTo targets are WARNING_STATE
                /// and ALARM_STATE rather than the ON_OFF entries, and it sets no boolean default.
                /// This record only adds label and help text on top of AlarmOnlineRecordDataObject.
                /// </summary>
                [ApplyTo("WARNING_STATE", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_U.WarningHigh.Value.Label", "71b2de4f-90dc-4b52-bd75-1a3e781e4a0b", "Segment Voltage Warning High Actual", "Device Model Parameter" })]
                [ApplyTo("ALARM_STATE", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_U.High.Value.Help", "00e89585-6573-4b6a-b44c-297e1a915814", "Segment Voltage Alarm High Actual", "Device Model Parameter" })]
                [ApplyTo("WARNING_STATE", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_U.WarningHigh.Value.Help", "b75a50fc-9d5c-4d9f-b72f-5622d4d2839e", "Segment Voltage Warning High Actual", "Device Model Parameter" })]
                [ApplyTo("ALARM_STATE", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_U.High.Value.Label", "7bba5e27-d9d7-43d3-8f15-f82c135cc68e", "Segment Voltage Alarm High Actual", "Device Model Parameter" })]
                public class AlarmHigh : AlarmOnlineRecordDataObject
                {
                }

                /// <summary>
                /// Low-side counterpart of AlarmHigh, with the same two targets and the same lack
                /// of a default, using the Low and WarningLow value keys.
                /// </summary>
                [ApplyTo("ALARM_STATE", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_U.Low.Value.Help", "a4d14a2c-0529-4f1a-adff-0fe467e760a0", "Segment Voltage Alarm Low Actual", "Device Model Parameter" })]
                [ApplyTo("ALARM_STATE", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_U.Low.Value.Label", "05b6fec4-2b0f-4946-aaae-62d8883bd730", "Segment Voltage Alarm Low Actual", "Device Model Parameter" })]
                [ApplyTo("WARNING_STATE", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_U.WarningLow.Value.Label", "0af442ae-d27d-4b08-8a08-4880c51cc4c0", "Segment Voltage Warning Low Actual", "Device Model Parameter" })]
                [ApplyTo("WARNING_STATE", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_U.WarningLow.Value.Help", "9e47c09b-8ec5-4b36-89ba-2fbeb7308c8e", "Segment Voltage Warning Low Actual", "Device Model Parameter" })]
                public class AlarmLow : AlarmOnlineRecordDataObject
                {
                }

                /// <summary>
                /// Online twin of AlarmHighConfigOffline. It has the same base type, the same keys
                /// and English texts, and the same false default for ALARM_ON_OFF. Each label and
                /// help entry carries its own GUID, which is the only difference between the two
                /// records.
                /// </summary>
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantBooleanDefaultAttribute), new object[] { false })]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_U.WarningHigh.Config.Help", "21ee5364-ea53-4f67-829d-5ab9cde56f00", "Segment Voltage Warning High Configuration", "Device Model Parameter" })]
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_U.High.Config.Help", "df6e8796-f94a-40e5-ab42-86058951af88", "Segment Voltage Alarm High Configuration", "Device Model Parameter" })]
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_U.High.Config.Label", "28ed077c-303c-49d8-b853-f1e1543cc375", "Segment Voltage Alarm High Configuration", "Device Model Parameter" })]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_U.WarningHigh.Config.Label", "d7f00ac0-0930-43f6-b85d-992ca2bd6724", "Segment Voltage Warning High Configuration", "Device Model Parameter" })]
                public class AlarmHighConfigOnline : AlarmHoldingOnlineRecordDataObject
                {
                }

                /// <summary>
                /// Online twin of AlarmLowConfigOffline. As with the high pair, keys, texts and the
                /// false ALARM_ON_OFF default all match, and only the GUIDs differ.
                /// </summary>
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_U.WarningLow.Config.Label", "84ef5c79-e2ea-4d63-ba1e-47480706b6b4", "Segment Voltage Warning Low Configuration", "Device Model Parameter" })]
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantBooleanDefaultAttribute), new object[] { false })]
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_U.Low.Config.Help", "34775cc0-5e69-431b-ae41-e1995d65a544", "Segment Voltage Alarm Low Configuration", "Device Model Parameter" })]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_U.WarningLow.Config.Help", "e6c636c5-5505-4266-bd5e-45c0c182f416", "Segment Voltage Warning Low Configuration", "Device Model Parameter" })]
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_U.Low.Config.Label", "c1223aa9-24e9-430b-9a6e-161569d973ff", "Segment Voltage Alarm Low Configuration", "Device Model Parameter" })]
                public class AlarmLowConfigOnline : AlarmHoldingOnlineRecordDataObject
                {
                }
                #endregion
                
                #region Statistics
                /// <summary>
                /// Minimum statistic for the measured voltage. The default is +Infinity because it
                /// is the identity for a minimum: min(+∞, 12.3) = 12.3, so the first reading
                /// compared against it becomes the minimum. It carries NoConstraints and no bounds,
                /// which fits because an infinite default lies outside any finite range.
                /// </summary>
                [ConstantHelp("Briririx.Adm.DeviceModel", "SegmentVoltageActualMinimum.Help", "bf9e73e9-233d-4e36-aaf8-3b9fd9be3ad3", "Segment Voltage Actual Minimum", "Device Model Parameter")]
                [ConstantUnit(UnitEnum.Volt)]
                [ConstantFormatString("{0:0.0}")]
                [ConstantLabel("Briririx.Adm.DeviceModel", "SegmentVoltageActualMinimum.Label", "ca80113c-4d51-4bd9-95ca-2f68581ea7e1", "Segment Voltage Actual Minimum", "Device Model Parameter")]
                [ConstantDoubleDefault(double.PositiveInfinity)]
                [NoConstraints]
                public class ActualMinimum : DoubleDataObject
                {
                }

                /// <summary>
                /// Maximum statistic, mirroring ActualMinimum. −Infinity is the identity for a
                /// maximum: max(−∞, 12.3) = 12.3, so the first reading compared against it becomes
                /// the maximum.
                /// </summary>
                [ConstantLabel("Briririx.Adm.DeviceModel", "SegmentVoltageActualMaximum.Label", "a01904dc-064d-40e9-8dc9-40c55f2ee3ed", "Segment Voltage Actual Maximum", "Device Model Parameter")]
                [ConstantDoubleDefault(double.NegativeInfinity)]
                [ConstantFormatString("{0:0.0}")]
                [ConstantHelp("Briririx.Adm.DeviceModel", "SegmentVoltageActualMaximum.Help", "b7feeed4-4075-4652-b7fa-1413d0a61a70", "Segment Voltage Actual Maximum", "Device Model Parameter")]
                [NoConstraints]
                [ConstantUnit(UnitEnum.Volt)]
                public class ActualMaximum : DoubleDataObject
                {
                }
                #endregion
            }

            /// <summary>
            /// Templates whose help text concerns unconfigured active devices. Every ApplyTo here
            /// targets only WARNING_ON_OFF or WARNING_STATE, on base types whose names contain
            /// NoAlarm, and none sets a boolean default.
            /// </summary>
            public static class A_H1_LL_NODE_UNKNOWN
            {
                /// <summary>
                /// Offline configuration record. Label and help go on WARNING_ON_OFF only, with no
                /// default value declared. This differs from the ALARM_ON_OFF entries in the
                /// voltage and missing-node templates, which set false.
                /// </summary>
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_LL_NODE_UNKNOWN.Config.Label", "058dbeed-b984-4564-a107-9354dba241bf", "Alarm Enabled", "Device Model Parameter" })]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_LL_NODE_UNKNOWN.Config.Help", "f19782fc-9962-4d72-913a-7c589fae4177", "Unconfigured active devices alarm configuration", "Device Model Parameter" })]
                public class AlarmConfigLabeledOffline : AlarmHoldingNoAlarmOfflineRecordDataObject
                {
                }

                /// <summary>
                /// Online counterpart of AlarmConfigLabeledOffline, with the same target, keys and
                /// texts. It differs only in its GUIDs and its Online base type.
                /// </summary>
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_LL_NODE_UNKNOWN.Config.Label", "1ac9ff61-d217-4328-97d5-cc8a097baa6f", "Alarm Enabled", "Device Model Parameter" })]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_LL_NODE_UNKNOWN.Config.Help", "c68634c8-457f-4cad-b0cf-1c0886e2fab9", "Unconfigured active devices alarm configuration", "Device Model Parameter" })]
                public class AlarmConfigLabeledOnline : AlarmHoldingNoAlarmOnlineRecordDataObject
                {
                }

                /// <summary>
                /// Status record for the unknown-node case. Label and help are placed on
                /// WARNING_STATE, both using the status text rather than the configuration text.
                /// </summary>
                [ApplyTo("WARNING_STATE", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_LL_NODE_UNKNOWN.Value.Label", "9a848ebf-6b6a-475d-a6a5-e196d3261db2", "Unconfigured active devices alarm status", "Device Model Parameter" })]
                [ApplyTo("WARNING_STATE", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_LL_NODE_UNKNOWN.Value.Help", "f35c304a-977b-47ae-b380-831c50b7d0b4", "Unconfigured active devices alarm status", "Device Model Parameter" })]
                public class AlarmLabeledOnline : AlarmNoAlarmOnlineRecordDataObject
                {
                }
            }

            /// <summary>
            /// Counterpart of A_H1_LL_NODE_UNKNOWN, with help text about inactive configured
            /// devices. Every ApplyTo here targets only ALARM_ON_OFF or ALARM_STATE, on base types
            /// whose names contain NoWarning.
            /// </summary>
            public static class A_H1_LL_NODE_MISSING
            {
                /// <summary>
                /// Offline configuration record. Besides label and help, ALARM_ON_OFF gets a false
                /// default, which the unknown-node configuration records do not declare for their
                /// switch.
                /// </summary>
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_LL_NODE_MISSING.Config.Label", "f489f864-488a-46e4-afe9-fd1e6075fea4", "Alarm Enabled", "Device Model Parameter" })]
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_LL_NODE_MISSING.Config.Help", "20f9d804-ae0e-440d-b1c2-d2f1a2155128", "Inactive configured device alarm configuration", "Device Model Parameter" })]
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantBooleanDefaultAttribute), new object[] { false })]
                public class AlarmConfigLabeledOffline : AlarmHoldingNoWarningOfflineRecordDataObject
                {
                }

                /// <summary>
                /// Online counterpart of AlarmConfigLabeledOffline, with the same three entries,
                /// including the false default. Only the GUIDs and the Online base type differ.
                /// </summary>
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantBooleanDefaultAttribute), new object[] { false })]
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_LL_NODE_MISSING.Config.Help", "8209be99-844e-4266-ae07-b9977a80dd9f", "Inactive configured device alarm configuration", "Device Model Parameter" })]
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_LL_NODE_MISSING.Config.Label", "83d012b6-3d27-44c2-8a03-a7c8543c8e97", "Alarm Enabled", "Device Model Parameter" })]
                public class AlarmConfigLabeledOnline : AlarmHoldingNoWarningOnlineRecordDataObject
                {
                }

                /// <summary>
                /// Status record for the missing-node case. Label and help go on ALARM_STATE with
                /// no default, matching the unknown-node status record except for its target.
                /// </summary>
                [ApplyTo("ALARM_STATE", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_LL_NODE_MISSING.Value.Label", "fe356855-a9d5-4876-8d3b-11733e2615d0", "Inactive configured device alarm status", "Device Model Parameter" })]
                [ApplyTo("ALARM_STATE", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_LL_NODE_MISSING.Value.Help", "1d3ac0e2-f051-45f5-a97b-6576d464b5ca", "Inactive configured device alarm status", "Device Model Parameter" })]
                public class AlarmLabeledOnline : AlarmNoWarningOnlineRecordDataObject
                {
                }
            }
        }
    }
}
