/*
 * Declares parameter templates for a segment's noise level in millivolts, shown as whole numbers.
 * There is one offline alarm configuration record for the high side, plus three settings: a
 * warning limit, an alarm limit and a hysteresis. Their defaults of 50, 100 and 25 mV put the
 * warning limit below the alarm limit. The classes are attribute-only subclasses nested under
 * ParameterTemplates.Segment.H1_NOISE_LEVEL.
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

    // Segment/H1_NOISE_LEVEL namespace
	public static partial class H1_NOISE_LEVEL {

		///<summary>
		///H1 Noise Level - Alarm High Configuration
		///</summary> 
        [ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_NOISE_LEVEL.High.Config.Label", "3ed86f24-c2f2-45b4-92c6-c9aa7bc94341", "Segment Noise Level Alarm High Configuration", "Device Model Parameter" })]
        [ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_NOISE_LEVEL.High.Config.Help", "a9e4ea47-ee28-438b-a8a4-8081f3b8cb5b", "Segment Noise Level Alarm High Configuration", "Device Model Parameter" })]
        [ApplyTo("WARNING_ON_OFF", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_NOISE_LEVEL.WarningHigh.Config.Help", "3804d9c8-1059-45dd-8aac-62507ddb4cb6", "Segment Noise Level Warning High Configuration", "Device Model Parameter" })]
        [ApplyTo("WARNING_ON_OFF", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_NOISE_LEVEL.WarningHigh.Config.Label", "7a3ec69c-dec6-403d-bd3a-1efe05a153d4", "Segment Noise Level Warning High Configuration", "Device Model Parameter" })]
        public class AlarmHighConfigOffline : Briririx.Adm.DeviceModel.DataObjects.AlarmHoldingOfflineRecordDataObject {
			// AlarmHighConfigOffline labels the WARNING_ON_OFF and ALARM_ON_OFF members of the
			// holding offline record. Its keys fall under A_H1_NOISE_LEVEL.WarningHigh.Config and
			// A_H1_NOISE_LEVEL.High.Config.
			public AlarmHighConfigOffline() : base() {}
		}

		///<summary>
		///Noise Level Alarm High Limit (Maximum)
		///</summary> 
        [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "C_H1_NOISE_LEVEL_MAX.Label", "507e687b-0e65-4231-a979-cdd8a0c38f85", "Alarm Limit (Maximum)", "Device Model Parameter")]
        [ConstantHelpAttribute("Briririx.Adm.DeviceModel", "C_H1_NOISE_LEVEL_MAX.Help", "3d68218b-8225-4f58-9c9a-ec5afa38a567", "Segment Noise Level Alarm Limit (Maximum)", "Device Model Parameter")]
        [ConstantUnitAttribute(UnitEnum.Millivolt)]
        [ConstantFormatStringAttribute("{0:0}")]
        [ConstantDoubleDefaultAttribute(50)]
        [DAWritable]
        [ConstantDoubleMaxAttribute(1000)]
        [ConstantDoubleAbsMinAttribute(0.0)]
        [ConstantDoubleAbsMaxAttribute(1000d)]
        public class WarningHighLimit : DoubleDataObject {
			/// <summary>
			/// WarningHighLimit is DAWritable with a default of 50 mV. Its Max and AbsMax are both
			/// 1000 and its AbsMin is 0.0. Under "{0:0}" a value of 49.6 displays as 50.
			/// </summary>
			public WarningHighLimit() : base() {}
		}

		///<summary>
		///H1 Noise Level - Alarm High Limit (Maximum)
		///</summary> 
        [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "C_H1_NOISE_LEVEL_MAX_A.Label", "68c4c7c5-6fbf-4fda-99ea-94fd3412c2a8", "Alarm Limit (Maximum)", "Device Model Parameter")]
        [ConstantHelpAttribute("Briririx.Adm.DeviceModel", "C_H1_NOISE_LEVEL_MAX_A.Help", "fe4720c0-6e4b-4dbf-af69-7d7fdb9f214e", "Segment Noise Level Alarm Limit (Maximum)", "Device Model Parameter")]
        [ConstantUnitAttribute(UnitEnum.Millivolt)]
        [ConstantFormatStringAttribute("{0:0}")]
        [ConstantDoubleDefaultAttribute(100d)]
        [NoConstraints]
        [ConstantDoubleAbsMaxAttribute(1000d)]
        [ConstantDoubleAbsMinAttribute(0)]
        public class AlarmHighLimit : DoubleDataObject {
			/// <summary>
			/// AlarmHighLimit defaults to 100 mV, 50 above the warning default. It is not
			/// DAWritable and carries NoConstraints, but it shares the warning limit's absolute
			/// bounds of 0 to 1000.
			/// </summary>
			public AlarmHighLimit() : base() {}
		}

		///<summary>
		///H1 Noise Level Alarm Hysteresis
		///</summary> 
        [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "C_H1_NOISE_LEVEL_HYS.Label", "7fe7272f-8405-4dfb-895f-a8982f241593", "Hysteresis", "Device Model Parameter")]
        [ConstantHelpAttribute("Briririx.Adm.DeviceModel", "C_H1_NOISE_LEVEL_HYS.Help", "ebe04301-a9f3-46c1-8f06-ec7ef8676f4d", "Segment Noise Level Hysteresis", "Device Model Parameter")]
        [ConstantUnitAttribute(UnitEnum.Millivolt)]
        [ConstantFormatStringAttribute("{0:0}")]
        [ConstantDoubleDefaultAttribute(25d)]
        [DAWritable]
        [ConstantDoubleMinAttribute(10)]
        [ConstantDoubleAbsMinAttribute(10d)]
        [ConstantDoubleAbsMaxAttribute(100d)]
        public class Hysteresis : DoubleDataObject {
			/// <summary>
			/// Hysteresis is DAWritable with a default of 25 mV. Its Min and AbsMin are both 10 and
			/// its AbsMax is 100, so the default lies inside that span.
			/// </summary>
			public Hysteresis() : base() {}
		}

	} // H1_NOISE_LEVEL

        } // Segment

	}

}
