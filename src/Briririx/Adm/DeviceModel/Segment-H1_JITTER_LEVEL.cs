/*
 * Declares parameter templates for a segment's jitter level, measured in the ui unit and shown
 * with one decimal place. Three values are read: the live reading, its minimum and its maximum.
 * Beside them sit three settings: a warning limit, an alarm limit and a hysteresis, whose defaults
 * of 2.4, 3.2 and 0.5 put the warning limit below the alarm limit. Three alarm records cover the
 * high side only: an online and an offline configuration form, and a state form. Each class is a
 * bare subclass whose meaning comes entirely from its attributes, nested under
 * ParameterTemplates.Segment.H1_JITTER_LEVEL.
 */
using PrireLin.Frameworks.DataObjects ;
using PrireLin.Services.Units;

namespace Briririx.Adm.DeviceModel
{
	// the template decorated class is defined as partial for each need to extend it.
	// the partial class are re-grouped when compiled
	public static partial class ParameterTemplates {

        // Segment namespace
        public static partial class Segment {

    // Segment/H1_JITTER_LEVEL namespace
	public static partial class H1_JITTER_LEVEL {

		///<summary>
		///Segment Jitter Actual Minimum
		///</summary> 
        [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "SegmentJitterActualMinimum.Label", "98a90c81-f003-4899-9271-b68cf333f423", "Segment Jitter Actual Minimum", "Device Model Parameter")]
        [ConstantHelpAttribute("Briririx.Adm.DeviceModel", "SegmentJitterActualMinimum.Help", "71cb1c13-58c9-42e1-8824-fb84f96121dd", "Segment Jitter Actual Minimum", "Device Model Parameter")]
        [ConstantUnitAttribute(UnitEnum.ui)]
        [ConstantFormatStringAttribute("{0:0.0}")]
        [ConstantDoubleDefaultAttribute(double.PositiveInfinity)]
        [NoConstraints]
        public class ActualMinimum : DoubleDataObject {
			/// <summary>
			/// ActualMinimum starts at positive infinity, above every finite reading, which mirrors
			/// ActualMaximum's negative infinity. Under "{0:0.0}" a value of 1.83 ui displays as
			/// 1.8.
			/// </summary>
			public ActualMinimum() : base() {}
		}

		///<summary>
		///Segment Jitter Actual Maximum
		///</summary> 
        [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "SegmentJitterActualMaximum.Label", "3c1c6568-1a6b-45d4-9e03-b92467d12522", "Segment Jitter Actual Maximum", "Device Model Parameter")]
        [ConstantHelpAttribute("Briririx.Adm.DeviceModel", "SegmentJitterActualMaximum.Help", "fbcae76f-2004-4969-9b4a-e7a0e479f434", "Segment Jitter Actual Maximum", "Device Model Parameter")]
        [ConstantUnitAttribute(UnitEnum.ui)]
        [ConstantFormatStringAttribute("{0:0.0}")]
        [ConstantDoubleDefaultAttribute(double.NegativeInfinity)]
        [NoConstraints]
        public class ActualMaximum : DoubleDataObject {
			/// <summary>
			/// ActualMaximum shares its unit and format with ActualMinimum but defaults to negative
			/// infinity. Before any value is stored, the minimum therefore reads above the maximum.
			/// </summary>
			public ActualMaximum() : base() {}
		}

		///<summary>
		///Jitter Level Warning High Config
		///</summary> 
        [ApplyTo("WARNING_ON_OFF", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_JITTER_LEVEL.WarningHigh.Config.Label", "6ac41ed0-811f-4a8a-b66f-cd05ce1b72e6", "Segment Jitter Level Warning High Configuration", "Device Model Parameter" })]
        [ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_JITTER_LEVEL.High.Config.Label", "4b3bf622-f333-4c60-b78b-617f2f7d7e92", "Segment Jitter Level Alarm High Configuration", "Device Model Parameter" })]
        [ApplyTo("WARNING_ON_OFF", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_JITTER_LEVEL.WarningHigh.Config.Help", "36a40031-ad7e-4921-88f1-38fb54d25545", "Segment Jitter Level Warning High Configuration", "Device Model Parameter" })]
        [ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_JITTER_LEVEL.High.Config.Help", "c24dfbb8-bfa1-4d09-bb24-50f3f622dc73", "Segment Jitter Level Alarm High Configuration", "Device Model Parameter" })]
        public class AlarmHighConfigOnline : Briririx.Adm.DeviceModel.DataObjects.AlarmHoldingOnlineRecordDataObject {
			// AlarmHighConfigOnline attaches label and help text to the WARNING_ON_OFF and
			// ALARM_ON_OFF members of the holding online record. Its keys fall under
			// A_H1_JITTER_LEVEL.WarningHigh.Config and A_H1_JITTER_LEVEL.High.Config.
			public AlarmHighConfigOnline() : base() {}
		}

		///<summary>
		///H1 Jitter Level - Value
		///</summary> 
        [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "D_H1_JITTER_LEVEL.Label", "177bf2ea-0475-4c68-b0cf-28898ce711dd", "Segment Jitter Level", "Device Model Parameter")]
        [ConstantHelpAttribute("Briririx.Adm.DeviceModel", "D_H1_JITTER_LEVEL.Help", "304276e7-a592-4e01-ad11-57abfd074204", "Segment Jitter Level", "Device Model Parameter")]
        [ConstantUnitAttribute(UnitEnum.ui)]
        [ConstantFormatStringAttribute("{0:0.0}")]
        [NoConstraints]
        public class Actual : DoubleDataObject {
			/// <summary>
			/// Actual has no default attribute, so unlike the minimum and maximum it starts from
			/// whatever the DoubleDataObject base supplies. It shares their ui unit and one-decimal
			/// format.
			/// </summary>
			public Actual() : base() {}
		}

		///<summary>
		///H1 Jitter Level Dual Alarm Config
		///</summary> 
        [ApplyTo("WARNING_ON_OFF", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_JITTER_LEVEL.WarningHigh.Config.Label", "4a987d92-1b2a-420c-b703-77eefabf92e2", "Segment Jitter Level Warning High Configuration", "Device Model Parameter" })]
        [ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_JITTER_LEVEL.High.Config.Label", "ed02c195-fc74-4b82-8f51-d1d054ba8895", "Segment Jitter Level Alarm High Configuration", "Device Model Parameter" })]
        [ApplyTo("WARNING_ON_OFF", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_JITTER_LEVEL.WarningHigh.Config.Help", "97037770-5d35-4e4e-a231-7eebd2eb1d8b", "Segment Jitter Level Warning High Configuration", "Device Model Parameter" })]
        [ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_JITTER_LEVEL.High.Config.Help", "24dd0219-d710-44dc-a42e-b092aad566e0", "Segment Jitter Level Alarm High Configuration", "Device Model Parameter" })]
        public class AlarmHighConfigOffline : Briririx.Adm.DeviceModel.DataObjects.AlarmHoldingOfflineRecordDataObject {
			// AlarmHighConfigOffline uses the same resource keys and display text as
			// AlarmHighConfigOnline but different GUIDs, and it derives from the holding offline
			// record instead. The two are therefore separate templates that read alike on screen.
			public AlarmHighConfigOffline() : base() {}
		}

		///<summary>
		///H1 Jitter Warning High (ui)
		///</summary> 
        [ApplyTo("WARNING_STATE", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_JITTER_LEVEL.WarningHigh.Value.Label", "60147960-ec3b-458c-9c5f-ad3c3fc72c52", "Segment Jitter Warning High Actual", "Device Model Parameter" })]
        [ApplyTo("WARNING_STATE", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_JITTER_LEVEL.WarningHigh.Value.Help", "ab079f74-9f12-4ef4-ad3d-f4d0cafcd9e7", "Segment Jitter Warning High Actual", "Device Model Parameter" })]
        [ApplyTo("ALARM_STATE", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_JITTER_LEVEL.High.Value.Help", "e609af1b-6a4f-4839-8257-eccd7d0b9814", "Segment Jitter Alarm High Actual", "Device Model Parameter" })]
        [ApplyTo("ALARM_STATE", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_JITTER_LEVEL.High.Value.Label", "885725a5-f023-49d0-b579-dbe7dfab5edf", "Segment Jitter Alarm High Actual", "Device Model Parameter" })]
        public class AlarmHigh : Briririx.Adm.DeviceModel.DataObjects.AlarmOnlineRecordDataObject {
			// AlarmHigh targets the WARNING_STATE and ALARM_STATE members of the online record,
			// labelling the warning and alarm states for high jitter. Each state gets a label and
			// help pair.
			public AlarmHigh() : base() {}
		}

		///<summary>
		///Jitter Level Warning Limit (Maximum)
		///</summary> 
        [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "C_H1_JITTER_LEVEL_MAX.Label", "4bb2a618-1782-41e5-ac89-a7b4e92349bc", "Warning Limit (Maximum)", "Device Model Parameter")]
        [ConstantHelpAttribute("Briririx.Adm.DeviceModel", "C_H1_JITTER_LEVEL_MAX.Help", "6936a575-725a-4360-9abc-0134955da028", "Segment Jitter Warning Limit (Maximum)", "Device Model Parameter")]
        [ConstantUnitAttribute(UnitEnum.ui)]
        [ConstantFormatStringAttribute("{0:0.0}")]
        [ConstantDoubleDefaultAttribute(2.4)]
        [DAWritable]
        [ConstantDoubleMaxAttribute(7.0)]
        [ConstantDoubleAbsMinAttribute(0)]
        [ConstantDoubleAbsMaxAttribute(7.0)]
        public class WarningHighLimit : DoubleDataObject {
			/// <summary>
			/// Of the two limits, only WarningHighLimit is marked DAWritable. Its ConstantDoubleMax
			/// of 7.0 equals its AbsMax, and its AbsMin is 0. The default of 2.4 ui lies inside
			/// that 0 to 7.0 span and 0.8 below the alarm limit's default of 3.2.
			/// </summary>
			public WarningHighLimit() : base() {}
		}

		///<summary>
		///H1 Jitter Level Alarm Limit (Maximum)
		///</summary> 
        [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "C_H1_JITTER_LEVEL_MAX_A.Label", "7c655c3e-3e5e-4c40-9d71-8f1443c96345", "Alarm Limit (Maximum)", "Device Model Parameter")]
        [ConstantHelpAttribute("Briririx.Adm.DeviceModel", "C_H1_JITTER_LEVEL_MAX_A.Help", "0c295a40-7bfb-448f-bfdc-a162912edf51", "Segment Jitter Alarm Limit (Maximum)", "Device Model Parameter")]
        [ConstantUnitAttribute(UnitEnum.ui)]
        [ConstantFormatStringAttribute("{0:0.0}")]
        [ConstantDoubleDefaultAttribute(3.2)]
        [NoConstraints]
        [ConstantDoubleAbsMaxAttribute(7.0)]
        [ConstantDoubleAbsMinAttribute(0)]
        public class AlarmHighLimit : DoubleDataObject {
			/// <summary>
			/// AlarmHighLimit defaults to 3.2 ui. It carries NoConstraints and no DAWritable mark,
			/// yet keeps the same absolute bounds of 0 to 7.0 as the warning limit, without a
			/// ConstantDoubleMax of its own.
			/// </summary>
			public AlarmHighLimit() : base() {}
		}

		///<summary>
		///H1 Jitter Level Alarm Hysteresis
		///</summary> 
        [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "C_H1_JITTER_LEVEL_HYS.Label", "9d787150-25ad-4418-ab6e-0b56684831a1", "Hysteresis", "Device Model Parameter")]
        [ConstantHelpAttribute("Briririx.Adm.DeviceModel", "C_H1_JITTER_LEVEL_HYS.Help", "c20694c5-7ec3-4df0-8842-505c0f628473", "Segment Jitter Level Hysteresis", "Device Model Parameter")]
        [ConstantUnitAttribute(UnitEnum.ui)]
        [ConstantFormatStringAttribute("{0:0.0}")]
        [ConstantDoubleDefaultAttribute(0.5)]
        [DAWritable]
        [ConstantDoubleMinAttribute(0.2)]
        [ConstantDoubleAbsMinAttribute(0.2)]
        [ConstantDoubleAbsMaxAttribute(2.0)]
        public class Hysteresis : DoubleDataObject {
			/// <summary>
			/// Hysteresis is DAWritable with a default of 0.5 ui. Its Min and AbsMin are both 0.2
			/// and its AbsMax is 2.0, so the default sits inside the allowed span. The label is the
			/// bare word Hysteresis, while the help text names the jitter level.
			/// </summary>
			public Hysteresis() : base() {}
		}

	} // H1_JITTER_LEVEL

        } // Segment

	}

}
