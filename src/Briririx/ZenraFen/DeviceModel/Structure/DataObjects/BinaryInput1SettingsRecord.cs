/*
 * Converts the BINARY_INPUT_1_SETTINGS record between its data objects and a 37-byte device image.
 * Bytes 0–15 hold the space-padded tag, byte 16 packs the OPTIONS, PORT_USAGE and BINARYOPTIONS
 * bits, and bytes 17–36 are a 20-byte payload passed to and read back from the
 * TBIOSettingsRecordBase base. The class attributes give HI_MR, LO_MR, HI_HI_OOS, LO_LO_OOS and
 * HYSTERESIS an undefined unit and make them applicable only while PORT_USAGE is true, and
 * BINARYOPTIONS is applicable only while PORT_USAGE is false. The getter and setter mirror each
 * other, so a read followed by a write keeps every bit they map.
 */
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Infrastructure.Helper;
using PrireLin.Services.ProtocolSpecific.FF;
using PrireLin.Services.Units;
using System;

namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
	using ProtocolSpecific = PrireLin.Frameworks.DataObjects.ProtocolSpecific;
	using RulesAndDependencies = PrireLin.Frameworks.DataObjects.RulesAndDependencies;
	using Filters = PrireLin.Frameworks.DataObjects.Filters;
	// Device Parameter LC_IO_CONFIG_SETTINGS.BINARY_INPUT_1_SETTINGS   ID 4205 CP T R 

	[ApplyToAttribute("HI_MR", typeof(ConstantUnitAttribute), new Object[] { UnitEnum.Undefined })]
	[ApplyToAttribute("HI_HI_OOS", typeof(RulesAndDependencies.ApplicableIfArgumentsAndParametersEqualAttribute), new Object[] { EConstraintDependencyUsage.IfOneIsTrue, "PORT_USAGE", true })]
	[ApplyToAttribute("LO_MR", typeof(ConstantUnitAttribute), new Object[] { UnitEnum.Undefined })]
	[ApplyToAttribute("HYSTERESIS", typeof(RulesAndDependencies.ApplicableIfArgumentsAndParametersEqualAttribute), new Object[] { EConstraintDependencyUsage.IfOneIsTrue, "PORT_USAGE", true })]
	[ApplyToAttribute("LO_LO_OOS", typeof(RulesAndDependencies.ApplicableIfArgumentsAndParametersEqualAttribute), new Object[] { EConstraintDependencyUsage.IfOneIsTrue, "PORT_USAGE", true })]
	[ApplyToAttribute("HI_HI_OOS", typeof(ConstantUnitAttribute), new Object[] { UnitEnum.Undefined })]
	[ApplyToAttribute("LO_LO_OOS", typeof(ConstantUnitAttribute), new Object[] { UnitEnum.Undefined })]
	[ApplyToAttribute("HYSTERESIS", typeof(ConstantUnitAttribute), new Object[] { UnitEnum.Undefined })]
	[ApplyToAttribute("HI_MR", typeof(RulesAndDependencies.ApplicableIfArgumentsAndParametersEqualAttribute), new Object[] { EConstraintDependencyUsage.IfOneIsTrue, "PORT_USAGE", true })]
	[ApplyToAttribute("LO_MR", typeof(RulesAndDependencies.ApplicableIfArgumentsAndParametersEqualAttribute), new Object[] { EConstraintDependencyUsage.IfOneIsTrue, "PORT_USAGE", true })]
	[ProcessClassAttributesAttribute()]
	public class BinaryInput1SettingsRecord : TBIOSettingsRecordBase
	{
		#region Data Elements
		/// <summary>
		/// BINARY_INPUT_1_SETTINGS.TAG
		/// </summary>
		[ConstantLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.TAG", "b9eb531f-8926-460e-897f-3f337c3b500c", "Tag", "Label Device Parameter BINARY_INPUT_1_SETTINGS.TAG")]
		[ConstantStringValidationRegexAttribute(".*", 0, 16)]
		[ProtocolSpecific.FF.DAWritableInBlockModeAttribute(EBlockMode.SIX)]
		[Persistent]
		[RulesAndDependencies.ConstraintAttribute(typeof(StringRegexValidationMatchWhenSessionModifiedConstraint), Usage = EConstraintDependencyUsage.ForSessionDataOnly)]
		public StringDataObject TAG;

		/// <summary>
		/// BINARY_INPUT_1_SETTINGS.OPTIONS
		/// </summary>
		[ConstantLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.OPTIONS", "1d239f1b-9cdd-4481-9aec-96f7e291a098", "Options", "Label Device Parameter BINARY_INPUT_1_SETTINGS.OPTIONS Bit 0, 1")]
		[ProtocolSpecific.FF.DAWritableInBlockModeAttribute(EBlockMode.SIX)]
		[NoConstraints]
		[Persistent]
		public GenericNonExtendableBitEnumerationDataObject<BinaryInputSettingsEnum> OPTIONS;

		/// <summary>
		/// BINARY_INPUT_1_SETTINGS.PORT_USAGE
		/// </summary>
		[ConstantLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.BINARY_INPUT_1_SETTINGS.PORT_USAGE", "6a1a6e5a-a7e1-4d18-8fd6-af6359296665", "FREQ_INPUT", "Label Device Parameter BINARY_INPUT_1_SETTINGS.FREQ_INPUT Bit 3")]
		[ProtocolSpecific.FF.DAWritableInBlockModeAttribute(EBlockMode.SIX)]
		[NoConstraints]
		[Persistent]
		public BooleanDataObject PORT_USAGE;

		/// <summary>
		/// BINARY_INPUT_1_SETTINGS.BINARYOPTIONS
		/// </summary>
		[ConstantLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.BINARYOPTIONS", "f43fc888-94d1-4d29-8ccb-67d2e1db4fce", "Binary Options", "Label Device Parameter BINARY_INPUT_1_SETTINGS.OPTIONS Bit 4-7")]
		[RulesAndDependencies.ApplicableIfArgumentsAndParametersEqualAttribute(EConstraintDependencyUsage.IfOneIsTrue, "PORT_USAGE", false)]
		[ProtocolSpecific.FF.DAWritableInBlockModeAttribute(EBlockMode.SIX)]
		[NoConstraints]
		[Persistent]
		public GenericNonExtendableBitEnumerationDataObject<BinaryInputSettingsBinaryEnum> BINARYOPTIONS;
		#endregion Data Elements

		#region RecordDataObjectBase Properties Overrides

		/// <summary>
		/// Gets/Sets the device byte array value based on the structure in the documentation
		/// </summary>
		public override CoDIAValue RecordDeviceValue
		{
			// Builds the image from the current field values plus the device bytes held by the
			// base record.
			get
			{
				// 16 tag bytes, plus 1 option byte, plus 20 base bytes gives 37.
				byte[] transformed = new byte[37];

				// The base value is cast to ByteArrayValue, and only its first 20 bytes are copied
				// into the tail below.
				byte[] raw = (base.RecordDeviceValue as ByteArrayValue).Value;

				// Padding to 16 characters fills a short tag with spaces so the whole tag region
				// is written; the setter trims them off again.
				string tag = this.TAG.Value.PadRight(16);
				// The filter's Reverse direction turns the string into bytes, which is the
				// opposite of the Forward call the setter uses to decode them.
				byte[] tagValue = ((ByteArrayValue)new Filters.ByteArrayToASCIIString().Reverse(new StringValue(tag))).Value;

				Array.Copy(tagValue, 0, transformed, 0, tagValue.Length);

				// OPTIONS supplies the low bits; Convert.ToByte throws OverflowException if the
				// stored value is above 255.
				byte options = Convert.ToByte((this.OPTIONS.DeviceValue as U32Value).Value);
				// Bit 3 (0x08) carries PORT_USAGE.
				options |= this.PORT_USAGE.Value ? (byte)0x08 : (byte)0x00;
				// BINARYOPTIONS fills the upper nibble; for example, OPTIONS 0x01, PORT_USAGE true
				// and BINARYOPTIONS 0x20 combine to 0x29 before the reversal.
				options |= Convert.ToByte((this.BINARYOPTIONS.DeviceValue as U32Value).Value);
				// The combined byte goes through BitShifter.ReverseBits before it is stored, and
				// the setter applies the same call before masking, so both directions use the same
				// bit numbering.
				transformed[16] = BitShifter.ReverseBits(options);
				// The base payload takes bytes 17–36.
				Array.Copy(raw, 0, transformed, 17, 20);

				return new ByteArrayValue(transformed);
			}
			// Splits an incoming image into the fields and hands the 20-byte tail to the base
			// record.
			set
			{
				ByteArrayValue byteValue = value as BrinoLin.BasicDataTypes.ByteArrayValue;
				// Longer input is accepted, and anything after byte 36 is ignored.
				DbC.Require(this, byteValue.Length >= 37, message: "Expected 37 bytes, but received "+byteValue.Length);

				// TrimEnd with an empty char array trims whitespace, which removes the spaces
				// PadRight added in the getter.
				this.TAG.DeviceValue = new StringValue(((StringValue)new Filters.ByteArrayToASCIIString().Forward(new ByteArrayValue(byteValue.GetRangeL(0, 16)))).Value.TrimEnd(new char[] { }));
				// Only bits 0 and 1 go to OPTIONS, and bit 2 is not read into any field here.
				this.OPTIONS.DeviceValue = new U32Value((uint)(BitShifter.ReverseBits(byteValue.Value[16]) & 0x03));
				// Bit 3 is read back as the PORT_USAGE flag, matching the 0x08 set in the getter.
				this.PORT_USAGE.DeviceValue = new BooleanValue((BitShifter.ReverseBits(byteValue.Value[16]) & 0x08) != 0);
				// The upper nibble keeps its position, so 0x20 is read back as 0x20 rather than
				// shifted down.
				this.BINARYOPTIONS.DeviceValue = new U32Value((uint)(BitShifter.ReverseBits(byteValue.Value[16]) & 0xF0));
				// The start of 17 and length of 20 match the Array.Copy in the getter.
				base.RecordDeviceValue = new ByteArrayValue(byteValue.GetRangeL(17, 20));
			}
		}
		#endregion RecordDataObjectBase Properties Overrides
	}
}
