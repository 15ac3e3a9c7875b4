/*
 * Converts the BINARY_INPUT_3_SETTINGS record between its data objects and a 17-byte device image:
 * bytes 0–15 are the space-padded tag and byte 16 packs the OPTIONS and BINARYOPTIONS bits. Unlike
 * the other binary input records, there is no PORT_USAGE flag and no base payload, so every byte
 * comes from this class's own fields.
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
using System;

namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
	using ProtocolSpecific = PrireLin.Frameworks.DataObjects.ProtocolSpecific;
	using RulesAndDependencies = PrireLin.Frameworks.DataObjects.RulesAndDependencies;
	using Filters = PrireLin.Frameworks.DataObjects.Filters;
	// Device Parameter LC_IO_CONFIG_SETTINGS.BINARY_INPUT_3_SETTINGS   ID 4207 CP T R 

	public class BinaryInput3SettingsRecord : PrireLin.Frameworks.DataObjects.Framework.SimpleRecordDataObjectBase
	{
		#region Data Elements
		/// <summary>
		/// BINARY_INPUT_3_SETTINGS.TAG
		/// </summary>
		[ConstantLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.TAG", "4ce5bc95-3796-4ce0-a0ff-b1302d3525ef", "Tag", "Label Device Parameter BINARY_INPUT_3_SETTINGS.TAG")]
		[ConstantStringValidationRegexAttribute(".*", 0, 16)]
		[ProtocolSpecific.FF.DAWritableInBlockModeAttribute(EBlockMode.SIX)]
		[Persistent]
		[RulesAndDependencies.ConstraintAttribute(typeof(StringRegexValidationMatchWhenSessionModifiedConstraint), Usage = EConstraintDependencyUsage.ForSessionDataOnly)]
		public StringDataObject TAG;

		/// <summary>
		/// BINARY_INPUT_3_SETTINGS.OPTIONS
		/// </summary>
		[ConstantLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.OPTIONS", "e5c20935-4a0c-4b75-b615-a8255f8eb20a", "Options", "Label Device Parameter BINARY_INPUT_3_SETTINGS.OPTIONS")]
		[ProtocolSpecific.FF.DAWritableInBlockModeAttribute(EBlockMode.SIX)]
		[NoConstraints]
		[Persistent]
		public GenericNonExtendableBitEnumerationDataObject<BinaryInputSettingsEnum> OPTIONS;

		/// <summary>
		/// BINARY_INPUT_3_SETTINGS.BINARYOPTIONS
		/// </summary>
		[ConstantLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.BINARYOPTIONS", "f44566a0-da80-4992-ad2b-562b6d6d68cc", "Binary Options", "Label Device Parameter BINARY_INPUT_3_SETTINGS.OPTIONS Bit 4-7")]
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
			// Builds the image only from TAG, OPTIONS and BINARYOPTIONS.
			get
			{
				// 16 tag bytes plus 1 option byte.
				byte[] transformed = new byte[17];

				// Short tags are padded with spaces, and the setter's TrimEnd removes them again.
				string tag = this.TAG.Value.PadRight(16);
				// The filter's Reverse direction encodes the string into bytes; the setter decodes
				// with Forward.
				byte[] tagValue = ((ByteArrayValue)new Filters.ByteArrayToASCIIString().Reverse(new BrinoLin.BasicDataTypes.StringValue(tag))).Value;

				Array.Copy(tagValue, 0, transformed, 0, tagValue.Length);

				// OPTIONS fills the low nibble and BINARYOPTIONS the high nibble, so 0x03 and 0x40
				// combine to 0x43; Convert.ToByte throws OverflowException for values above 255.
				byte options = (byte)(Convert.ToByte((this.OPTIONS.DeviceValue as U32Value).Value) | Convert.ToByte((this.BINARYOPTIONS.DeviceValue as U32Value).Value));
				// The byte is bit-reversed here, and the setter reverses it again before masking.
				transformed[16] = BitShifter.ReverseBits(options);

				// The result is a fresh array, so callers never share storage with this record.
				return new ByteArrayValue(transformed);
			}
			// Splits the image back into the tag and the two option fields.
			set
			{
				ByteArrayValue byteValue = value as BrinoLin.BasicDataTypes.ByteArrayValue;
				// Input longer than 17 bytes passes, and the extra bytes are ignored.
				DbC.Require(this, byteValue.Length >= 17, message: "Require 17 bytes, but received "+byteValue.Length);

				// TrimEnd with an empty char array strips trailing whitespace, which undoes the
				// PadRight in the getter.
				this.TAG.DeviceValue = new StringValue(((StringValue)new Filters.ByteArrayToASCIIString().Forward(new ByteArrayValue(byteValue.GetRangeL(0, 16)))).Value.TrimEnd(new char[] { }));
				// All four low bits (0x0F) go to OPTIONS here, whereas the input 1 record keeps
				// only two.
				this.OPTIONS.DeviceValue = new U32Value((uint)(BitShifter.ReverseBits(byteValue.Value[16]) & 0x0F));
				// The high nibble keeps its position, which mirrors the plain OR in the getter.
				this.BINARYOPTIONS.DeviceValue = new U32Value((uint)(BitShifter.ReverseBits(byteValue.Value[16]) & 0xF0));
			}
		}
		#endregion RecordDataObjectBase Properties Overrides
	}
}
