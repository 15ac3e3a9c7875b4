/*
 * Declares attribute-only parameter templates nested under ParameterTemplates.Segment, covering
 * segment signal level maximum, an address filter flag, trunk alarm records, and DC unbalance
 * limits. Every class here has an empty body, so its behavior comes only from its base type and
 * its attributes: label and help resources (key, GUID, default text), defaults, absolute and user
 * limits, unit, format string, and DAWritable. ApplyTo entries attach a label or help to a named
 * member of the base record, such as ALARM_ON_OFF or WARNING_STATE. Actual minimum templates
 * default to positive infinity and actual maximum templates to negative infinity, so any finite
 * reading lies past the start value.
 */
using System;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Services.Units;
using Briririx.DataTypes;
using Briririx.Adm.DeviceModel.DataObjects;


namespace Briririx.Adm.DeviceModel
{
    public static partial class ParameterTemplates
    {
        public static partial class Segment
        {
            /// <summary>
            /// Groups the signal level maximum templates, all in millivolts and formatted with
            /// "{0:0}". The warning high limit defaults to 1200 and is DAWritable, with both user
            /// and absolute limits of 100 to 2200. The alarm high limit has the same default and
            /// absolute range, but it carries NoConstraints and no DAWritable. Hysteresis defaults
            /// to 50, with an absolute range of 20 to 500 and only a user minimum of 20. The online
            /// and offline alarm configuration classes share resource keys and default text, but
            /// each attribute has its own GUID. This class is not partial, so declaring it in a
            /// second file requires adding the partial modifier.
            /// </summary>
            public static class H1_SIGNAL_LEVEL_MAX
            {
                /// <summary>
                /// Template class for the actual high maximum of the segment signal level.
                /// </summary>
                /// <seealso cref="PrireLin.Frameworks.DataObjects.DoubleDataObject" />
                [ConstantLabel("Briririx.Adm.DeviceModel", "SegmentSignalLevelActualHighMaximum.Label", "ad1ed229-0207-4cb6-b2f9-e7fd79f18ed6", "Segment Signal Level Actual High Maximum", "Device Model Parameter"),
                 ConstantHelp("Briririx.Adm.DeviceModel", "SegmentSignalLevelActualHighMaximum.Help", "88269001-32b9-42e4-b530-d8d593f28091", "Segment Signal Level Actual High Maximum", "Device Model Parameter"),
                 ConstantDoubleDefault(Double.NegativeInfinity), NoConstraints,
                 ConstantFormatString("{0:0}"),
                 ConstantUnit(UnitEnum.Millivolt)]
                public class ActualMaximum : DoubleDataObject
                {
                }
                /// <summary>
                /// Template for Segment Signal Level Maximum alarm high configuration, online.
                /// </summary>
                /// <seealso cref="Briririx.Adm.DeviceModel.DataObjects.AlarmHoldingOnlineRecordDataObject" />
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_SIGNAL_LEVEL_MAX.WarningHigh.Config.Label", "5fec6237-09c4-40de-9d47-cbcbed656948", "Segment Signal Level Warning High Configuration", "Device Model Parameter" }),
                ApplyTo("WARNING_ON_OFF", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_SIGNAL_LEVEL_MAX.WarningHigh.Config.Help", "1dff5c32-8cf5-4acb-8468-7102f2b03879", "Segment Signal Level Warning High Configuration", "Device Model Parameter" }),
                ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_SIGNAL_LEVEL_MAX.High.Config.Help", "bd55ea20-e6e2-4642-aa70-93d280d47f09", "Segment Signal Level Alarm High Configuration", "Device Model Parameter" }),
                ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_SIGNAL_LEVEL_MAX.High.Config.Label", "dd03f16e-8fea-4565-aca6-92d0d0baf992", "Segment Signal Level Alarm High Configuration", "Device Model Parameter" })]
                public class AlarmHighConfigOnline : AlarmHoldingOnlineRecordDataObject
                {
                }
                /// <summary>
                /// Template class for H1 signal level alarm high limit.
                /// </summary>
                /// <seealso cref="PrireLin.Frameworks.DataObjects.DoubleDataObject" />
                [ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_SIGNAL_LEVEL_MAX_A.Label", "d876fb8f-f929-4d35-9731-d983242b8021", "Segment Signal Level Alarm Limit (Maximum)", "Device Model Parameter"),
                ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_SIGNAL_LEVEL_MAX_A.Help", "d8346228-0742-4d77-aa27-11a331421d3e", "Segment Signal Level Alarm Limit (Maximum)", "Device Model Parameter"),
                ConstantDoubleDefault(1200d),
                ConstantDoubleAbsMin(100d),
                ConstantDoubleAbsMax(2200d), NoConstraints,
                ConstantFormatString("{0:0}"), ConstantUnit(UnitEnum.Millivolt)]
                public class AlarmHighLimit : DoubleDataObject
                {
                }
                /// <summary>
                /// Template class for H1 signal level warning high limit.
                /// </summary>
                /// <seealso cref="PrireLin.Frameworks.DataObjects.DoubleDataObject" />
                [ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_SIGNAL_LEVEL_MAX.Label", "e250b33a-fe6f-46a0-bc32-ed3ef7093a8d", "Segment Signal Level Warning Limit (Maximum)", "Device Model Parameter"),
                ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_SIGNAL_LEVEL_MAX.Help", "50f42c6f-4f4c-49ed-a8a4-99b42f16fa3a", "Segment Signal Level Warning Limit (Maximum)", "Device Model Parameter"),
                ConstantDoubleDefault(1200d),
                ConstantDoubleAbsMin(100d),
                ConstantDoubleAbsMax(2200d),
                ConstantDoubleMin(100d),
                ConstantDoubleMax(2200d),
                ConstantFormatString("{0:0}"), DAWritable, ConstantUnit(UnitEnum.Millivolt)]
                public class WarningHighLimit : DoubleDataObject
                {
                }

                /// <summary>
                /// Template class for Segment signal level hysteresis.
                /// </summary>
                /// <seealso cref="PrireLin.Frameworks.DataObjects.DoubleDataObject" />
                [ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_SIGNAL_LEVEL_HYS.Label", "28c6e1b5-93ab-4323-8e8f-2e516e9a6357", "Segment Signal Level Hysteresis", "Device Model Parameter"),
                ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_SIGNAL_LEVEL_HYS.Help", "347b611d-519e-4fdc-ab45-07ef08482c8b", "Segment Signal Level Hysteresis", "Device Model Parameter"),
                ConstantDoubleDefault(50d),
                ConstantDoubleAbsMin(20d),
                ConstantDoubleAbsMax(500d),
                ConstantDoubleMin(20d),
                ConstantFormatString("{0:0}"), DAWritable, ConstantUnit(UnitEnum.Millivolt)]
                public class Hysteresis : DoubleDataObject
                {
                }
                /// <summary>
                /// Template for Segment Signal Level Maximum alarm high configuration, offline.
                /// </summary>
                /// <seealso cref="Briririx.Adm.DeviceModel.DataObjects.AlarmHoldingOfflineRecordDataObject" />
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_SIGNAL_LEVEL_MAX.WarningHigh.Config.Label", "2da001b2-d5d5-4590-9468-19a723a16b30", "Segment Signal Level Warning High Configuration", "Device Model Parameter" }),
                 ApplyTo("WARNING_ON_OFF", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_SIGNAL_LEVEL_MAX.WarningHigh.Config.Help", "a509c455-5e9f-44e1-9b81-f47a6f6c02e0", "Segment Signal Level Warning High Configuration", "Device Model Parameter" }),
                 ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_SIGNAL_LEVEL_MAX.High.Config.Help", "aca33b45-318b-4a20-8258-29f0ed9f3173", "Segment Signal Level Alarm High Configuration", "Device Model Parameter" }),
                 ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_SIGNAL_LEVEL_MAX.High.Config.Label", "96b8e278-b4fa-44df-8360-59b14609fb06", "Segment Signal Level Alarm High Configuration", "Device Model Parameter" })
                ]
                public class AlarmHighConfigOffline : AlarmHoldingOfflineRecordDataObject
                {
                }
                /// <summary>
                /// Template class for the actual maximum of the segment signal level.
                /// </summary>
                /// <seealso cref="PrireLin.Frameworks.DataObjects.DoubleDataObject" />
                [ConstantLabel("Briririx.Adm.DeviceModel", "D_H1_SIGNAL_LEVEL_MAX.Label", "e85581d9-2dd5-457b-a6c0-59afeff47fcd", "Segment Signal Level Actual Maximum", "Device Model Parameter"),
                ConstantHelp("Briririx.Adm.DeviceModel", "D_H1_SIGNAL_LEVEL_MAX.Help", "9e5bf82d-beb1-4b98-9466-6013c5a799b9", "Segment Signal Level Actual Maximum", "Device Model Parameter"), NoConstraints,
                ConstantFormatString("{0:0}"),
                ConstantUnit(UnitEnum.Millivolt)]
                public class Actual : DoubleDataObject
                {
                }
                /// <summary>
                /// Template class for the actual high minimum of the segment signal level.
                /// </summary>
                /// <seealso cref="PrireLin.Frameworks.DataObjects.DoubleDataObject" />
                [ConstantLabel("Briririx.Adm.DeviceModel", "SegmentSignalLevelActualHighMinimum.Label", "1b1dfd8b-c47f-44c5-b4ba-2ab4072e0971", "Segment Signal Level Actual High Minimum", "Device Model Parameter"),
                ConstantHelp("Briririx.Adm.DeviceModel", "SegmentSignalLevelActualHighMinimum.Help", "559d045e-0099-439c-bba4-68bae577b7ee", "Segment Signal Level Actual High Minimum", "Device Model Parameter"),
                ConstantDoubleDefault(Double.PositiveInfinity), NoConstraints,
                ConstantFormatString("{0:0}"),
                ConstantUnit(UnitEnum.Millivolt)]
                public class ActualMinimum : DoubleDataObject
                {
                }
                /// <summary>
                /// Template class for segment signal level high alarm online record.
                /// </summary>
                [ApplyTo("ALARM_STATE", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_SIGNAL_LEVEL_MAX.High.Value.Label", "2bede568-df13-422e-870c-ecb01d878bd2", "Segment Signal Level High Alarm", "Device Model Parameter" }),
                ApplyTo("ALARM_STATE", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_SIGNAL_LEVEL_MAX.High.Value.Help", "6e1829a6-d981-4e19-8645-624e5ad83b72", "Segment Signal Level High Alarm", "Device Model Parameter" }),
                ApplyTo("WARNING_STATE", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_SIGNAL_LEVEL_MAX.WarningHigh.Value.Label", "1b82abbb-eb4b-4c4f-ac7b-15433552209d", "Segment Signal Level High Warning", "Device Model Parameter" }),
                ApplyTo("WARNING_STATE", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_SIGNAL_LEVEL_MAX.WarningHigh.Value.Help", "1437d99e-3b93-4015-af02-148f9b89a612", "Segment Signal Level High Warning", "Device Model Parameter" })]
                public class AlarmHigh : AlarmOnlineRecordDataObject
                {
                }
            }
            #region Address Filter Constants
            /// <summary>
            /// Device Model Parameter - address filter
            /// </summary>
            /// <seealso cref="PrireLin.Frameworks.DataObjects.BooleanDataObject" />
            [ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_PROFIBUS_ADDRESS_FILTER.Help", "aeb301ba-0f2d-4183-8c31-113ed696628b", "Address Filter Active", "Device Model Parameter"), ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_PROFIBUS_ADDRESS_FILTER.Label", "a7c5a774-d9df-4665-a331-aa6faf91332e", "Address Filter Active", "Device Model Parameter"), NoConstraints]
            public class C_H1_PROFIBUS_ADDRESS_FILTER : BooleanDataObject
            {
            }
            #endregion

            #region Trunk Alarm
            /// <summary>
            /// Trunk alarm templates. All three derive from NoWarning record types, so only
            /// ALARM_ON_OFF and ALARM_STATE receive labels and help here. A WARNING_ON_OFF or
            /// WARNING_STATE entry would have no matching member in these bases. The online and
            /// offline configuration classes use the same resource keys and the same default text,
            /// "Alarm Enabled" and "Trunk alarm configuration", but a different GUID for each
            /// attribute, so both GUIDs must stay unique. AlarmConfigLabeledOnline and
            /// AlarmConfigLabeledOffline derive from holding record types, while AlarmLabeledOnline
            /// derives from a non-holding type, so configuration and status are kept as separate
            /// record kinds. Unlike the signal level group, the trunk alarm group defines no limit,
            /// hysteresis or actual-value templates.
            /// </summary>
            public static class A_H1_TRUNKALARM
            {
                /// <summary>
                /// Device Model Parameter: Trunk alarm configuration, online
                /// </summary>
                /// <seealso cref="Briririx.Adm.DeviceModel.DataObjects.AlarmHoldingNoWarningOnlineRecordDataObject" />
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_TRUNKALARM.Config.Label", "87efabc3-f618-4182-a938-2a8485edabad", "Alarm Enabled", "Device Model Parameter" }),
                ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_TRUNKALARM.Config.Help", "77c3e906-2bf7-4131-8791-47b3809301e7", "Trunk alarm configuration", "Device Model Parameter" })]
                public class AlarmConfigLabeledOnline : AlarmHoldingNoWarningOnlineRecordDataObject
                {
                }

                /// <summary>
                /// Device Model Parameter: Trunk alarm configuration, offline
                /// </summary>
                /// <seealso cref="Briririx.Adm.DeviceModel.DataObjects.AlarmHoldingNoWarningOfflineRecordDataObject" />
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_TRUNKALARM.Config.Label", "9e09b68f-073e-478a-bcb9-3fb32a30934d", "Alarm Enabled", "Device Model Parameter" }),
                ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_TRUNKALARM.Config.Help", "041e37d0-8231-4cac-92a1-5b341ab84d8e", "Trunk alarm configuration", "Device Model Parameter" })]
                public class AlarmConfigLabeledOffline : AlarmHoldingNoWarningOfflineRecordDataObject
                {
                }

                /// <summary>
                /// Device Model Parameter: Trunk alarm status, online with custom label
                /// </summary>
                /// <seealso cref="Briririx.Adm.DeviceModel.DataObjects.AlarmNoWarningOnlineRecordDataObject" />
                [ApplyTo("ALARM_STATE", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_TRUNKALARM.Value.Label", "45e314e5-0f31-4b7a-8507-5442f201420c", "Trunk alarm status", "Device Model Parameter" }),
                ApplyTo("ALARM_STATE", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_TRUNKALARM.Value.Help", "e894dce5-81a3-47ee-aa6b-17a657b40a96", "Trunk alarm status", "Device Model Parameter" })]
                public class AlarmLabeledOnline : AlarmNoWarningOnlineRecordDataObject
                {
                }
            }

            #endregion

            #region H1 DC unbalance
            public static partial class H1_DC_UNBALANCE
            {
                /// <summary>
                /// Template for DC Unbalance parameters
                /// </summary>
                /// <seealso cref="PrireLin.Frameworks.DataObjects.DoubleDataObject" />
                [ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_DC_UNBALANCE_MIN.Label", "db0f84b9-5d26-4050-82f2-5fd8886c7e00", "Warning Limit (Minimum)", "Device Model Parameter"),
                ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_DC_UNBALANCE_MIN.Help", "df9c146f-06c1-4491-a1ad-7badf21499b5", "Segment DC Unbalance Warning Limit (Minimum)\r\n\r\nThis value is not available when Board Type is configured to DART Board.", "Device Model Parameter"),
                ConstantDoubleDefault(-60d),
                ConstantDoubleAbsMin(-100d),
                ConstantDoubleAbsMax(100d),
                ConstantDoubleMin(-100d),
                ConstantFormatString("{0:0}"), DAWritable, ConstantUnit(UnitEnum.Percent)]
                public class WarningLowLimit : DoubleDataObject
                {
                }

                /// <summary>
                /// Template for DC Unbalance parameters
                /// </summary>
                /// <seealso cref="PrireLin.Frameworks.DataObjects.DoubleDataObject" />
                [ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_DC_UNBALANCE_MAX.Label", "7804d422-40f4-4355-8f78-66b01451e9d1", "Warning Limit (Maximum)", "Device Model Parameter"),
                ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_DC_UNBALANCE_MAX.Help", "7a97cec3-5d21-423f-9da2-564df6bb59f5", "Segment DC Unbalance Warning Limit (Maximum)\r\n\r\nThis value is not available when Board Type is configured to DART Board.", "Device Model Parameter"),
                ConstantDoubleDefault(60d),
                ConstantDoubleAbsMin(-100d),
                ConstantDoubleAbsMax(100d),
                ConstantDoubleMax(100d),
                ConstantFormatString("{0:0}"), DAWritable, ConstantUnit(UnitEnum.Percent)]
                public class WarningHighLimit : DoubleDataObject
                {
                }

                /// <summary>
                /// Template for DC Unbalance parameters
                /// </summary>
                /// <seealso cref="PrireLin.Frameworks.DataObjects.DoubleDataObject" />
                [ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_DC_UNBALANCE_MIN_A.Label", "cc993ae5-4f87-44be-a9b3-915e7109853e", "Alarm Limit (Minimum)", "Device Model Parameter"),
                ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_DC_UNBALANCE_MIN_A.Help", "5d85786b-df07-449e-967a-e98637acf185", "Segment DC Unbalance Alarm Limit (Minimum)\r\n\r\nThis value is not available when Board Type is configured to DART Board.", "Device Model Parameter"),
                ConstantDoubleDefault(-84d),
                ConstantDoubleAbsMin(-100d),
                ConstantDoubleAbsMax(100d), NoConstraints,
                ConstantFormatString("{0:0}"), ConstantUnit(UnitEnum.Percent)]
                public class AlarmLowLimit : DoubleDataObject
                {
                }

                /// <summary>
                /// Template for DC Unbalance parameters
                /// </summary>
                /// <seealso cref="PrireLin.Frameworks.DataObjects.DoubleDataObject" />
                [ConstantLabel("Briririx.Adm.DeviceModel", "C_H1_DC_UNBALANCE_MAX_A.Label", "70012acb-0364-4732-ae6a-5363bbc37bc7", "Alarm Limit (Maximum)", "Device Model Parameter"),
                ConstantHelp("Briririx.Adm.DeviceModel", "C_H1_DC_UNBALANCE_MAX_A.Help", "60c20a37-ff72-4dc8-9f2b-fad047959b4d", "Segment DC Unbalance Alarm Limit (Maximum)\r\n\r\nThis value is not available when Board Type is configured to DART Board.", "Device Model Parameter"),
                ConstantDoubleDefault(84d),
                ConstantDoubleAbsMin(-100d),
                ConstantDoubleAbsMax(100d), NoConstraints,
                ConstantFormatString("{0:0}"), ConstantUnit(UnitEnum.Percent)]
                public class AlarmHighLimit : DoubleDataObject
                {
                }

                /// <summary>
                /// Template for DC Unbalance Hysteresis parameters
                /// </summary>
                /// <seealso cref="PrireLin.Frameworks.DataObjects.DoubleDataObject" />
                [ConstantLabel("Briririx.Adm.DeviceModel", "Segment_DC_UNBALANCE_Hysteresis.Label", "ec8e6b3b-c5e7-4b33-982a-daf46a37ee17", "Hysteresis", "Device Model Parameter"),
                ConstantHelp("Briririx.Adm.DeviceModel", "Segment_DC_UNBALANCE_Hysteresis.Help", "c48a9e63-686c-403f-a04c-ae4ec0f6d624", "Segment DC Unbalance Hysteresis\r\n\r\nThis value is not available when Board Type is configured to DART Board.", "Device Model Parameter"),
                ConstantDoubleDefault(20d),
                ConstantDoubleAbsMin(10d),
                ConstantDoubleAbsMax(60d),
                ConstantDoubleMin(10d),
                ConstantFormatString("{0:0}"), DAWritable, ConstantUnit(UnitEnum.Percent)]
                public class Hysteresis : DoubleDataObject
                {
                }

                /// <summary>
                /// Template for DC unbalance alarm low configuration.
                /// </summary>
                /// <seealso cref="Briririx.Adm.DeviceModel.DataObjects.AlarmHoldingOnlineRecordDataObject" />
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_DC_UNBALANCE.WarningLow.Config.Label", "38ce41b8-e6e0-4e49-b810-92348a28f02a", "Segment Unbalance Low Warning Configuration", "Device Model Parameter" }),
                ApplyTo("WARNING_ON_OFF", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_DC_UNBALANCE.WarningLow.Config.Help", "4e9f7370-2156-4cfc-97c4-c27c444f37d5", "Segment Unbalance Low Warning Configuration", "Device Model Parameter" }),
                ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_DC_UNBALANCE.Low.Config.Help", "63b9c4bb-217f-47aa-9270-65bc30ac790b", "Segment Unbalance Low Alarm Configuration", "Device Model Parameter" }),
                ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_DC_UNBALANCE.Low.Config.Label", "9fc7cb9b-5a3f-4a7f-9eb9-e32d8a0216c6", "Segment Unbalance Low Alarm Configuration", "Device Model Parameter" })]
                public class AlarmLowConfigOffline : AlarmHoldingOnlineRecordDataObject
                {
                }


                /// <summary>
                /// Template for DC unbalance alarm high configuration.
                /// </summary>
                /// <seealso cref="Briririx.Adm.DeviceModel.DataObjects.AlarmHoldingOnlineRecordDataObject" />
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_DC_UNBALANCE.WarningHigh.Config.Help", "de5f2e40-5f8a-440d-ac61-e463d60334ad", "Segment Unbalance High Warning Configuration", "Device Model Parameter" }),
                ApplyTo("WARNING_ON_OFF", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_DC_UNBALANCE.WarningHigh.Config.Label", "bc8c19c9-eed4-4d79-951f-aac334d9c214", "Segment Unbalance High Warning Configuration", "Device Model Parameter" }),
                ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_DC_UNBALANCE.High.Config.Help", "eb6bdbe2-e29a-4686-8df1-103108232897", "Segment Unbalance High Alarm Configuration", "Device Model Parameter" }),
                ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_DC_UNBALANCE.High.Config.Label", "6391c32c-cf83-468c-a11b-64fb9f02c2e3", "Segment Unbalance High Alarm Configuration", "Device Model Parameter" })]
                public class AlarmHighConfigOffline : AlarmHoldingOnlineRecordDataObject
                {
                }

                /// <summary>
                /// Template for the actual minimum of the segment balance.
                /// </summary>
                /// <seealso cref="PrireLin.Frameworks.DataObjects.DoubleDataObject" />
                [ConstantLabel("Briririx.Adm.DeviceModel", "SegmentBalanceActualMinimum.Label", "142259d6-6b6d-4f12-b82a-96753d2c6ca3", "Segment Balance Actual Minimum", "Device Model Parameter"), ConstantHelp("Briririx.Adm.DeviceModel", "SegmentBalanceActualMinimum.Help", "ec0634d4-2e9e-42d1-8104-4efacea85e12", "Segment Balance Actual Minimum", "Device Model Parameter"), ConstantDoubleDefault(Double.PositiveInfinity), NoConstraints,
                 ConstantFormatString("{0:0}"),
                 ConstantUnit(UnitEnum.Percent)]
                public class ActualMinimum : DoubleDataObject
                {
                }
            }
            #endregion
        }
    }
}
