/*
 * Maps the settings of a temperature input port, which can also act as a binary input, to a
 * 39-byte device record and back. The tag fills bytes 0 to 15 and a combined option byte sits at
 * 16. The UNIT word occupies bytes 17 and 18, and the 20 bytes of the TBIOSettingsRecordBase
 * record fill 19 to 38. The class attributes make the inherited limits, HYSTERESIS and UNIT
 * applicable when PORT_USAGE is false, while BINARYOPTIONS is applicable when it is true. The
 * limits and HYSTERESIS also take their unit from UNIT through TempUnitForwarder. Getter and
 * setter mirror each other, so offsets and bit masks have to change together.
 */
using System;
using System.Linq;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Infrastructure.Helper;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Services.ProtocolSpecific.FF;
using Briririx.ZenraFen.DeviceModel.Structure.Container;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Filters;

namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
    [ApplyTo(nameof(HYSTERESIS), typeof(ApplicableIfArgumentsAndParametersEqualAttribute), EConstraintDependencyUsage.Using, "PORT_USAGE", false)]
    [ApplyTo(nameof(HI_MR), typeof(ApplicableIfArgumentsAndParametersEqualAttribute), EConstraintDependencyUsage.Using, "PORT_USAGE", false)]
    [ApplyTo(nameof(LO_MR), typeof(ApplicableIfArgumentsAndParametersEqualAttribute), EConstraintDependencyUsage.Using, "PORT_USAGE", false)]
    [ApplyTo(nameof(HI_HI_OOS), typeof(ApplicableIfArgumentsAndParametersEqualAttribute), EConstraintDependencyUsage.Using, "PORT_USAGE", false )]
    [ApplyTo(nameof(LO_LO_OOS), typeof(ApplicableIfArgumentsAndParametersEqualAttribute), EConstraintDependencyUsage.Using , "PORT_USAGE", false )]
    [ApplyTo(nameof(UNIT), typeof(ApplicableIfArgumentsAndParametersEqualAttribute), EConstraintDependencyUsage.Using , "PORT_USAGE", false )]
    [ApplyTo(nameof(LO_MR), typeof(DependencyAttribute), typeof(TempUnitForwarder), EConstraintDependencyUsage.Using , "UNIT")]
    [ApplyTo(nameof(HI_MR), typeof(DependencyAttribute), typeof(TempUnitForwarder), EConstraintDependencyUsage.Using , "UNIT")]
    [ApplyTo(nameof(HI_HI_OOS), typeof(DependencyAttribute), typeof(TempUnitForwarder), EConstraintDependencyUsage.Using , "UNIT")]
    [ApplyTo(nameof(LO_LO_OOS), typeof(DependencyAttribute), typeof(TempUnitForwarder), EConstraintDependencyUsage.Using , "UNIT")]
    [ApplyTo(nameof(HYSTERESIS), typeof(DependencyAttribute), typeof(TempUnitForwarder), EConstraintDependencyUsage.Using , "UNIT")]
    [ApplyTo(nameof(LO_MR), typeof(DynamicAttributeAttribute), "Unit")]
    [ApplyTo(nameof(HI_MR), typeof(DynamicAttributeAttribute), "Unit")]
    [ApplyTo(nameof(LO_LO_OOS), typeof(DynamicAttributeAttribute), "Unit")]
    [ApplyTo(nameof(HI_HI_OOS), typeof(DynamicAttributeAttribute), "Unit") ]
    [ApplyTo(nameof(HYSTERESIS), typeof(DynamicAttributeAttribute) , "Unit" )]
    [ApplyTo(nameof( HYSTERESIS ), typeof ( ConstantDoubleDefaultAttribute ) , 5.0 )]
    [ProcessClassAttributes]
    public class TempInputSettingsRecord : TBIOSettingsRecordBase
    {
        /// <summary>
        /// Tag 
        /// </summary>
        [DAWritableInBlockMode(EBlockMode.OOS)]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.TAG", "7e2014f6-cc60-447f-a66c-141afc55445b", "Tag", "Label Device Parameter TEMP_INPUT_1/2_SETTINGS.TAG")]
        [ConstantStringValidationRegex(@".*", minLength: 0, maxLength: 16)]

        [Constraint(typeof ( StringRegexValidationMatchWhenSessionModifiedConstraint) , Usage = EConstraintDependencyUsage.Using)]
        [Persistent]
        public StringDataObject TAG;

        /// <summary>
        /// Choose function for input physical port 1 or 2: binary input if checked
        /// </summary>
        [DAWritableInBlockMode(EBlockMode.OOS)]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.TEMP_INPUT_SETTINGS.PORT_USAGE", "f43a7d47-e9e4-4a8d-8e66-19000407bb53", "BINARY_INPUT", "Label Device Parameter TEMP_INPUT_1/2_SETTINGS.BINARY_INPUT Bit 1")]
        [NoConstraints]
        [Persistent]
        public BooleanDataObject PORT_USAGE;

        /// <summary>
        /// Binary input options
        /// </summary>
        [DAWritableInBlockMode(EBlockMode.OOS)]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.BINARYOPTIONS", "7bfb1747-dcc1-41e6-932f-dcdcea5a140f", "Binary Options", "Label Device Parameter TEMP_INPUT_1/2_SETTINGS.OPTIONS Bit 4-7")]
        [ApplicableIfArgumentsAndParametersEqual(EConstraintDependencyUsage.Using, "PORT_USAGE", true) ]
        [NoConstraints]
        [Persistent]
        public GenericNonExtendableBitEnumerationDataObject<TemperatureInputSettingsBinaryEnum> BINARYOPTIONS ;

        /// <summary>
        /// temperature unit for the temperature values
        /// </summary>
        [DAWritableInBlockMode(EBlockMode.OOS)]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.TEMP_INPUT_SETTINGS.UNIT", "8d790771-cf05-4d7a-b150-3dca0dee9530", "Temperature Unit", "Label Device Parameter TEMP_INPUT_1/2_SETTINGS.UNIT")]
        [NoConstraints]
        [DynamicFFTempUnit]
        [DynamicEnumerationDefault(1001)]
        [Persistent]
        public EnumerationDataObject UNIT;

        
        public override CoDIAValue RecordDeviceValue
        {
            get
            {
                // 39 bytes is 16 for the tag, 1 for the option byte, 2 for the unit and 20 for the
                // base record.
                byte[] Return = new byte[39];

                

                // The base record is fetched first, and it must be at least 20 bytes long for the
                // copy at offset 19.
                byte[] Tag = ( (ByteArrayValue) base.RecordDeviceValue ).Value;

                // Padding to 16 characters keeps the option byte at offset 16. For example, "TI-1"
                // becomes "TI-1" plus 12 spaces.
                string LocalTag = TAG.Value.PadRight(16);

                // Fill Tag
                byte[] ReturnTag = ((ByteArrayValue)new ByteArrayToASCIIString().Reverse(new StringValue(LocalTag))).Value;
                Array.Copy(ReturnTag, 0, Return, 0, ReturnTag.Length);
                // PORT_USAGE is encoded as the value 8 in the option byte before bit reversal.
                byte Options = Convert.ToByte (PORT_USAGE.Value ? 8 : 0);
                // The binary options are OR-ed in, so PORT_USAGE true with options 0x30 gives
                // 0x38. Options above 255 make Convert.ToByte throw.
                Options |= Convert.ToByte(((U32Value)BINARYOPTIONS.DeviceValue).Value);

                // The combined byte is stored after ReverseBits, the same transform the setter
                // applies before masking.
                Return[16] = BitShifter.ReverseBits (Options); // PortUsage + Input_Options
                // UNIT goes into bytes 17 and 18 as a 16-bit word, and Convert.ToUInt16 throws for
                // values outside 0 to 65535.
                Array.Copy(BitShifter.GetBytesBE(Convert.ToUInt16(((I32Value)UNIT.DeviceValue).Value)), 0, Return, 17, 2);

               



                Array.Copy(Tag, 0, Return, 19, 20);
                
                return new ByteArrayValue(Return, false);
            }
            set
            {
                ByteArrayValue Value = value as ByteArrayValue;
                // Requiring 39 bytes keeps every range read below in bounds, and any extra bytes
                // are ignored.
                DbC.Require(this, Value.Length >= 39, "Expected 39 bytes, but received " + Value.Length);

                // TrimEnd removes the space padding added by the getter, so a tag that itself ends
                // in spaces does not round-trip.
                TAG.DeviceValue = new StringValue(((StringValue)new ByteArrayToASCIIString().Forward(new ByteArrayValue(Value.GetRangeL(0, 16), false))).Value.TrimEnd());
                // PORT_USAGE is true when the value 8 is set in the reversed byte, so for example
                // 0x38 gives true.
                PORT_USAGE.DeviceValue = new BooleanValue((BitShifter.ReverseBits(Value.Value[16]) & 8 ) > 0 );
                // The mask 243 (binary 11110011) clears the values 4 and 8, which keeps the
                // PORT_USAGE flag out of BINARYOPTIONS. For example, 0x38 yields 0x30.
                BINARYOPTIONS.DeviceValue = new U32Value(BitShifter.ReverseBits(Value.Value[16]) & 243u);
                // UNIT is decoded from bytes 17 and 18 with WordFromBEArray, the counterpart of
                // GetBytesBE in the getter.
                UNIT.DeviceValue = new I32Value(BitShifter.WordFromBEArray(Value.GetRangeL(17, 2))); // UNIT

                // The last 20 bytes go back to the base setter, mirroring the copy at offset 19 in
                // the getter.
                base.RecordDeviceValue = new ByteArrayValue(Value.GetRangeL(19, 20), false);
            }

        }
    }
}
