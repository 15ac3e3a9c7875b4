using PrireLin.Frameworks.DataObjects;
using PrireLin.Services.Units;
using Briririx.Adm.DeviceModel.DataObjects;


namespace Briririx.Adm.DeviceModel {
    /// <summary>
    /// Constants for parameter templates.
    /// </summary>
    public static partial class ParameterTemplates {
        /// <summary>
        /// parameter templates for node
        /// </summary>
        public static partial class Node {

            /// <summary>
            /// Each nested class is a parameter template: its attributes carry the label, help
            /// text, unit, default, limits and display format, and its constructors do nothing.
            /// Renaming a class or moving it to another container changes its qualified name, such
            /// as SIGNAL_LEVEL.Actual. JITTER_LEVEL and NOISE_LEVEL also declare a class named
            /// Actual, so this container is what tells them apart.
            /// </summary>
            public static class SIGNAL_LEVEL {

                #region ID: SIGNAL_LEVEL.WARNING.LOW.LIMIT  D99619B7-3C97-41EC-8E89-5828A033C74C
                /// <summary>
                /// Node Signal Level Warning Limit (Minimum)
                /// </summary>
                [ConstantLabel(
                @"Briririx.Adm.DeviceModel", // multi language resource baseName
                "C_NODE_SIGNAL_LEVEL_MIN.Label", // unique multi language resource key
                "7d392a70-d068-474a-a9f2-be39ef30cdd3", // "Label" multi language resource id
                "Node Signal Level Warning Limit (Minimum)",  // English resource
                "Device Model Parameter"  // languageConstantsCategory
                )]
                [ConstantHelp(
                @"Briririx.Adm.DeviceModel", // multi language resource baseName
                "C_NODE_SIGNAL_LEVEL_MIN.Help", // unique multi language resource key
                "9c7ed789-c86f-43d0-929a-7a64b76407cb", // "Help" multi language resource id
                "Node Signal Level Warning Limit (Minimum)",  //  English resource
                "Device Model Parameter"  // languageConstantsCategory
                )]
                [ConstantUnit((int)UnitEnum.DecibelMicrovolt)]
                [ConstantDoubleDefault(400)]
                [ConstantDoubleMin(100)]
                [ConstantDoubleAbsMin(100)]
                [ConstantDoubleAbsMax(2200)]
                [ConstantFormatString("{0:0}")]
                [DAWritable]
                public class WarningLowLimit : DoubleDataObject {
                    /// <summary>
                    /// The writable range is 100 to 2200 dB microvolts, matching the absolute
                    /// limits, and the default is 400. Because the minimum is stated only through
                    /// ConstantDoubleMin and the absolute limits, a default changed to below 100
                    /// would fall outside the template's own range. The "{0:0}" format shows whole
                    /// numbers, so 412.6 is displayed as 413.
                    /// </summary>
                    public WarningLowLimit() {
                    }
                }
                #endregion

                #region ID: SIGNAL_LEVEL.WARNING.HIGH.LIMIT E71DFDD8-8AAD-456E-A26C-540738825CCE
                /// <summary>
                /// Node Signal Level Warning Limit (Maximum)
                /// </summary>
                [ConstantLabel(
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"C_NODE_SIGNAL_LEVEL_MAX.Label", // unique multi language resource key
"4b7f6535-555c-4d91-ab47-10138407eef2", // "Label" multi language resource id
"Node Signal Level Warning Limit (Maximum)",  // English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ConstantHelp(
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"C_NODE_SIGNAL_LEVEL_MAX.Help", // unique multi language resource key
"fff03481-c674-4a6f-9602-69b77061491e", // "Help" multi language resource id
"Node Signal Level Warning Limit (Maximum)",  //  English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ConstantUnit((int)UnitEnum.DecibelMicrovolt)]
                [ConstantDoubleDefault(1200)]
                [ConstantDoubleMax(2200)]
                [ConstantDoubleAbsMin(100)]
                [ConstantDoubleAbsMax(2200)]
                [ConstantFormatString("{0:0}")]
                [DAWritable]
                public class WarningHighLimit : DoubleDataObject {
                    /// <summary>
                    /// The default is 1200, and the upper limit is 2200 through both
                    /// ConstantDoubleMax and the absolute maximum. The absolute minimum of 100
                    /// matches the warning low limit, so the high and low warning limits share the
                    /// same 100 to 2200 window.
                    /// </summary>
                    public WarningHighLimit() {
                    }
                }
                #endregion

                #region ID: SIGNAL_LEVEL.ALARM.LOW.LIMIT 5951703F-8DFA-4D7A-95D6-2A08051322CD
                /// <summary>
                /// Node Signal Level Alarm Limit (Minimum)
                /// </summary>
                [ConstantLabel(
                @"Briririx.Adm.DeviceModel", // multi language resource baseName
                "C_NODE_SIGNAL_LEVEL_MIN_A.Label", // unique multi language resource key
                "903ce9bb-bb18-4d72-bba8-80a05718d767", // "Label" multi language resource id
                "Node Signal Level Alarm Limit (Minimum)",  // English resource
                "Device Model Parameter"  // languageConstantsCategory
                )]
                [ConstantHelp(
                @"Briririx.Adm.DeviceModel", // multi language resource baseName
                "C_NODE_SIGNAL_LEVEL_MIN_A.Help", // unique multi language resource key
                "d72df72d-0d3e-4ffb-bd7e-4c75b5c897a4", // "Help" multi language resource id
                "Node Signal Level Alarm Limit (Minimum)",  //  English resource
                "Device Model Parameter"  // languageConstantsCategory
                )]
                [ConstantUnit((int)UnitEnum.DecibelMicrovolt)]
                [ConstantDoubleDefault(200)]
                [ConstantDoubleAbsMax(2200)]
                [ConstantDoubleAbsMin(100)]
                [ConstantFormatString("{0:0}")]
                [NoConstraints]
                public class AlarmLowLimit : DoubleDataObject {
                    /// <summary>
                    /// This alarm limit has no DAWritable attribute and is marked NoConstraints,
                    /// unlike the warning limits. Its default of 200 lies inside the absolute range
                    /// of 100 to 2200 but below the warning low default of 400, so out of the box
                    /// the alarm trips at a lower level than the warning.
                    /// </summary>
                    public AlarmLowLimit() {
                    }
                }
                #endregion

                #region ID: SIGNAL_LEVEL.ALARM.HIGH.LIMIT  4B82D7AF-3F7B-4EB2-A302-430B175809E2
                /// <summary>
                /// Node Signal Level Alarm Limit (Maximum)
                /// </summary>
                [ConstantLabel(
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"C_NODE_SIGNAL_LEVEL_MAX_A.Label", // unique multi language resource key
"b6357dc2-56c3-4240-9b11-c1f937a8c20b", // "Label" multi language resource id
"Node Signal Level Alarm Limit (Maximum)",  // English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ConstantHelp(
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"C_NODE_SIGNAL_LEVEL_MAX_A.Help", // unique multi language resource key
"3186d46d-9f31-4a76-9bc2-15be57d1da75", // "Help" multi language resource id
"Node Signal Level Alarm Limit (Maximum)",  //  English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ConstantUnit((int)UnitEnum.DecibelMicrovolt)]
                [ConstantDoubleDefault(1200)]
                [ConstantDoubleAbsMax(2200)]
                [ConstantDoubleAbsMin(100)]
                [ConstantFormatString("{0:0}")]
                [NoConstraints]
                public class AlarmHighLimit : DoubleDataObject {
                    /// <summary>
                    /// Like the alarm low limit, this template is marked NoConstraints and carries
                    /// no DAWritable attribute. Its default of 1200 is equal to the warning high
                    /// default, so with both defaults in place the alarm and the warning share the
                    /// same upper threshold.
                    /// </summary>
                    public AlarmHighLimit() {
                    }
                }
                #endregion

                #region ID: SIGNAL_LEVEL.HYSTERESIS 9C1FBDCC-E19B-4730-830B-ADEC05BCE6E9
                /// <summary>
                /// Node Signal Level Hysteresis
                /// </summary>
                [ConstantLabel(
                @"Briririx.Adm.DeviceModel", // multi language resource baseName
                "C_NODE_SIGNAL_LEVEL_HYS.Label", // unique multi language resource key
                "98135d84-1745-46b8-a193-3f553b2fd4d9", // "Label" multi language resource id
                "Node Signal Level Hysteresis",  // English resource
                "Device Model Parameter"  // languageConstantsCategory
                )]
                [ConstantHelp(
                @"Briririx.Adm.DeviceModel", // multi language resource baseName
                "C_NODE_SIGNAL_LEVEL_HYS.Help", // unique multi language resource key
                "8e6d918d-860f-404c-a756-cbf9ba465a3c", // "Help" multi language resource id
                "Node Signal Level Hysteresis",  //  English resource
                "Device Model Parameter"  // languageConstantsCategory
                )]
                [ConstantUnit((int)UnitEnum.DecibelMicrovolt)]
                [ConstantDoubleDefault(50)]
                [ConstantDoubleMin(20)]
                [ConstantDoubleAbsMin(20)]
                [ConstantDoubleAbsMax(500)]
                [ConstantFormatString("{0:0}")]
                [DAWritable]
                public class Hysteresis : DoubleDataObject {
                    /// <summary>
                    /// The writable range is 20 to 500 dB microvolts, with a default of 50. The
                    /// value uses the same unit as the limits it sits beside, so with the default
                    /// of 50, a limit of 400 is a band of 50 on the same scale.
                    /// </summary>
                    public Hysteresis() {
                    }
                }
                #endregion

                #region ID: SIGNAL_LEVEL.ALARM.LOW.CONFIG.OFFLINE 98433963-97D6-44F0-8F80-8B9836AB7DA9
                /// <summary>
                /// Node Signal Level Alarm Low Configuration
                /// </summary>
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), 
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"AC_NODE_SIGNAL_LEVEL_LOW.Label", // unique multi language resource key
"b19fb74a-1f88-4fe6-84f1-4a840dde929b", // "Label" multi language resource id
"Node Signal Level Alarm Low Configuration",  // English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), 
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"AC_NODE_SIGNAL_LEVEL_LOW.Help", // unique multi language resource key
"6180a02f-d212-4159-b3f3-35fe0eb3c093", // "Help" multi language resource id
"Node Signal Level Alarm Low Configuration",  //  English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantLabelAttribute), 
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"AC_NODE_SIGNAL_LEVEL_LOW.Warning.Label", // unique multi language resource key
"64c2a677-3527-43d3-8e48-0bd86a6c1b2a", // "Label" multi language resource id
"Node Signal Level Warning Low Configuration",  // English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantHelpAttribute), 
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"AC_NODE_SIGNAL_LEVEL_LOW.Warning.Help", // unique multi language resource key
"44880fae-3e26-4f0b-847e-4bf505a802a6", // "Help" multi language resource id
"Node Signal Level Warning Low Configuration",  //  English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                public class AlarmLowConfigOffline : AlarmHoldingOnlineRecordDataObject{
                    // The label and help texts are attached per member, through ApplyTo on
                    // ALARM_ON_OFF and WARNING_ON_OFF, not on the class itself. The member names
                    // must match the names the base record uses, or the texts are not applied to
                    // anything. The resource keys are the same as in AlarmLowConfigOnline, but the
                    // resource ids differ.
                    public AlarmLowConfigOffline() {
                    }
                }
                #endregion

                #region ID: SIGNAL_LEVEL.ALARM.HIGH.CONFIG.OFFLINE 23161AE5-0A08-41FB-8F6A-C4A45FD23CCA
                /// <summary>
                /// Node Signal Level Alarm High Configuration
                /// </summary>
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), 
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"AC_NODE_SIGNAL_LEVEL_HIGH.Label", // unique multi language resource key
"5ed9a138-0fc6-45c2-a59f-b33315bb9abc", // "Label" multi language resource id
"Node Signal Level Alarm High Configuration",  // English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), 
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"AC_NODE_SIGNAL_LEVEL_HIGH.Help", // unique multi language resource key
"bc0d27bc-ce05-469a-b279-c6d0d35df2e4", // "Help" multi language resource id
"Node Signal Level Alarm High Configuration",  //  English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantLabelAttribute), 
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"AC_NODE_SIGNAL_LEVEL_HIGH.Warning.Label", // unique multi language resource key
"fb22fef0-c810-4301-af6a-20d6e5cd0d48", // "Label" multi language resource id
"Node Signal Level Warning High Configuration",  // English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantHelpAttribute), 
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"AC_NODE_SIGNAL_LEVEL_HIGH.Warning.Help", // unique multi language resource key
"5259d521-2367-4bf4-a907-134e942a94be", // "Help" multi language resource id
"Node Signal Level Warning High Configuration",  //  English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                public class AlarmHighConfigOffline : AlarmHoldingOnlineRecordDataObject {
                    // The resource keys are shared with AlarmHighConfigOnline, but each class has
                    // its own resource ids. Changing a key in one class without the other makes
                    // the two differ in how they look up their texts.
                    public AlarmHighConfigOffline() {
                    }
                }
                #endregion

                #region ID: SIGNAL_LEVEL.ACTUAL 42EBA6F1-897C-4E93-96C6-F34D0A6BCC56
                /// <summary>
                /// Node Signal Level Actual
                /// </summary>
                [VirtualDeviceParameter]
                [ConstantLabel(
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"NodeSignalLevel.Label", // unique multi language resource key
"d37f4e4c-69b9-49aa-aef8-ffe44843cdcd", // "Label" multi language resource id
"Signal Level Actual",  // English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ConstantHelp(
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"NodeSignalLevel.Help", // unique multi language resource key
"8d3b2735-9ac6-4f26-9cb3-16feda5c7894", // "Help" multi language resource id
"Node Signal Level Actual",  //  English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ConstantUnit((int)UnitEnum.DecibelMicrovolt)]
                [ConstantFormatString("{0:0}")]
                public class Actual : DoubleDataObject {
                    /// <summary>
                    /// VirtualDeviceParameter marks this as the live reading. It has no default, no
                    /// limits and no DAWritable attribute, unlike the limit templates. The unit and
                    /// the "{0:0}" format match the limits, so an actual value and a limit are
                    /// displayed alike.
                    /// </summary>
                    public Actual() {
                    }
                }
                #endregion

                #region ID: SIGNAL_LEVEL.ACTUAL.MINIMUM 1E585A50-2A40-489E-8B8A-DBA23C93B137
                /// <summary>
                /// Node Signal Level Actual Minimum
                /// </summary>
                [ConstantLabel(
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"NodeSignalLevelMin.Label", // unique multi language resource key
"bb00c8a8-81b0-45a6-b54a-5b2aa4ce34f4", // "Label" multi language resource id
"Signal Level Actual Minimum",  //  English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ConstantHelp(
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"NodeSignalLevelMin.Help", // unique multi language resource key
"bb9a9c8b-a7fd-4204-93fc-d07c501a83c0", // "Help" multi language resource id
"Node Signal Level Actual Minimum",  // English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ConstantUnit((int)UnitEnum.DecibelMicrovolt)]
                [ConstantDoubleDefault(double.PositiveInfinity)]
                [ConstantFormatString("{0:0}")]
                [NoConstraints]
                public class ActualMinimum : DoubleDataObject {
                    /// <summary>
                    /// The default is positive infinity, so any finite reading is lower than it and
                    /// can replace it when a running minimum is kept. With the "{0:0}" format, the
                    /// infinite default shows as the infinity symbol, not as a number, until a
                    /// value is stored.
                    /// </summary>
                    public ActualMinimum() {
                    }
                }
                #endregion

                #region ID: SIGNAL_LEVEL.ACTUAL.MAXIMUM D272965C-138C-46C7-83BB-FC689B8721AF
                /// <summary>
                /// Node Signal Level Actual Maximum
                /// </summary>
                [ConstantLabel(
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"NodeSignalLevelMax.Label", // unique multi language resource key
"e5eeb88d-7ba3-4930-9ca2-40d549040958", // "Label" multi language resource id
"Signal Level Actual Maximum",  //  English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ConstantHelp(
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"NodeSignalLevelMax.Help", // unique multi language resource key
"f00ae73c-4bde-4ebf-9de7-b8e079b40e48", // "Help" multi language resource id
"Node Signal Level Actual Maximum",  //  English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ConstantUnit((int)UnitEnum.DecibelMicrovolt)]
                [ConstantDoubleDefault(double.NegativeInfinity)]
                [ConstantFormatString("{0:0}")]
                [NoConstraints]
                public class ActualMaximum : DoubleDataObject {
                    /// <summary>
                    /// The default is negative infinity, so any finite reading is higher than it
                    /// and can replace it when a running maximum is kept. If this default were
                    /// changed to 0 or to a finite limit, a reading below that value could never
                    /// become the stored maximum.
                    /// </summary>
                    public ActualMaximum() {
                    }
                }
                #endregion

                #region ID: SIGNAL_LEVEL.ALARM.HIGH.CONFIG.ONLINE
                /// <summary>
                /// Node Signal Level Alarm High Configuration
                /// </summary>
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), 
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"AC_NODE_SIGNAL_LEVEL_HIGH.Label", // unique multi language resource key
"b5ed379e-fd5a-4475-8a36-31e402ff0a1e", // "Label" multi language resource id
"Node Signal Level Alarm High Configuration",  // English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), 
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"AC_NODE_SIGNAL_LEVEL_HIGH.Help", // unique multi language resource key
"ffe37fd1-d2fa-4757-931e-f97ae2c473fa", // "Help" multi language resource id
"Node Signal Level Alarm High Configuration",  //  English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantLabelAttribute), 
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"AC_NODE_SIGNAL_LEVEL_HIGH.Warning.Label", // unique multi language resource key
"e22f5e25-52c3-46fb-b006-6f47f6c15154", // "Label" multi language resource id
"Node Signal Level Warning High Configuration",  // English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantHelpAttribute), 
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"AC_NODE_SIGNAL_LEVEL_HIGH.Warning.Help", // unique multi language resource key
"2597fc8f-1ee4-4ae5-a277-ca53f2969354", // "Help" multi language resource id
"Node Signal Level Warning High Configuration",  //  English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                public class AlarmHighConfigOnline : AlarmHoldingOnlineRecordDataObject {
                    // This template uses the same resource keys and English texts as
                    // AlarmHighConfigOffline, but different resource ids. Keep the two in step
                    // when you edit texts.
                    public AlarmHighConfigOnline() {
                    }
                }
                #endregion

                #region ID: SIGNAL_LEVEL.ALARM.LOW.CONFIG.ONLINE
                /// <summary>
                /// Node Signal Level Alarm Low Configuration
                /// </summary>
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), 
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"AC_NODE_SIGNAL_LEVEL_LOW.Label", // unique multi language resource key
"78756541-4f56-4edb-b9ab-b72d13033499", // "Label" multi language resource id
"Node Signal Level Alarm Low Configuration",  // English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), 
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"AC_NODE_SIGNAL_LEVEL_LOW.Help", // unique multi language resource key
"b94cd470-f634-4919-844e-b3d3b68bd8f5", // "Help" multi language resource id
"Node Signal Level Alarm Low Configuration",  //  English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantLabelAttribute), 
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"AC_NODE_SIGNAL_LEVEL_LOW.Warning.Label", // unique multi language resource key
"f5647f53-d7bf-477b-a342-889b9e7954b5", // "Label" multi language resource id
"Node Signal Level Warning Low Configuration",  // English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantHelpAttribute), 
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"AC_NODE_SIGNAL_LEVEL_LOW.Warning.Help", // unique multi language resource key
"37bbd46a-83fd-4a5f-bffd-6c92f64af400", // "Help" multi language resource id
"Node Signal Level Warning Low Configuration",  //  English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                public class AlarmLowConfigOnline : AlarmHoldingOnlineRecordDataObject {
                    // This template uses the same resource keys and English texts as
                    // AlarmLowConfigOffline, but different resource ids.
                    public AlarmLowConfigOnline() {
                    }
                }
                #endregion

                #region ID: SIGNAL_LEVEL.ALARM.HIGH.ONLINE CDEF1854-811C-454E-9E09-B0E677E60BD8
                /// <summary>
                /// Node Signal Level Alarm High Status
                /// </summary>
                [ApplyTo("ALARM_STATE", typeof(ConstantLabelAttribute), 
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"A_NODE_SIGNAL_LEVEL.High.Value.Label", // unique multi language resource key
"fee1bd86-1b5f-4d19-bf47-74a4509a378e", // "Label" multi language resource id
"Node Signal Level Alarm High Status",  // English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ApplyTo("ALARM_STATE", typeof(ConstantHelpAttribute), 
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"A_NODE_SIGNAL_LEVEL.High.Value.Help", // unique multi language resource key
"cc917ba8-6156-4e8a-9ad3-84459b2aec50", // "Help" multi language resource id
"Node Signal Level Alarm High Status",  //  English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ApplyTo("WARNING_STATE", typeof(ConstantLabelAttribute), 
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"A_NODE_SIGNAL_LEVEL.WarningHigh.Value.Label", // unique multi language resource key
"4d3a6bd5-bd02-4eea-b2ea-80cde2b00789", // "Label" multi language resource id
"Node Signal Level Warning High Status",  // English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ApplyTo("WARNING_STATE", typeof(ConstantHelpAttribute), 
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"A_NODE_SIGNAL_LEVEL.WarningHigh.Value.Help", // unique multi language resource key
"e8454383-3cad-453f-b650-c821b85db8b2", // "Help" multi language resource id
"Node Signal Level Warning High Status",  //  English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                public class AlarmHigh : AlarmOnlineRecordDataObject {
                    // The texts are attached to the ALARM_STATE and WARNING_STATE members, which
                    // hold the status, unlike the ON_OFF members in the configuration templates.
                    // The class derives from AlarmOnlineRecordDataObject, not from the Holding
                    // variant.
                    public AlarmHigh() {
                    }
                }
                #endregion

                #region ID: SIGNAL_LEVEL.ALARM.LOW.ONLINE CDEF1851-811C-454E-9E09-B0E677E60BD9
                /// <summary>
                /// Node Signal Level Alarm Low Status
                /// </summary>
                [ApplyTo("ALARM_STATE", typeof(ConstantLabelAttribute), 
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"A_NODE_SIGNAL_LEVEL.Low.Value.Label", // unique multi language resource key
"41d72354-1624-42c6-826e-64f6584e8928", // "Label" multi language resource id
"Node Signal Level Alarm Low Status",  // English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ApplyTo("ALARM_STATE", typeof(ConstantHelpAttribute), 
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"A_NODE_SIGNAL_LEVEL.Low.Value.Help", // unique multi language resource key
"852d0756-5174-485c-b2e3-96a98c8b0312", // "Help" multi language resource id
"Node Signal Level Alarm Low Status",  //  English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ApplyTo("WARNING_STATE", typeof(ConstantLabelAttribute), 
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"A_NODE_SIGNAL_LEVEL.WarningLow.Value.Label", // unique multi language resource key
"7321e1ca-8f23-492a-95a6-736b302c6833", // "Label" multi language resource id
"Node Signal Level Warning Low Status",  // English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ApplyTo("WARNING_STATE", typeof(ConstantHelpAttribute), 
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"A_NODE_SIGNAL_LEVEL.WarningLow.Value.Help", // unique multi language resource key
"8b17d85e-7efb-4789-b1d1-bec33c75e230", // "Help" multi language resource id
"Node Signal Level Warning Low Status",  //  English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                public class AlarmLow : AlarmOnlineRecordDataObject {
                    // This is the low counterpart of AlarmHigh. Its keys use Low and WarningLow in
                    // place of High and WarningHigh.
                    public AlarmLow() {
                    }
                }
                #endregion
            }
            /// <summary>
            /// This container holds only the actual jitter reading and declares no limits or
            /// alarms.
            /// </summary>
            public static class JITTER_LEVEL {
                #region ID: JITTER_LEVEL.ACTUAL DE3F8707-1555-42B5-94B0-1E3FC5661D6E
                /// <summary>
                /// Node Jitter Level (Actual)
                /// </summary>
                [VirtualDeviceParameter]
                [ConstantLabel(
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"NodeJitterLevelActual.Label", // unique multi language resource key
"16dc2a35-9f1d-4ee9-b311-bcd661d2293b", // "Label" multi language resource id
"Jitter Level",  // English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ConstantHelp(
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"NodeJitterLevelActual.Help", // unique multi language resource key
"213c76f1-a1b6-4b60-ae98-394a3073bf7e", // "Help" multi language resource id
"Node Jitter Level (Actual)",  //  English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ConstantUnit((int)UnitEnum.PicoSecond)]
                [ConstantFormatString("{0:0.0}")]
                public class Actual : DoubleDataObject {
                    /// <summary>
                    /// The unit is picoseconds. The "{0:0.0}" format keeps one decimal place, so
                    /// 12.34 is displayed as 12.3, unlike the whole-number formats used for the dB
                    /// microvolt values.
                    /// </summary>
                    public Actual() { 
                    }
                }
                #endregion
            }
            /// <summary>
            /// The coupler templates hold only on/off settings and states, with no numeric limits.
            /// </summary>
            public static class COUPLER {
                #region ID: COUPLER.ALARM.LABELED.OFFLINE 8E1EAABA-5ABA-428F-B7D3-6C4C22FCBD9B
                /// <summary>
                /// Coupler Alarm Enabled
                /// </summary>
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), 
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"A_NODE_COUPLER_ERROR.Alarm.Config.Label", // unique multi language resource key
"18f324c8-6191-4b6e-8259-ab93738b1f33", // "Label" multi language resource id
"Coupler Alarm Enabled",  // English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), 
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"A_NODE_COUPLER_ERROR.Alarm.Config.Help", // unique multi language resource key
"14bfa240-9ae9-4bc1-a0cb-8df4e6baa9d2", // "Help" multi language resource id
"Coupler Alarm Enabled",  //  English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantLabelAttribute), 
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"A_NODE_COUPLER_ERROR.Warning.Config.Label", // unique multi language resource key
"3ee865c3-0b03-4a4e-8644-f1a39a02840b", // "Label" multi language resource id
"Coupler Warning Enabled",  // English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantHelpAttribute), 
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"A_NODE_COUPLER_ERROR.Warning.Config.Help", // unique multi language resource key
"271608a5-bb0f-4328-98ff-ad87efdd8f99", // "Help" multi language resource id
"Coupler Warning Enabled",  //  English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantBooleanDefaultAttribute), false)]
                public class AlarmConfigLabeledOffline : AlarmHoldingOfflineRecordDataObject{
                    // This is the only template here derived from
                    // AlarmHoldingOfflineRecordDataObject. ALARM_ON_OFF defaults to false, so the
                    // coupler alarm starts disabled unless it is set. No default is given for
                    // WARNING_ON_OFF, so that member keeps whatever the base supplies.
                    public AlarmConfigLabeledOffline() {
                    }
                }
                #endregion

                #region ID: COUPLER.ALARM.LABELED.ONLINE BC3DF097-5528-46B6-8869-69950FA54EDD
                /// <summary>
                /// Coupler Alarm Enabled
                /// </summary>
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), 
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"A_NODE_COUPLER_ERROR.Alarm.Config.Label", // unique multi language resource key
"f8b56165-e014-4905-8f9c-a5d67a0f91a8", // "Label" multi language resource id
"Coupler Alarm Enabled",  // English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), 
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"A_NODE_COUPLER_ERROR.Alarm.Config.Help", // unique multi language resource key
"1d94a9c6-d2b8-4e47-8f94-387ea45c0563", // "Help" multi language resource id
"Coupler Alarm Enabled",  //  English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantLabelAttribute), 
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"A_NODE_COUPLER_ERROR.Warning.Config.Label", // unique multi language resource key
"5eec2f9d-10b0-41bf-873e-bcf7b92b4de8", // "Label" multi language resource id
"Coupler Warning Enabled",  // English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantHelpAttribute), 
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"A_NODE_COUPLER_ERROR.Warning.Config.Help", // unique multi language resource key
"380739c9-2e4e-44e1-ae49-0fa0b69d2223", // "Help" multi language resource id
"Coupler Warning Enabled",  //  English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantBooleanDefaultAttribute), false)]
                public class AlarmConfigLabeledOnline : AlarmHoldingOnlineRecordDataObject {
                    // This template is the online counterpart, with the same keys, texts and
                    // ALARM_ON_OFF default of false, but with its own resource ids. Change both
                    // defaults together, or the online and offline templates will start in
                    // different states.
                    public AlarmConfigLabeledOnline() {
                    }
                }
                #endregion

                #region ID: COUPLER.ALARM.LABELED.ONLINE BC3DF098-5528-46B6-8869-69950FA54EDE
                /// <summary>
                /// Coupler Alarm State
                /// </summary>
                [ApplyTo("ALARM_STATE", typeof(ConstantLabelAttribute), 
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"A_NODE_COUPLER_ERROR.Alarm.Value.Label", // unique multi language resource key
"4f800af6-b932-4c7b-9287-d6fbd35a492c", // "Label" multi language resource id
"Coupler Alarm State",  // English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ApplyTo("ALARM_STATE", typeof(ConstantHelpAttribute), 
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"A_NODE_COUPLER_ERROR.Alarm.Value.Help", // unique multi language resource key
"9ddf6100-96ac-4cb6-ab9b-41feea5ea0fc", // "Help" multi language resource id
"Coupler Alarm State",  //  English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ApplyTo("WARNING_STATE", typeof(ConstantLabelAttribute), 
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"A_NODE_COUPLER_ERROR.Warning.Value.Label", // unique multi language resource key
"8b01ec19-0b30-463d-8572-0cbf889d6a38", // "Label" multi language resource id
"Coupler Warning State",  // English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ApplyTo("WARNING_STATE", typeof(ConstantHelpAttribute), 
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"A_NODE_COUPLER_ERROR.Warning.Value.Help", // unique multi language resource key
"67f4053b-dbca-434c-b79b-6072574e4c01", // "Help" multi language resource id
"Coupler Warning State",  //  English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                public class AlarmLabeledOnline : AlarmOnlineRecordDataObject{
                    // This template holds the state members ALARM_STATE and WARNING_STATE. Its
                    // region id differs from that of AlarmConfigLabeledOnline only in the final
                    // digits, even though both region labels read the same.
                    public AlarmLabeledOnline() {
                    }
                }
                #endregion
            }
            /// <summary>
            /// This container holds only the actual noise reading, with no limits or alarms.
            /// </summary>
            public static class NOISE_LEVEL {
                #region ID: NOISE_LEVEL.ACTUAL 91386C91-F116-4C0F-8FD0-F5187BD7B4C7
                /// <summary>
                /// Node Noise Level
                /// </summary>
                [VirtualDeviceParameter]
                [ConstantLabel(
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"NodeNoiseLevelActual.Label", // unique multi language resource key
"112490e7-86c0-4bbc-a442-6d9742aa6f22", // "Label" multi language resource id
"Noise Level",  // English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ConstantHelp(
@"Briririx.Adm.DeviceModel", // multi language resource baseName
"NodeNoiseLevelActual.Help", // unique multi language resource key
"54280484-75ea-4a2c-9bc6-757fc607de05", // "Help" multi language resource id
"Node Noise Level",  //  English resource
"Device Model Parameter"  // languageConstantsCategory
)]
                [ConstantUnit((int)UnitEnum.DecibelMicrovolt)]
                [ConstantFormatString("{0:0}")]
                public class Actual : DoubleDataObject {
                    /// <summary>
                    /// The unit is dB microvolts with a whole-number format, the same as the signal
                    /// level reading. It has no default and no limits.
                    /// </summary>
                    public Actual() { }
                }
                #endregion
            }
        }
    }
}
