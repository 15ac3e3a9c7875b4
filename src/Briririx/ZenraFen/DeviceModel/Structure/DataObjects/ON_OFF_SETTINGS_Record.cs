/*
 * Converts the ON_OFF_SETTINGS record to and from 10 bytes. Byte 0 is INPUT, bytes 1 to 4 are
 * ON_LEVEL, bytes 5 to 8 are OFF_LEVEL, and byte 9 is OPTIONS. The two levels are floats converted
 * by one shared ConvertFloatValueBE instance. OPTIONS passes through BitShifter.ReverseBits in
 * both directions, as the other option records do. For example, received bytes [02, a b c d, e f g
 * h, 80] give INPUT 2, ON_LEVEL decoded from a to d, OFF_LEVEL from e to h, and OPTIONS from
 * ReverseBits(0x80).
 */
using System;
using Briririx.DataTypes.ZenraFen;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.DatatypeConversion;
using PrireLin.Infrastructure.Helper;
using PrireLin.Services.ProtocolSpecific.FF;

namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
	public class ON_OFF_SETTINGS_Record : SimpleRecordDataObjectBase
	{
		/// <summary>
		/// The getter and setter share this one converter, so the float byte layout is the same in
		/// both directions.
		/// </summary>
		private readonly ConvertFloatValueBE converter = new ConvertFloatValueBE();
	    
            [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.ON_OFF_SETTINGS_Record.INPUT", "df528abf-2a4b-4a20-8dc6-4c3ea768ccac", "Input", "ON_OFF_SETTINGS_Record")]
            [ConstantDeviceFilter(typeof(U8ToI32))]
            [DAWritableInBlockMode(EBlockMode.Service)]
            [NoConstraints]
            [Persistent]
            public GenericNonExtendableEnumerationDataObject<OnOffSettingsInputEnum> INPUT;

            [ConstantFormatString("{0:0.00}")]
            [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.ON_OFF_SETTINGS_Record.ON_LEVEL", "b3d594b3-2422-442f-b19b-33bf6f54aa71", "On Level", "ON_OFF_SETTINGS_Record")]
            [ConstantDeviceFilter(typeof(FloatToDouble))]
            [DAWritableInBlockMode(EBlockMode.Service)]
            [NoConstraints]
            [Persistent]
            public DoubleDataObject ON_LEVEL;

            [ConstantFormatString("{0:0.00}")]
            [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.ON_OFF_SETTINGS_Record.OFF_LEVEL", "44fe7e47-1a65-47a2-98f5-5f3d9b7c823d", "Off Level", "ON_OFF_SETTINGS_Record")]
            [ConstantDeviceFilter(typeof(FloatToDouble))]
            [DAWritableInBlockMode(EBlockMode.Service)]
            [NoConstraints]
            [Persistent]
            public DoubleDataObject OFF_LEVEL;

            [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.OPTIONS", "c955fba2-3c21-49ce-a431-5c610980e761", "Options", "ON_OFF_SETTINGS_Record")]
            [DAWritableInBlockMode(EBlockMode.Service)]
            [NoConstraints]
            [Persistent]
            public GenericNonExtendableBitEnumerationDataObject<OnOffSettingsOptionsBitEnum> OPTIONS;

		public override CoDIAValue RecordDeviceValue
		{
			get
			{
                            byte[] values = new byte[10];

			    // The cast expects INPUT's device value to be a U8Value, which is the type the
			    // setter stores.
			    values[0] = (INPUT.DeviceValue as U8Value).Value;

			    byte[] onLevelAsByteArray = this.converter.ToByteArray(ON_LEVEL.DeviceValue as FloatValue);
			    byte[] offLevelAsByteArray = this.converter.ToByteArray(OFF_LEVEL.DeviceValue as FloatValue);

			    // Exactly 4 bytes are copied per level. This assumes the converter returns at
			    // least 4 bytes for a FloatValue, because otherwise Array.Copy throws.
			    Array.Copy(onLevelAsByteArray, 0, values, 1, 4);
			    Array.Copy(offLevelAsByteArray, 0, values, 5, 4);

			    // Convert.ToByte throws if an option bit above the lowest eight is set, so only
			    // one byte of options fits the record.
			    values[9] = BitShifter.ReverseBits(Convert.ToByte((OPTIONS.DeviceValue as U32Value).Value));

			    return new ByteArrayValue(values, false);
			}
			set
			{
                            BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, value is ByteArrayValue, "Expected ByteArrayValue but was " + value.GetType());
                            var byteArray = (value as ByteArrayValue).Value;
                            // Bytes after the tenth are ignored.
                            BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, byteArray.Length >= 10, "Expected at least 10 bytes, but was " + byteArray.Length);

                            // bytesRead is written by both calls but never read, because the
                            // offsets and lengths are fixed.
                            int bytesRead;
                            // Offsets 1 and 5 with length 4 match the positions the getter writes.
                            ON_LEVEL.DeviceValue = this.converter.FromByteArray(byteArray, 1, 4, out bytesRead);
                            OFF_LEVEL.DeviceValue = this.converter.FromByteArray(byteArray, 5, 4, out bytesRead);

                            INPUT.DeviceValue = new U8Value(byteArray[0]);
                            // The options byte is reversed back and widened to U32Value to match
                            // the cast in the getter.
                            OPTIONS.DeviceValue = new U32Value(BitShifter.ReverseBits(byteArray[9]));
			}
		}
	}
}
