/*
 * Declares device-model parameter templates as empty classes whose whole meaning is carried by
 * their attributes and base types: segment signal-level statistics, the system history period
 * setting, and alarm, limit and statistic templates for the primary and secondary supply voltage.
 * Each class picks a base data object (a record, a double or an enumeration) and adds label and
 * help text as a resource namespace, key, id, fallback text and category. Some also set defaults,
 * units, formats and write or persistence markers. ApplyTo attributes send a label or help text to
 * a named member of a record base instead of to the class itself. The supply-voltage templates
 * derive from shared U_PWR_XXX classes and add only text, so what the attributes do is decided by
 * whatever code reads them.
 */
using System;
using Briririx.Adm.DeviceModel.DataObjects;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Services.Units;
using PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;

namespace Briririx.Adm.DeviceModel
{
    public static partial class ParameterTemplates
    {

    #region Segment

        public static partial class Segment
        {

            public static partial class H1_SIGNAL_LEVEL_MIN
            {

                #region Config
                /// <summary>
                /// Only the low-side alarm and warning switches get text here. The ApplyTo target
                /// names ALARM_ON_OFF and WARNING_ON_OFF pick the member of the holding record that
                /// receives each label or help. The trailing arguments keep the same order as a
                /// direct ConstantLabelAttribute: resource namespace, key, id, fallback text,
                /// category.
                /// </summary>
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_H1_SIGNAL_LEVEL_MIN.Low.Config.Label", "683fd2be-24ff-434d-8ef3-5767f9b74657", "Segment Signal Level Alarm Low Configuration", "Device Model Parameter")]
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_H1_SIGNAL_LEVEL_MIN.Low.Config.Help", "b6870f5f-8cd1-4daa-b27e-413e4f2b9ec5", "Segment Signal Level Alarm Low Configuration", "Device Model Parameter")]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_H1_SIGNAL_LEVEL_MIN.WarningLow.Config.Label", "844b59fb-7c7a-467c-991f-b48865ade001", "Segment Signal Level Warning Low Configuration", "Device Model Parameter")]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_H1_SIGNAL_LEVEL_MIN.WarningLow.Config.Help", "969bdaa2-ac7d-4d80-a2fe-232cc94e1164", "Segment Signal Level Warning Low Configuration", "Device Model Parameter")]
                public class AlarmLowConfigOnline : AlarmHoldingOnlineRecordDataObject
                {

                }
                #endregion

                #region ActualMinimum
                /// <summary>
                /// Positive infinity starts above every finite dB reading, so if this value is kept
                /// as a running minimum the first sample replaces it: min(+∞, -38.4) gives -38.4.
                /// The format {0:0} shows whole numbers, turning -38.4 into -38 and -38.6 into -39.
                /// Before any sample the infinity prints as the culture's infinity symbol. Double
                /// is written unqualified because the nested class System hides the System
                /// namespace inside ParameterTemplates, while the using directive still brings in
                /// the type.
                /// </summary>
                [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "SegmentSignalLevelActualLowMinimum.Label", "015eadbd-bc7a-4a48-bd54-baa2ca2ba3e1", "Segment Signal Level Actual Low Minimum", "Device Model Parameter")]
                [ConstantHelpAttribute("Briririx.Adm.DeviceModel", "SegmentSignalLevelActualLowMinimum.Help", "605da123-b612-43a2-9eb7-dbb9b3579b1f", "Segment Signal Level Actual Low Minimum", "Device Model Parameter")]
                [NoConstraints]
                [ConstantDoubleDefault(Double.PositiveInfinity)]
                [ConstantUnit(UnitEnum.dB)]
                [ConstantFormatString("{0:0}")]
                public class ActualMinimum : DoubleDataObject
                {
                }
                #endregion

                #region ActualMaximum
                /// <summary>
                /// Counterpart of ActualMinimum. Negative infinity starts below any finite dB
                /// reading, so under a running maximum max(-∞, -51.2) gives -51.2 and larger later
                /// samples replace it. The dB unit and whole-number format match, so -51.2 displays
                /// as -51.
                /// </summary>
                [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "SegmentSignalLevelActualLowMaximum.Label", "e0a97844-3f57-4af8-9a6d-14631c6594fb", "Segment Signal Level Actual High Maximum", "Device Model Parameter")]
                [ConstantHelpAttribute("Briririx.Adm.DeviceModel", "SegmentSignalLevelActualLowMaximum.Help", "96d04a49-1430-4613-a5da-0de905dec38c", "Segment Signal Level Actual High Maximum", "Device Model Parameter")]
                [NoConstraints]
                [ConstantDoubleDefault(Double.NegativeInfinity)]
                [ConstantUnit(UnitEnum.dB)]
                [ConstantFormatString("{0:0}")]
                public class ActualMaximum : DoubleDataObject
                {
                }
                #endregion
            }
        }
    #endregion

    #region System
        public static partial class System
        {
            #region C_HISTORY_PERIOD
            /// <summary>
            /// Values come from HistoryPeriodEnum, reached through the short DataObjects prefix,
            /// which resolves to Briririx.Adm.DeviceModel.DataObjects from inside this namespace.
            /// The default is the entry whose value is 1440. DeviceParameterWritable names the same
            /// key as the class. Besides Persistent and DAWritable, it carries a RefreshType
            /// context entry of AllParameters and the U16ToI32 device filter type.
            /// </summary>
            [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "C_HISTORY_PERIOD.Label", "c08042f9-f3b4-48dd-82d7-b31fe19c1632", "Long-term History", "Device Model Parameter")]
            [DeviceParameterWritable("C_HISTORY_PERIOD")]
            [ConstantHelpAttribute("Briririx.Adm.DeviceModel", "C_HISTORY_PERIOD.Help", "390370e2-b6cf-4361-be36-80d908de7564", "Defines the time period between the single history entries.", "Device Model Parameter")]
            [ConstantEnumerationDefault(1440)]
            [DynamicEnumerationEnum(typeof(DataObjects.HistoryPeriodEnumList.HistoryPeriodEnum))]
            [Persistent()]
            [NoConstraints()]
            [DAWritable()]
            [ConstantContextEntry("RefreshType", CommunicationContext.RefreshType.AllParameters)]
            [ConstantDeviceFilter(typeof(PrireLin.Frameworks.DataObjects.Filters.U16ToI32))]
            public class C_HISTORY_PERIOD : EnumerationDataObject { }
            #endregion

        #region U_PWR_XXX
            /// <summary>
            /// Unlike U_PWR_SEC, this static class is not partial, so the language requires every
            /// primary-supply template to be declared inside these braces. Its members either
            /// derive from shared U_PWR_XXX templates and add only text, or derive from an alarm
            /// record base and label its members through ApplyTo.
            /// </summary>
            public static class U_PWR_PRI
            {

            #region Config

                /// <summary>
                /// High-side online switches, where the alarm and warning on/off members each get
                /// their own label and help. Every Config class in this file uses the holding
                /// record type AlarmHoldingOnlineRecordDataObject, whereas the AlarmHigh and
                /// AlarmLow classes below use AlarmOnlineRecordDataObject.
                /// </summary>
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_PRI.High.Config.Label", "a3a23407-1a96-426b-be03-c04b25643940", "System Primary Supply Voltage Alarm Configuration High", "Device Model Parameter")]
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_PRI.High.Config.Help", "12804502-b1f9-421c-ae26-f1224f6a4b73", "System Primary Supply Voltage Alarm Configuration High", "Device Model Parameter")]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_PRI.WarningHigh.Config.Label", "0217ed18-c698-43b2-b705-90127b7b8acd", "System Primary Supply Voltage Warning Configuration High", "Device Model Parameter")]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_PRI.WarningHigh.Config.Help", "c036df3c-b894-473a-b736-59882e4817bc", "System Primary Supply Voltage Warning Configuration High", "Device Model Parameter")]
                public class AlarmHighConfigOnline : AlarmHoldingOnlineRecordDataObject { }

                /// <summary>
                /// Low-side twin of AlarmHighConfigOnline. Only the key segment (Low, WarningLow),
                /// the ids and the fallback texts differ.
                /// </summary>
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_PRI.Low.Config.Label", "b095bd37-1888-441e-bb01-8e51b9bfc371", "System Primary Supply Voltage Alarm Configuration Low", "Device Model Parameter")]
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_PRI.Low.Config.Help", "d27bf536-5c58-440a-aac7-c9386d6fb3b3", "System Primary Supply Voltage Alarm Configuration Low", "Device Model Parameter")]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_PRI.WarningLow.Config.Label", "07dadf63-abd0-4159-b9a4-a56469af2a6d", "System Primary Supply Voltage Warning Configuration Low", "Device Model Parameter")]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_PRI.WarningLow.Config.Help", "842215f1-a5a2-42f3-8bf5-b40173d2b1c4", "System Primary Supply Voltage Warning Configuration Low", "Device Model Parameter")]
                public class AlarmLowConfigOnline : AlarmHoldingOnlineRecordDataObject { }
            #endregion

            #region ActualMinimum
                /// <summary>
                /// ProcessClassAttributes sits beside the label and help here and on every class
                /// derived from a U_PWR_XXX template. Those two text attributes are the only
                /// settings such classes add, so anything else, such as default, unit or format, is
                /// left to the base template.
                /// </summary>
                [ProcessClassAttributes]
                [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "SystemPrimaryPowerSupplyVoltageActualMinimum.Label", "6f1ea999-7566-4e71-b8c1-bb9499c26832", "Actual Minimum", "Device Model Parameter")]
                [ConstantHelpAttribute("Briririx.Adm.DeviceModel", "SystemPrimaryPowerSupplyVoltageActualMinimum.Help", "fe7da714-e157-4d37-9593-2421777d3986", "Actual Minimum", "Device Model Parameter")]
                public class ActualMinimum : ParameterTemplates.System.U_PWR_XXX.ActualMinimum
                { }
            #endregion

            #region ActualMaximum
                /// <summary>
                /// Same shape as ActualMinimum, keyed SystemPrimaryPowerSupplyVoltageActualMaximum.
                /// Its fallback text is just Actual Maximum, so the primary and secondary versions
                /// differ only by key and id.
                /// </summary>
                [ProcessClassAttributes]
                [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "SystemPrimaryPowerSupplyVoltageActualMaximum.Label", "b195a3a4-9ac0-432f-a53b-fb60490a877c", "Actual Maximum", "Device Model Parameter")]
                [ConstantHelpAttribute("Briririx.Adm.DeviceModel", "SystemPrimaryPowerSupplyVoltageActualMaximum.Help", "4a0f317d-121c-40db-b4b9-ede0d8b05f70", "Actual Maximum", "Device Model Parameter")]
                public class ActualMaximum : ParameterTemplates.System.U_PWR_XXX.ActualMaximum
                { }
            #endregion

            #region AlarmHighLimit
                /// <summary>
                /// Alarm limits take keys named after device parameters, D_U_PWR_PRI_MAX_A here and
                /// D_U_PWR_PRI_MIN_A below, rather than descriptive names like the statistics
                /// above.
                /// </summary>
                [ProcessClassAttributes]
                [ConstantHelpAttribute("Briririx.Adm.DeviceModel", "D_U_PWR_PRI_MAX_A.Help", "82e8e100-188d-4c3e-880b-6b2c8f9a6f67", "Primary Power Voltage Alarm Limit (Maximum)", "Device Model Parameter")]
                [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "D_U_PWR_PRI_MAX_A.Label", "b0b41921-374f-482a-a361-2fd1f272ede4", "Primary Power Voltage Alarm Limit (Maximum)", "Device Model Parameter")]
                public class AlarmHighLimit : ParameterTemplates.System.U_PWR_XXX.AlarmHighLimit
                { }
            #endregion

            #region AlarmLowLimit
                /// <summary>
                /// Lower alarm bound. Together with AlarmHighLimit and the two warning limits, it
                /// forms the four bounds, each taking its text from a D_ or C_ prefixed key.
                /// </summary>
                [ProcessClassAttributes]
                [ConstantHelpAttribute("Briririx.Adm.DeviceModel", "D_U_PWR_PRI_MIN_A.Help", "544a8150-0ef6-45f4-8bd6-68c02599760d", "Primary Power Voltage Alarm Limit (Minimum)", "Device Model Parameter")]
                [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "D_U_PWR_PRI_MIN_A.Label", "bbe5850d-0477-4ac2-b36e-585cf9f25c8a", "Primary Power Voltage Alarm Limit (Minimum)", "Device Model Parameter")]
                public class AlarmLowLimit : ParameterTemplates.System.U_PWR_XXX.AlarmLowLimit
                { }
            #endregion

            #region WarningHighLimit
                /// <summary>
                /// Warning limits use the C_U_PWR_PRI_MAX and C_U_PWR_PRI_MIN keys. These share the
                /// C_ prefix of the writable C_HISTORY_PERIOD setting, while the alarm limits and
                /// the measured value use D_ keys.
                /// </summary>
                [ProcessClassAttributes]
                [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "C_U_PWR_PRI_MAX.Label", "1b4192ef-a574-4ede-8031-9c6094735e90", "System Primary Power Supply Voltage Warning Limit (Maximum)", "Device Model Parameter")]
                [ConstantHelpAttribute("Briririx.Adm.DeviceModel", "C_U_PWR_PRI_MAX.Help", "b858b851-d5fd-42fc-a26c-06a55a918bcf", "System Primary Power Supply Voltage Warning Limit (Maximum)", "Device Model Parameter")]
                public class WarningHighLimit : ParameterTemplates.System.U_PWR_XXX.WarningHighLimit
                { }
            #endregion

            #region WarningLowLimit
                /// <summary>
                /// Lower warning bound, identical in form to WarningHighLimit.
                /// </summary>
                [ProcessClassAttributes]
                [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "C_U_PWR_PRI_MIN.Label", "a6ea5a79-0915-4832-a819-4a3f4da86bbd", "System Primary Power Supply Voltage Warning Limit (Minimum)", "Device Model Parameter")]
                [ConstantHelpAttribute("Briririx.Adm.DeviceModel", "C_U_PWR_PRI_MIN.Help", "71459f0e-1e02-4d38-a4af-3b554f151858", "System Primary Power Supply Voltage Warning Limit (Minimum)", "Device Model Parameter")]
                public class WarningLowLimit : ParameterTemplates.System.U_PWR_XXX.WarningLowLimit
                { }
            #endregion

            #region Hysteresis
                /// <summary>
                /// Hysteresis text is keyed C_U_PWR_PRI_HYS, and nothing beyond label and help is
                /// set on this class.
                /// </summary>
                [ProcessClassAttributes]
                [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "C_U_PWR_PRI_HYS.Label", "f50d87fb-4a0d-4a74-8210-1927b7356e59", "System Primary Power Supply Voltage Hysteresis", "Device Model Parameter")]
                [ConstantHelpAttribute("Briririx.Adm.DeviceModel", "C_U_PWR_PRI_HYS.Help", "0741f9d4-cba8-4480-8200-1c2565dd2c73", "System Primary Power Supply Voltage Hysteresis", "Device Model Parameter")]
                public class Hysteresis : ParameterTemplates.System.U_PWR_XXX.Hysteresis
                { }
            #endregion

            #region Actual
                /// <summary>
                /// The measured primary voltage is keyed D_U_PWR_PRI, the stem that the
                /// D_U_PWR_PRI_MAX_A and D_U_PWR_PRI_MIN_A alarm limit keys extend.
                /// </summary>
                [ProcessClassAttributes]
                [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "D_U_PWR_PRI.Label", "9f71ef71-9958-48f7-a1b9-4424e8e56045", "Primary Power Supply Voltage", "Device Model Parameter")]
                [ConstantHelpAttribute("Briririx.Adm.DeviceModel", "D_U_PWR_PRI.Help", "c104c923-9b2d-4ac0-b184-7316ac9080ab", "Primary Power Supply Voltage", "Device Model Parameter")]
                public class Actual : ParameterTemplates.System.U_PWR_XXX.Actual
                { }
            #endregion

            #region Alarm High Actual
                /// <summary>
                /// These ApplyTo entries label the ALARM_STATE and WARNING_STATE members instead of
                /// the on/off switches. They sit on the non-holding record type and use keys ending
                /// in Value rather than Config, with High and WarningHigh selecting the upper side.
                /// </summary>
                [ApplyTo("ALARM_STATE", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_PRI.High.Value.Label", "825b1713-25df-4da3-aacc-d8e98d789d82", "System Primary Power Supply Voltage Alarm High Actual", "Device Model Parameter")]
                [ApplyTo("ALARM_STATE", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_PRI.High.Value.Help", "f6944cbc-0170-47ca-ade9-36eed7f7d85f", "System Primary Power Supply Voltage Alarm High Actual", "Device Model Parameter")]
                [ApplyTo("WARNING_STATE", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_PRI.WarningHigh.Value.Label", "91f71a83-2c96-4d39-90b7-f272ee89252c", "System Primary Power Supply Voltage Warning High Actual", "Device Model Parameter")]
                [ApplyTo("WARNING_STATE", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_PRI.WarningHigh.Value.Help", "dc32dea6-f4e2-45a4-ab0a-e398e73d3694", "System Primary Power Supply Voltage Warning High Actual", "Device Model Parameter")]
                public class AlarmHigh : AlarmOnlineRecordDataObject
                {
                }
            #endregion
            #region Alarm Low Actual
                /// <summary>
                /// Low-side twin of AlarmHigh, with Low and WarningLow in its keys.
                /// </summary>
                [ApplyTo("ALARM_STATE", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_PRI.Low.Value.Label", "7f814e7e-30f1-439b-9ac0-36c96341ebcc", "System Primary Power Supply Voltage Alarm Low Actual", "Device Model Parameter")]
                [ApplyTo("ALARM_STATE", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_PRI.Low.Value.Help", "c4afb9f5-6390-43cd-a355-b7612727e7fa", "System Primary Power Supply Voltage Alarm Low Actual", "Device Model Parameter")]
                [ApplyTo("WARNING_STATE", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_PRI.WarningLow.Value.Label", "cebd8fe9-0a5e-4359-847b-5698e00ce012", "System Primary Power Supply Voltage Warning Low Actual", "Device Model Parameter")]
                [ApplyTo("WARNING_STATE", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_PRI.WarningLow.Value.Help", "689fd0b9-5703-4004-a355-adc8d706dd08", "System Primary Power Supply Voltage Warning Low Actual", "Device Model Parameter")]
                public class AlarmLow : AlarmOnlineRecordDataObject
                {
                }
            #endregion

            #region AlarmHighConfigOffline
            /// <summary>
            /// Although it is indented like the U_PWR_PRI header, this class lies inside
            /// U_PWR_PRI's braces, so its full name is
            /// ParameterTemplates.System.U_PWR_PRI.AlarmHighConfigOffline. Its resource keys and
            /// fallback texts equal those of AlarmHighConfigOnline, but every id differs, and it
            /// derives from the same holding record type.
            /// </summary>
            [ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_PRI.High.Config.Label", "42a80608-4659-407d-a62b-1c498bbb74ce", "System Primary Supply Voltage Alarm Configuration High", "Device Model Parameter")]
            [ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_PRI.High.Config.Help", "5cfc3ec3-f2c2-4545-a641-e24cf33dd080", "System Primary Supply Voltage Alarm Configuration High", "Device Model Parameter")]
            [ApplyTo("WARNING_ON_OFF", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_PRI.WarningHigh.Config.Label", "caf6bc4a-f835-4773-b962-142c0ae99467", "System Primary Supply Voltage Warning Configuration High", "Device Model Parameter")]
            [ApplyTo("WARNING_ON_OFF", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_PRI.WarningHigh.Config.Help", "b516b84b-7068-4cbe-aa7a-e2654f365558", "System Primary Supply Voltage Warning Configuration High", "Device Model Parameter")]
            public class AlarmHighConfigOffline : AlarmHoldingOnlineRecordDataObject { }
            #endregion

            #region AlarmLowConfigOffline
            /// <summary>
            /// Offline counterpart of AlarmLowConfigOnline, sharing its keys and texts but with its
            /// own ids. The brace after this region closes U_PWR_PRI.
            /// </summary>
            [ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_PRI.Low.Config.Label", "450159d8-4282-4ac1-a16f-28db124a7a8c", "System Primary Supply Voltage Alarm Configuration Low", "Device Model Parameter")]
            [ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_PRI.Low.Config.Help", "01fcba44-d93b-4497-89b4-7bd005ae7043", "System Primary Supply Voltage Alarm Configuration Low", "Device Model Parameter")]
            [ApplyTo("WARNING_ON_OFF", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_PRI.WarningLow.Config.Label", "79b77e99-f6e5-44ed-8102-07a1ec2a9a64", "System Primary Supply Voltage Warning Configuration Low", "Device Model Parameter")]
            [ApplyTo("WARNING_ON_OFF", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_PRI.WarningLow.Config.Help", "058bf00f-59df-4a6f-a92e-bc342d7c05ef", "System Primary Supply Voltage Warning Configuration Low", "Device Model Parameter")]
            public class AlarmLowConfigOffline : AlarmHoldingOnlineRecordDataObject { }
            #endregion

            }
            public static partial class U_PWR_SEC
            {

            #region Config
                #region AlarmHighConfigOnline
                /// <summary>
                /// Secondary-supply high-side switches, using A_U_PWR_SEC keys in the same layout
                /// as the primary ones, each with its own ids.
                /// </summary>
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_SEC.High.Config.Label", "2157c975-1184-4cb2-a691-10f0fee2297d", "System Secondary Supply Voltage Alarm Configuration High", "Device Model Parameter")]
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_SEC.High.Config.Help", "dc5569ab-b3d5-4aa5-9dce-f112f3f6655b", "System Secondary Supply Voltage Alarm Configuration High", "Device Model Parameter")]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_SEC.WarningHigh.Config.Label", "54f323bd-e693-49a5-90c4-46aea9abc366", "System Secondary Supply Voltage Warning Configuration High", "Device Model Parameter")]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_SEC.WarningHigh.Config.Help", "a4e25a20-1834-4213-96aa-026440aa7712", "System Secondary Supply Voltage Warning Configuration High", "Device Model Parameter")]
                public class AlarmHighConfigOnline : AlarmHoldingOnlineRecordDataObject { }
                #endregion

                #region AlarmLowConfigOnline
                /// <summary>
                /// Low-side switches for the secondary supply. As with the primary supply, only Low
                /// and WarningLow in the keys set them apart from the high side.
                /// </summary>
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_SEC.Low.Config.Label", "3f7d7884-4c20-4d0e-8105-880d60fece5f", "System Secondary Supply Voltage Alarm Configuration Low", "Device Model Parameter")]
                [ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_SEC.Low.Config.Help", "10d30eb6-3d33-4aa3-b00d-b0012f771385", "System Secondary Supply Voltage Alarm Configuration Low", "Device Model Parameter")]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_SEC.WarningLow.Config.Label", "100b252d-1ef9-44bb-af71-93679e0e427f", "System Secondary Supply Voltage Warning Configuration Low", "Device Model Parameter")]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_U_PWR_SEC.WarningLow.Config.Help", "6ded2c04-5c62-464b-aea6-f67661ac385a", "System Secondary Supply Voltage Warning Configuration Low", "Device Model Parameter")]
                public class AlarmLowConfigOnline : AlarmHoldingOnlineRecordDataObject { }
                #endregion
            #endregion

            #region ActualMinimum
                /// <summary>
                /// Same base as the primary ActualMinimum, so the two voltage statistics differ
                /// only in their Secondary keys and ids. Both show the same fallback text, Actual
                /// Minimum.
                /// </summary>
                [ProcessClassAttributes]
                [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "SystemSecondaryPowerSupplyVoltageActualMinimum.Label", "909809d7-ca19-4dab-8a73-ec030f168b91", "Actual Minimum", "Device Model Parameter")]
                [ConstantHelpAttribute("Briririx.Adm.DeviceModel", "SystemSecondaryPowerSupplyVoltageActualMinimum.Help", "52689338-bf41-4311-aba0-48c58ebb7a19", "Actual Minimum", "Device Model Parameter")]
                public class ActualMinimum : ParameterTemplates.System.U_PWR_XXX.ActualMinimum
                { }
            #endregion

            #region ActualMaximum
                /// <summary>
                /// Derives from U_PWR_XXX.ActualMaximum like the primary maximum. The ActualMaximum
                /// under Segment.H1_SIGNAL_LEVEL_MIN is a different class, a direct
                /// DoubleDataObject in dB, and the nesting keeps the two names from clashing.
                /// </summary>
                [ProcessClassAttributes]
                [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "SystemSecondaryPowerSupplyVoltageActualMaximum.Label", "9623ad39-49d5-415f-ad7c-1098887d474d", "Actual Maximum", "Device Model Parameter")]
                [ConstantHelpAttribute("Briririx.Adm.DeviceModel", "SystemSecondaryPowerSupplyVoltageActualMaximum.Help", "8a46bfb1-dd1d-4f8c-950b-e360d6af51d6", "Actual Maximum", "Device Model Parameter")]
                public class ActualMaximum : ParameterTemplates.System.U_PWR_XXX.ActualMaximum
                { }
            #endregion
            }
        #endregion
        }
    #endregion

    }
}
