/*
 * Converts oscilloscope record settings to and from one 16-bit device value. The getter writes the
 * all-ones marker when external recording is applicable and on. Otherwise it packs the amplitude
 * into the low bits and the record length into the high byte. The setter reverses this: the marker
 * turns external recording on and resets amplitude and record length to their defaults.
 */
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services;
using PrireLin.Services.Units;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
namespace Briririx.Adm.DeviceModel.DataObjects
{
    public class OsciMeasurementRecordDataObject : SimpleRecordDataObjectBase
    {

        /// <summary>
        /// Amplitude takes the low two bits, so a decoded amplitude is always 0 to 3.
        /// </summary>
        public const ushort RANGE_MASK = 0x3;
        /// <summary>
        /// Record length takes bits 8 to 15, so a decoded length is 0 to 255.
        /// </summary>
        public const ushort SAMPLING_DIVIDER_MASK = 0xFF00;
        public const ushort SAMPLING_DIVIDER_SHIFT = 8;
        /// <summary>
        /// All sixteen bits set marks external-trigger-only recording instead of an amplitude and
        /// length pair.
        /// </summary>
        public const ushort EXTERNAL_TRIGGER_ONLY = 0xFFFF;

        /// <summary>
        /// Writable only while ExternalRecording is false; OsciServiceModeAdaption reacts to user
        /// and device capabilities.
        /// </summary>
        [DAWritable(Initial = false)] 
    	[DAWritableIfArgumentsAndParametersEqual("ExternalRecording", false, IgnoreNotApplicableParameters = true)]
        [ConstantUnit(UnitEnum.mVpp)]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Oscilloscope.Amplitude.Label", "6c549d84-eeac-4d0b-a6ed-6ec1db0936d4", "Amplitude", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "Oscilloscope.Amplitude.Help", "e876875e-ad15-4a3b-a003-82cf50f4826c", "The amplitude that is used for oscilloscope records.", "Device Model Parameter")] 
        [NoConstraints]
        [Dependency(typeof(OsciServiceModeAdaption), new string[] { "$.UserInformation.UserCapabilities", "$.Capabilities" })]
        public OsciRecordAmplitudeDataObject Amplitude;

        /// <summary>
        /// Choices come from OsciRecordLengthEnumGenerator, driven by user capabilities and the
        /// record data size setting; writable only while ExternalRecording is false.
        /// </summary>
        [DAWritableIfArgumentsAndParametersEqual("ExternalRecording", false, IgnoreNotApplicableParameters = true)]
        [ConstantUnit(UnitEnum.Milliseconds)]
        [ConstantEnumerationDefault(0)]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Oscilloscope.RecordLength.Label", "42b31305-e9b4-4e27-b24e-34691546e1dc", "Recording Length", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "Oscilloscope.RecordLength.Help", "14bbb441-8977-4beb-ae0d-0dbd197fdab1", "The recording length that is used for oscilloscope records.", "Device Model Parameter")] 
        [NoConstraints]    
        [DynamicEnumerationEnumAttribute]
        [Dependency(typeof(OsciRecordLengthEnumGenerator), new string[] { "$.UserInformation.UserCapabilities", "^.^.RecordSettings.Osci_RecordDataSize" })]
        [DAWritable(Initial = false)]
        public EnumerationDataObject RecordLength; 

        /// <summary>
        /// Exists only on devices with the unit module capability; defaults to recording with the
        /// module.
        /// </summary>
        [RequiredCapabilities(DeviceCapabilities.UnitModule)]
        [NoConstraints]
        [DAWritable]
        [ConstantFalseString("Briririx.Adm.DeviceModel", "Oscilloscope.ExternalRecording.Disabled.Label", "2608b697-3923-434a-832f-f34dea7f5db4", "Record data with module", "Device Model Parameter")]
        [ConstantTrueString("Briririx.Adm.DeviceModel", "Oscilloscope.ExternalRecording.Enabled.Label", "804661fb-f2bd-4eca-a893-93a0853c0d09", "Use module trigger output to record data with an external oscilloscope", "Device Model Parameter")]
        [ConstantBooleanDefault(false)]
        public BooleanDataObject ExternalRecording;

        public override CoDIAValue RecordDeviceValue
        {
            get
            {
                ushort CombinedRecordValue = 0;

                // Without the unit module capability the flag is not applicable, so internal
                // settings are always encoded.
                if (this.ExternalRecording.IsApplicable && this.ExternalRecording.Value) 
                    CombinedRecordValue = EXTERNAL_TRIGGER_ONLY;
                else
                {
                    CombinedRecordValue |= (ushort)this.Amplitude.Value;
                    // Example: amplitude 2 with record length 5 gives 0x0502, which is 1282.
                    CombinedRecordValue |= (ushort)(this.RecordLength.Value << 8);
                }

                return new U16Value(CombinedRecordValue);
            }
            set
            {
                //order is highly important here!!!
                ushort Val = ((U16Value)value).Value;
    

                // Any value other than 0xFFFF is decoded as internal recording.
                if (Val == EXTERNAL_TRIGGER_ONLY)
                {
                    //restore default internal recording values
                    this.Amplitude.DeviceValue       = this.Amplitude.DefaultValue.Clone() as I32Value;
                    // The decoded value carries no settings for external recording, so both fields
                    // fall back to their defaults.
                    this.RecordLength.DeviceValue    = this.RecordLength.DefaultValue.Clone() as I32Value;
                    this.ExternalRecording.DeviceValue = new BooleanValue(true); 
                }
                else
                { 
                    //order is highly important here!!!

                    this.ExternalRecording.DeviceValue = new BooleanValue(false); 

                    // ExternalRecording is cleared before these writes, because both fields are
                    // declared writable only while it is false.
                    this.Amplitude.DeviceValue = new I32Value(Val & RANGE_MASK);
                    // Example: 0x0502 gives amplitude 2 and record length 5.
                    this.RecordLength.DeviceValue = new I32Value((Val & SAMPLING_DIVIDER_MASK) >> SAMPLING_DIVIDER_SHIFT);
 
                }

            }
        }


    }
}
