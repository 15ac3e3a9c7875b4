/*
 * Declares parameter templates for a segment's DC unbalance. There are two double values in dBm,
 * the live reading and a value labelled as its actual maximum. There are also four alarm records,
 * one pair for the high side and one for the low side, each pair with a configuration form and a
 * state form. None of the classes holds logic of its own. Each inherits its storage from a data
 * object base type and gets its label, help text, unit, display format and default only through
 * attributes, which are keyed by a resource name and a GUID. The nested static partial classes
 * place every template under ParameterTemplates.Segment.H1_DC_UNBALANCE.
 */
using PrireLin.Frameworks.DataObjects ;
using PrireLin.Services.Units;

namespace Briririx.Adm.DeviceModel
{
	public static partial class ParameterTemplates {

    public static partial class Segment {

    public static partial class H1_DC_UNBALANCE {

		///<summary>
		///Segment Balance Actual Maximum
		///</summary> 
        [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "SegmentBalanceActualMaximum.Label", "fc6614a9-e664-436c-b7ed-8ad17d2df1e2", "Segment Balance Actual Maximum", "Device Model Parameter")]
        [ConstantHelpAttribute("Briririx.Adm.DeviceModel", "SegmentBalanceActualMaximum.Help", "83189b09-4f5a-4fb0-81d2-04cce557b880", "Segment Balance Actual Maximum", "Device Model Parameter")]
        [ConstantUnitAttribute(UnitEnum.dBm)]
        [ConstantFormatStringAttribute("{0:0}")]
        [ConstantDoubleDefaultAttribute(double.NegativeInfinity)]
        [NoConstraints]
        public class ActualMaximum : DoubleDataObject {
			/// <summary>
			/// ActualMaximum defaults to negative infinity, which lies below every finite dBm
			/// value, so any finite number stored later compares greater. Under the "{0:0}" format
			/// a value of -12.6 shows as -13. The constructor only forwards to the DoubleDataObject
			/// base.
			/// </summary>
			public ActualMaximum() : base() {}
		}

		///<summary>
		///Segment Unbalance Low Alarm Configuration    
		///</summary> 
        [ApplyTo("WARNING_ON_OFF", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_DC_UNBALANCE.WarningLow.Config.Help", "ac35cded-679b-4c33-8898-2cf4b739f3b0", "Segment Unbalance Low Warning Configuration", "Device Model Parameter" })]
        [ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_DC_UNBALANCE.Low.Config.Label", "d1e619b4-5cbb-41ad-a5c2-023ac2aa7645", "Segment Unbalance Low Alarm Configuration", "Device Model Parameter" })]
        [ApplyTo("WARNING_ON_OFF", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_DC_UNBALANCE.WarningLow.Config.Label", "94e3e726-3976-4460-9245-1d79c64950d9", "Segment Unbalance Low Warning Configuration", "Device Model Parameter" })]
        [ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_DC_UNBALANCE.Low.Config.Help", "0c67faf4-f442-4445-9731-fbd73cc7fa73", "Segment Unbalance Low Alarm Configuration", "Device Model Parameter" })]
        public class AlarmLowConfigOnline : Briririx.Adm.DeviceModel.DataObjects.AlarmHoldingOnlineRecordDataObject {
			// AlarmLowConfigOnline inherits the holding online record. Its four ApplyTo entries
			// attach one label-and-help pair to the WARNING_ON_OFF member and another to
			// ALARM_ON_OFF, so the warning and alarm switches each get their own text. Within a
			// pair, the label and help keys share a stem and differ only in the .Label or .Help
			// suffix.
			public AlarmLowConfigOnline() : base() {}
		}

		///<summary>
		///Segment DC Unbalance High Alarm Actual
		///</summary> 
        [ApplyTo("WARNING_STATE", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_DC_UNBALANCE.WarningHigh.Value.Label", "48e6e3dc-e243-4fc5-ac56-0a27f8580736", "Segment DC Unbalance High Warning Actual", "Device Model Parameter" })]
        [ApplyTo("ALARM_STATE", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_DC_UNBALANCE.High.Value.Help", "4f4549b9-757c-49e4-9090-4d473af14c21", "Segment DC Unbalance High Alarm Actual", "Device Model Parameter" })]
        [ApplyTo("WARNING_STATE", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_DC_UNBALANCE.WarningHigh.Value.Help", "426b8de3-8a23-4186-9246-8f2674b6559f", "Segment DC Unbalance High Warning Actual", "Device Model Parameter" })]
        [ApplyTo("ALARM_STATE", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_DC_UNBALANCE.High.Value.Label", "b9923b09-b0a6-409a-bd3c-08313b3e4922", "Segment DC Unbalance High Alarm Actual", "Device Model Parameter" })]
        public class AlarmHigh : Briririx.Adm.DeviceModel.DataObjects.AlarmOnlineRecordDataObject {
			// AlarmHigh derives from the non-holding online record. It names WARNING_STATE and
			// ALARM_STATE rather than the on/off members, giving the high warning state and the
			// high alarm state their own label and help under the A_H1_DC_UNBALANCE.High.Value and
			// WarningHigh.Value key stems.
			public AlarmHigh() : base() {}
		}

		///<summary>
		///Segment DC Unbalance
		///   
		///This value is not available on DART Boards.
		///</summary> 
        [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "D_H1_DC_UNBALANCE.Label", "3f8f774b-c6c5-4c24-a936-c8367b354be2", "Segment DC Unbalance", "Device Model Parameter")]
        [ConstantHelpAttribute("Briririx.Adm.DeviceModel", "D_H1_DC_UNBALANCE.Help", "225f06f7-665d-4f71-bcdc-3f6cfa1fbad8", "Segment DC Unbalance.\r\n\r\nThis value is not available on DART Boards.", "Device Model Parameter")]
        [ConstantUnitAttribute(UnitEnum.dBm)]
        [ConstantFormatStringAttribute("{0:0}")]
        [NoConstraints]
        public class Actual : DoubleDataObject {
			/// <summary>
			/// Actual has no default attribute, unlike ActualMaximum, so its starting value is
			/// whatever the DoubleDataObject base supplies. No min or max attribute is set either.
			/// Its help text holds two CRLF pairs, which put the DART board note after a blank
			/// line.
			/// </summary>
			public Actual() : base() {}
		}

		///<summary>
		///H1 DC Unbalance - Alarm High Configuration
		///</summary> 
        [ApplyTo("WARNING_ON_OFF", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_DC_UNBALANCE.WarningHigh.Config.Label", "36ec1e58-d5d7-4096-9b12-3160f3c79657", "Segment Unbalance High Warning Configuration", "Device Model Parameter" })]
        [ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_DC_UNBALANCE.High.Config.Label", "a86ceda8-6ebd-4b18-aad4-f276a2b84fa0", "Segment Unbalance High Alarm Configuration", "Device Model Parameter" })]
        [ApplyTo("WARNING_ON_OFF", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_DC_UNBALANCE.WarningHigh.Config.Help", "6d05aaa1-c26c-4626-a123-0538dae4d951", "Segment Unbalance High Warning Configuration", "Device Model Parameter" })]
        [ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_DC_UNBALANCE.High.Config.Help", "62d206ab-7579-4067-86ce-3951c64386ea", "Segment Unbalance High Alarm Configuration", "Device Model Parameter" })]
        public class AlarmHighConfigOnline : Briririx.Adm.DeviceModel.DataObjects.AlarmHoldingOnlineRecordDataObject {
			// AlarmHighConfigOnline matches AlarmLowConfigOnline in base type and in the members
			// it names. Only its resource keys and text differ, with High and WarningHigh in place
			// of Low and WarningLow.
			public AlarmHighConfigOnline() : base() {}
		}

		///<summary>
		///DC Unbalance Alarm Lower Limit (Minimum)
		///</summary> 
        [ApplyTo("WARNING_STATE", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_DC_UNBALANCE.WarningLow.Value.Label", "e9167ebf-fc77-4561-adaf-bb99cd1aa4e1", "Segment DC Unbalance Low Warning Actual", "Device Model Parameter" })]
        [ApplyTo("ALARM_STATE", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_DC_UNBALANCE.Low.Value.Help", "9e84bd62-0a5e-4af4-a321-09b62b4d13e7", "Segment DC Unbalance Low Alarm Actual", "Device Model Parameter" })]
        [ApplyTo("WARNING_STATE", typeof(ConstantHelpAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_DC_UNBALANCE.WarningLow.Value.Help", "075a661c-2031-445a-a06f-d0dfde60bbb0", "Segment DC Unbalance Low Warning Actual", "Device Model Parameter" })]
        [ApplyTo("ALARM_STATE", typeof(ConstantLabelAttribute), new object[] { "Briririx.Adm.DeviceModel", "A_H1_DC_UNBALANCE.Low.Value.Label", "0ed13fb3-3fe6-4a36-ac22-c1544a04c5d3", "Segment DC Unbalance Low Alarm Actual", "Device Model Parameter" })]
        public class AlarmLow : Briririx.Adm.DeviceModel.DataObjects.AlarmOnlineRecordDataObject {
			// AlarmLow is the low-side counterpart of AlarmHigh: same base type and same
			// WARNING_STATE and ALARM_STATE members, with keys under Low.Value and
			// WarningLow.Value. Like every constructor in these templates, it adds nothing beyond
			// the base call.
			public AlarmLow() : base() {}
		}

	} // H1_DC_UNBALANCE

        } // Segment

	}

}
