/*
 * Maps an oscilloscope trigger-event configuration between one 16-bit device word and a set of
 * boolean data objects, one per event. Reading the record value ORs together the constant bit of
 * each event whose flag is set. Writing a word splits it back into the flags. The low bits hold
 * either Fieldbus Foundation or Profibus PA events, chosen by whether the FF pass-token flag is
 * applicable, and the top five bits are shared by both bus types. The FF and PA fields depend on
 * rules that read $.Management.C_FIELDBUS_TYPE, so that parameter decides which half of the
 * mapping is used.
 */
using BrinoLin.BasicDataTypes;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
namespace Briririx.Adm.DeviceModel.DataObjects
{
    /// <summary>
    /// A record data object whose device value is one packed ushort. Each public BooleanDataObject
    /// field is one event switch, and its attributes give the localized label and help text, a
    /// false default, device write access, no value constraints and, where present, the rule that
    /// decides applicability.
    /// </summary>
    public class OsciTriggerEventRecordDataObject : SimpleRecordDataObjectBase
    {
        #region FieldbusFoundation - OSCI Trigger Event Bitmask

        // ... Bitstatus for trigger events
        public const ushort FF_PASSTOKEN_TO_ADDRESS                       = 0x0001;
        /// <summary>
        /// FF event bits fill the low byte, 0x0001 through 0x0080, one bit per event. They share
        /// positions with the PA bits below, so a given bit only has meaning together with the bus
        /// type in force.
        /// </summary>
        public const ushort FF_PROBENODE_TO_ADDRESS                       = 0x0002;
        public const ushort FF_PASSTOKEN_RESPONSE_FROM_ADDRESS            = 0x0004;
        public const ushort FF_MISSING_PASSTOKEN_RESPONSE_FROM_ADDRESS    = 0x0008;
        public const ushort FF_PROBERESPONSE_FROM_ADDRESS                 = 0x0010;
        public const ushort FF_MISSING_PROBERESPONSE_FROM_ADDRESS         = 0x0020;
        public const ushort FF_CLAIM_LAS_FROM_ADRESS                      = 0x0040;
        public const ushort FF_TRANSFER_LAS_TO_ADDRESS                    = 0x0080;

        #endregion

        #region Profibus - OSCI Trigger Event Bitmask

        // ... Bitstatus for trigger events
        public const ushort PA_REQUEST_FROM_ADDRESS                        = 0x0001;
        /// <summary>
        /// PA bits use 0x0001 through 0x0010 and reuse the FF bit positions. For example, 0x0008 is
        /// a missing pass-token response under FF but pass-token-to-address under PA.
        /// </summary>
        public const ushort PA_RESPONSE_FROM_ADDRESS                       = 0x0002;
        public const ushort PA_MISSING_RESPONSE_FROM_ADDRESS               = 0x0004;
        public const ushort PA_PASSTOKEN_TO_ADDRESS                        = 0x0008;
        public const ushort PA_MISSING_PASSTOKEN_RESPONSE_FROM_ADDRESS     = 0x0010;

        #endregion

        #region Common TriggerEvents for all Fieldbustypes

        /// <summary>
        /// Common bits sit in 0x0800 through 0x8000, clear of both bus-specific ranges, so they are
        /// encoded and decoded the same way whatever the bus type. Bits 0x0100 through 0x0400 are
        /// assigned to no event in this class.
        /// </summary>
        public const ushort MEASUREMENT_WARNING                           = 0x0800;
        public const ushort MEASUREMENT_ALARM                             = 0x1000;
        public const ushort CRC_ERROR                                     = 0x2000;
        public const ushort FRAMING_ERROR                                 = 0x4000;
        public const ushort INPUT_LEVEL                                   = 0x8000;

        #endregion

        #region FF - OSCI Trigger Event DataObjects
        /// <summary>
        /// Applicable only when the FF fieldbus-type rule accepts $.Management.C_FIELDBUS_TYPE. The
        /// device value property also uses this field's applicability as the switch for the whole
        /// FF group, so changing its dependency changes how every low bit is read and written.
        /// </summary>
        [ConstantHelp("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEvents.FFPassTokenToAddress.Help", "202d7fb3-7d25-4378-8984-70fd29f19270", "Pass Token to address", "Device Model Parameter")]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEvents.FFPassTokenToAddress.Label", "cc1e48a0-9554-4fd1-b170-937f05d0bd98", "Pass Token to address", "Device Model Parameter")]
        [ConstantBooleanDefault(false)]
        [DAWritable]
        [NoConstraints]
        [Dependency(typeof(ApplicableIfFieldbusTypeIsFFRule), "$.Management.C_FIELDBUS_TYPE")]
        public BooleanDataObject FFPassTokenToAddress;

        [ConstantHelp("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEvents.FFProbeNodeToAddress.Help", "0aa831c1-0b3d-4b14-9531-1c1522a8fab9", "ProbeNode to address", "Device Model Parameter")]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEvents.FFProbeNodeToAddress.Label", "fd101eb6-da3c-4c88-84c7-b89e6a51870e", "ProbeNode to address", "Device Model Parameter")]
        [ConstantBooleanDefault(false)]
        [DAWritable]
        [NoConstraints]
        [Dependency(typeof(ApplicableIfFieldbusTypeIsFFRule), "$.Management.C_FIELDBUS_TYPE")]
        public BooleanDataObject FFProbeNodeToAddress;

        [ConstantHelp("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEvents.FFPassTokenResponseFromAddress.Help", "d52b9f60-c7ea-4887-b369-ad57fa4ab5da", "Token usage from address", "Device Model Parameter")]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEvents.FFPassTokenResponseFromAddress.Label", "430f6fee-1e03-4977-b4fe-d67fefc0bc62", "Token usage from address", "Device Model Parameter")]
        [ConstantBooleanDefault(false)]
        [DAWritable]
        [NoConstraints]
        [Dependency(typeof(ApplicableIfFieldbusTypeIsFFRule), "$.Management.C_FIELDBUS_TYPE")]
        public BooleanDataObject FFPassTokenResponseFromAddress;

        /// <summary>
        /// A missing token response maps to 0x0008, the same bit PA uses for pass-token-to-address,
        /// which is why the getter and setter never encode both groups at once.
        /// </summary>
        [ConstantHelp("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEvents.FFMissingPassTokenResponseFromAddress.Help", "b0339fb7-ead3-4482-8896-6b31f6316414", "Missing Token usage from address", "Device Model Parameter")]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEvents.FFMissingPassTokenResponseFromAddress.Label", "6f0edf8c-f094-40b3-92a6-a9788b16d54b", "Missing Token usage from address", "Device Model Parameter")]
        [ConstantBooleanDefault(false)]
        [DAWritable]
        [NoConstraints]
        [Dependency(typeof(ApplicableIfFieldbusTypeIsFFRule), "$.Management.C_FIELDBUS_TYPE")]
        public BooleanDataObject FFMissingPassTokenResponseFromAddress;

        [ConstantHelp("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEvents.FFProbeResponseFromAddress.Help", "4a537b12-9466-4c01-82ef-3905dbc4202f", "Probe Response from address", "Device Model Parameter")]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEvents.FFProbeResponseFromAddress.Label", "142292b9-8e39-4bd8-ae37-6a4ae37b15a9", "Probe Response from address", "Device Model Parameter")]
        [ConstantBooleanDefault(false)]
        [DAWritable]
        [NoConstraints]
        [Dependency(typeof(ApplicableIfFieldbusTypeIsFFRule), "$.Management.C_FIELDBUS_TYPE")]
        public BooleanDataObject FFProbeResponseFromAddress;

        [ConstantHelp("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEvents.FFMissingProbeResponseFromAddress.Help", "d7343607-b554-4ca0-9468-8cdaa5fccf3d", "Missing Probe Response from address", "Device Model Parameter")]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEvents.FFMissingProbeResponseFromAddress.Label", "84d11e53-c69f-40a5-9803-711fd2785d93", "Missing Probe Response from address", "Device Model Parameter")]
        [ConstantBooleanDefault(false)]
        [DAWritable]
        [NoConstraints]
        [Dependency(typeof(ApplicableIfFieldbusTypeIsFFRule), "$.Management.C_FIELDBUS_TYPE")]
        public BooleanDataObject FFMissingProbeResponseFromAddress;

        [ConstantHelp("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEvents.FFClaimLasFromAdress.Help", "a0c41964-ba71-4b4a-b7d6-f10ec181d76a", "Claim LAS from address", "Device Model Parameter")]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEvents.FFClaimLasFromAdress.Label", "6d6eee52-aaab-45e8-989c-2d6aa746b933", "Claim LAS from address", "Device Model Parameter")]
        [ConstantBooleanDefault(false)]
        [DAWritable]
        [NoConstraints]
        [Dependency(typeof(ApplicableIfFieldbusTypeIsFFRule), "$.Management.C_FIELDBUS_TYPE")]
        public BooleanDataObject FFClaimLasFromAdress;

        /// <summary>
        /// This is the highest FF bit, 0x0080. The PA range stops at 0x0010, so bits 0x0020 through
        /// 0x0080 carry meaning only under FF.
        /// </summary>
        [ConstantHelp("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEvents.FFTransferLasToAddress.Help", "0331e783-6c3f-4d8d-84fb-d15040c2e0b8", "Transfer LAS to address", "Device Model Parameter")]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEvents.FFTransferLasToAddress.Label", "e866e59f-8ae5-4260-867d-b1156aa6b48f", "Transfer LAS to address", "Device Model Parameter")]
        [ConstantBooleanDefault(false)]
        [DAWritable]
        [NoConstraints]
        [Dependency(typeof(ApplicableIfFieldbusTypeIsFFRule), "$.Management.C_FIELDBUS_TYPE")]
        public BooleanDataObject FFTransferLasToAddress;

        #endregion

        #region PA -  OSCI Trigger Event DataObjects
        /// <summary>
        /// The PA fields are tied to the PA fieldbus-type rule, but the device value property does
        /// not consult it: the PA branch runs whenever the FF pass-token field is not applicable.
        /// </summary>
        [ConstantHelp("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEvents.PARequestFromAddress.Help", "845c178c-fa9e-4e0a-b1ec-908e368cf9b8", "Request from address", "Device Model Parameter")]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEvents.PARequestFromAddress.Label", "58fb0912-4bc6-407d-b3e6-437dac45c90e", "Request from address", "Device Model Parameter")]
        [ConstantBooleanDefault(false)]
        [DAWritable]
        [NoConstraints]
        [Dependency(typeof(ApplicableIfFieldbusTypeIsPARule), "$.Management.C_FIELDBUS_TYPE")]
        public BooleanDataObject PARequestFromAddress;
        [ConstantHelp("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEvents.PAResponseFromAddress.Help", "9adae85f-6fd8-43e9-b8d3-96d5d980699a", "Response from address", "Device Model Parameter")]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEvents.PAResponseFromAddress.Label", "cbd28a8d-7e34-4b27-aac8-5524add3331e", "Response from address", "Device Model Parameter")]
        [ConstantBooleanDefault(false)]
        [DAWritable]
        [NoConstraints]
        [Dependency(typeof(ApplicableIfFieldbusTypeIsPARule), "$.Management.C_FIELDBUS_TYPE")]
        public BooleanDataObject PAResponseFromAddress;

        [ConstantHelp("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEvents.PAMissingResponseFromAddress.Help", "3aba04f8-a851-4e41-87df-eb2382a09231", "Missing Response from address", "Device Model Parameter")]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEvents.PAMissingResponseFromAddress.Label", "9fab72ef-905f-4dea-824c-a47df5c34776", "Missing Response from address", "Device Model Parameter")]
        [ConstantBooleanDefault(false)]
        [DAWritable]
        [NoConstraints]
        [Dependency(typeof(ApplicableIfFieldbusTypeIsPARule), "$.Management.C_FIELDBUS_TYPE")]
        public BooleanDataObject PAMissingResponseFromAddress;

        /// <summary>
        /// Maps to 0x0008. The PA missing pass-token response uses 0x0010, which FF assigns to
        /// probe response from address.
        /// </summary>
        [ConstantHelp("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEvents.PAPassTokenToAddress.Help", "ed410923-1fc7-4131-97be-d79db4e4dd08", "Pass Token to address", "Device Model Parameter")]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEvents.PAPassTokenToAddress.Label", "3479f1ff-1542-4b93-bb1f-be4ed50695ec", "Pass Token to address", "Device Model Parameter")]
        [ConstantBooleanDefault(false)]
        [DAWritable]
        [NoConstraints]
        [Dependency(typeof(ApplicableIfFieldbusTypeIsPARule), "$.Management.C_FIELDBUS_TYPE")]
        public BooleanDataObject PAPassTokenToAddress;

        [ConstantHelp("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEvents.PAMissingPassTokenResponseFromAddress.Help", "0d2f69f4-5c8c-489b-a0ca-079ead3972b4", "Missing Pass Token Response from address", "Device Model Parameter")]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEvents.PAMissingPassTokenResponseFromAddress.Label", "45829b8e-9d93-4ed6-8bc6-a4d6bdd4796b", "Missing Pass Token Response from address", "Device Model Parameter")]
        [ConstantBooleanDefault(false)]
        [DAWritable]
        [NoConstraints]
        [Dependency(typeof(ApplicableIfFieldbusTypeIsPARule), "$.Management.C_FIELDBUS_TYPE")]
        public BooleanDataObject PAMissingPassTokenResponseFromAddress;

        #endregion

        #region Common Events

        /// <summary>
        /// Applicability and device access follow the MeasurementAlarm field and the
        /// $.General.IsAdm parameter rather than a fieldbus rule. Its bit 0x0800 is still written
        /// by the setter on every write and included by the getter whenever the flag is set.
        /// </summary>
        [ConstantHelp("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEvents.MeasurementWarning.Help", "1477af48-1740-4d7b-8ce6-0e202c44f750", "Triggers when one of the parameters Noise, Jitter or Signal Level gets into state Maintenance Required.\r\n\r\nPlease note: Amplitude, Recording Length and Pretrigger Time are set automatically independant from the settings here.", "Device Model Parameter")]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEvents.MeasurementWarning.Label", "0dda7df5-85a7-4595-8419-ade947a697a5", "Warning triggered by address", "Device Model Parameter")]
        [ApplicableAndDeviceAccessIfArgumentsAreApplicable("MeasurementAlarm", "$.General.IsAdm")]
        [ConstantBooleanDefault(false)]
        [DAWritable]
        [NoConstraints]
        public BooleanDataObject MeasurementWarning;

        /// <summary>
        /// Gated by RequiredCapabilities instead of a fieldbus rule. With no fieldbus dependency it
        /// is encoded the same way for FF and PA, and MeasurementWarning's applicability refers to
        /// this field.
        /// </summary>
        [ConstantHelp("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEvents.MeasurementAlarm.Help", "8b36c71f-deb2-4d56-92e7-21ab2fb494a9", "Triggers when one of the parameters Noise, Jitter or Signal Level gets into state Out of Specification.\r\n\r\nPlease note: Amplitude, Recording Length and Pretrigger Time are set automatically independant from the settings here.", "Device Model Parameter")]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEvents.MeasurementAlarm.Label", "75cf5cd9-a305-49f7-9081-ac11f885b593", "Alarm triggered by address", "Device Model Parameter")]
        [RequiredCapabilities(1UL)]
        [ConstantBooleanDefault(false)]
        [DAWritable]
        [NoConstraints]
        public BooleanDataObject MeasurementAlarm;

        /// <summary>
        /// The error and level fields carry no applicability attribute, so they map to their bits
        /// 0x2000, 0x4000 and 0x8000 under either bus type.
        /// </summary>
        [ConstantHelp("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEvents.CrcError.Help", "cb4de4b0-9362-42c4-8738-6fad2f1a722b", "CRC Error", "Device Model Parameter")]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEvents.CrcError.Label", "f298a578-43d6-47b5-ad67-f3915be430be", "CRC Error", "Device Model Parameter")]
        [ConstantBooleanDefault(false)]
        [DAWritable]
        [NoConstraints]
        public BooleanDataObject CrcError;

        [ConstantHelp("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEvents.FramingError.Help", "3008aba8-38ce-4879-9e2e-d4a1d6c89b58", "Framing Error", "Device Model Parameter")]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEvents.FramingError.Label", "78c458db-3c97-4f82-bdc9-c232ef274349", "Framing Error", "Device Model Parameter")]
        [ConstantBooleanDefault(false)]
        [DAWritable]
        [NoConstraints]
        public BooleanDataObject FramingError;

        [ConstantHelp("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEvents.InputLevel.Help", "3e6cde89-45f4-49ff-88a3-dacee437f9cb", "Trigger Level", "Device Model Parameter")]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEvents.InputLevel.Label", "e62567b5-4fb5-4a20-8a7f-9aac05e16d1c", "Trigger Level", "Device Model Parameter")]
        [ConstantBooleanDefault(false)]
        [DAWritable]
        [NoConstraints]
        public BooleanDataObject InputLevel;

        #endregion

        /// <summary>
        /// Packs the flags into one U16Value on read and unpacks a U16Value into the flags on
        /// write. Both sides make the FF/PA choice from the same applicability test, so a word
        /// built by one side is split by the other with the same bit meanings.
        /// </summary>
        public override CoDIAValue RecordDeviceValue
        {
            get
            {
                // Starts with every bit clear, so an event whose flag is false, or whose group is
                // not selected, adds nothing. With all flags false the result is 0.
                ushort result = 0;

                // Only one of the two low-bit groups is encoded because they overlap. ORing both
                // would let, say, PA request-from-address (0x0001) and FF pass-token-to-address
                // (0x0001) land in the same bit.
                if (FFPassTokenToAddress.IsApplicable)
                {
                    // The order of these OR steps does not matter, since each sets a distinct bit.
                    // For example, ClaimLas and PassTokenToAddress set give 0x0040 | 0x0001 =
                    // 0x0041.
                    if (FFClaimLasFromAdress.Value)               result |= FF_CLAIM_LAS_FROM_ADRESS;
                    if (FFMissingPassTokenResponseFromAddress.Value) result |= FF_MISSING_PASSTOKEN_RESPONSE_FROM_ADDRESS;
                    if (FFMissingProbeResponseFromAddress.Value)     result |= FF_MISSING_PROBERESPONSE_FROM_ADDRESS;
                    if (FFPassTokenResponseFromAddress.Value)        result |= FF_PASSTOKEN_RESPONSE_FROM_ADDRESS;
                    if (FFPassTokenToAddress.Value)                 result |= FF_PASSTOKEN_TO_ADDRESS;
                    if (FFProbeNodeToAddress.Value)                result |= FF_PROBENODE_TO_ADDRESS;
                    if (FFProbeResponseFromAddress.Value)            result |= FF_PROBERESPONSE_FROM_ADDRESS;
                    if (FFTransferLasToAddress.Value)            result |= FF_TRANSFER_LAS_TO_ADDRESS;
                }
                else 
                {
                    // Reached whenever the FF flag is not applicable, without checking the PA
                    // rule. PA flags that are set while FF is selected are simply left out of the
                    // word.
                    if (PAMissingPassTokenResponseFromAddress.Value) result |= PA_MISSING_PASSTOKEN_RESPONSE_FROM_ADDRESS;
                    if (PAMissingResponseFromAddress.Value)          result |= PA_MISSING_RESPONSE_FROM_ADDRESS;
                    if (PAPassTokenToAddress.Value)                  result |= PA_PASSTOKEN_TO_ADDRESS;
                    if (PARequestFromAddress.Value)                  result |= PA_REQUEST_FROM_ADDRESS;
                    if (PAResponseFromAddress.Value)                 result |= PA_RESPONSE_FROM_ADDRESS;
                }

                // Common events are added under either branch. For example, FF with ClaimLas and
                // CrcError set yields 0x0040 | 0x2000 = 0x2040, and PA with PassTokenToAddress and
                // InputLevel set yields 0x0008 | 0x8000 = 0x8008.
                if (MeasurementWarning.Value) result |= MEASUREMENT_WARNING;
                if (MeasurementAlarm.Value)   result |= MEASUREMENT_ALARM;
                if (CrcError.Value)           result |= CRC_ERROR;
                if (FramingError.Value)       result |= FRAMING_ERROR;
                if (InputLevel.Value)         result |= INPUT_LEVEL;

                // Returned as a U16Value, the same type the setter casts its input to.
                return new U16Value(result);
            }
            set
            {
                // The incoming value is cast to U16Value, so callers must pass that type. Each
                // flag is then found by masking one bit and testing the result against zero.
                U16Value val = (U16Value)value;

                // Uses the same test as the getter, so the word is split with the same bit
                // meanings it was built with. Only the selected group's flags are written, and the
                // other group's flags keep their previous device values.
                if (FFPassTokenToAddress.IsApplicable)
                {
                    //... FF Events
                    FFClaimLasFromAdress.DeviceValue        = new BooleanValue((val.Value & FF_CLAIM_LAS_FROM_ADRESS) != 0 ? true : false);
                    // Example under FF: the word 0x2041 sets ClaimLas (0x0040), PassTokenToAddress
                    // (0x0001) and CrcError (0x2000) true, and every other FF and common flag
                    // false.
                    FFMissingPassTokenResponseFromAddress.DeviceValue = new BooleanValue((val.Value & FF_MISSING_PASSTOKEN_RESPONSE_FROM_ADDRESS) != 0 ? true : false);
                    FFMissingProbeResponseFromAddress.DeviceValue     = new BooleanValue((val.Value & FF_MISSING_PROBERESPONSE_FROM_ADDRESS) != 0 ? true : false);
                    FFPassTokenResponseFromAddress.DeviceValue        = new BooleanValue((val.Value & FF_PASSTOKEN_RESPONSE_FROM_ADDRESS) != 0 ? true : false);
                    FFPassTokenToAddress.DeviceValue                 = new BooleanValue((val.Value & FF_PASSTOKEN_TO_ADDRESS) != 0 ? true : false);
                    FFProbeNodeToAddress.DeviceValue                 = new BooleanValue((val.Value & FF_PROBENODE_TO_ADDRESS) != 0 ? true : false);
                    FFProbeResponseFromAddress.DeviceValue            = new BooleanValue((val.Value & FF_PROBERESPONSE_FROM_ADDRESS) != 0 ? true : false);
                    FFTransferLasToAddress.DeviceValue            = new BooleanValue((val.Value & FF_TRANSFER_LAS_TO_ADDRESS) != 0 ? true : false);
                }
                else
                {
                    //... PA Events
                    PAMissingPassTokenResponseFromAddress.DeviceValue = new BooleanValue((val.Value & PA_MISSING_PASSTOKEN_RESPONSE_FROM_ADDRESS) != 0 ? true : false);
                    // Example under PA: the same word 0x2041 sets only PARequestFromAddress
                    // (0x0001) and CrcError true. Bit 0x0040 has no PA meaning and is dropped.
                    PAMissingResponseFromAddress.DeviceValue          = new BooleanValue((val.Value & PA_MISSING_RESPONSE_FROM_ADDRESS) != 0 ? true : false);
                    PAPassTokenToAddress.DeviceValue                  = new BooleanValue((val.Value & PA_PASSTOKEN_TO_ADDRESS) != 0 ? true : false);
                    PARequestFromAddress.DeviceValue                  = new BooleanValue((val.Value & PA_REQUEST_FROM_ADDRESS) != 0 ? true : false);
                    PAResponseFromAddress.DeviceValue                 = new BooleanValue((val.Value & PA_RESPONSE_FROM_ADDRESS) != 0 ? true : false);
                }

                //... Common Events
                MeasurementWarning.DeviceValue = new BooleanValue((val.Value & MEASUREMENT_WARNING) != 0 ? true : false);
                // Every common flag is overwritten on each write, whatever its applicability, so a
                // cleared bit resets the flag to false.
                MeasurementAlarm.DeviceValue   = new BooleanValue((val.Value & MEASUREMENT_ALARM) != 0 ? true : false);
                CrcError.DeviceValue           = new BooleanValue((val.Value & CRC_ERROR) != 0 ? true : false);
                FramingError.DeviceValue       = new BooleanValue((val.Value & FRAMING_ERROR) != 0 ? true : false);
                // Bits 0x0100 through 0x0400, and the bits of the group not selected, are stored
                // in no flag. The getter never sets them, so they are lost between a write and the
                // next read.
                InputLevel.DeviceValue         = new BooleanValue((val.Value & INPUT_LEVEL) != 0 ? true : false);
            }
        }
    }
}
