/*
 * Names the bits of the ANALOG_ERRORS register content as a flags enum over uint, with one bit per
 * failing input and all six in the low bits 0x0001 to 0x0020. Each member has a label attribute
 * and a help attribute. The numbered inputs share one key and one text with {0} per kind and
 * differ by a trailing number, while the two internal inputs have fixed text. A value of 0x0011,
 * for instance, reads as TEMP_INPUT_1 and FREQ_INPUT_1.
 */
using System;
using PrireLin.Infrastructure.Helper;

namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
    /// <summary>
    /// Enum für ANALOG_ERRORS-Registerinhalt.
    /// </summary>
    [Flags]
    public enum AnalogErrorsEnum : uint
    {
        /// <summary>
        /// TEMP_INPUT_1 and TEMP_INPUT_2 both use the key AnalogErrorsEnum.TEMP_INPUT and the text
        /// with {0}. Their trailing argument, 1 or 2, matches the number in the member name.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings",
            "AnalogErrorsEnum.TEMP_INPUT",
            "58881cdc-40fb-4a13-9cad-b53274eb808c",
            "TEMP_INPUT_{0} Failure",
            "BitEnumeration ANALOG_ERRORS.TEMP_INPUT_1", 1)]
        [EnumEntryHelp("Briririx.ZenraFen.DeviceModel.Strings",
             "AnalogErrorsEnum.TEMP_INPUT.Help",
             "2e1a96bf-97ef-4149-9ea0-d078735fe609",
             "TEMP_INPUT_{0} Failure",
             "Help BitEnumeration ANALOG_ERRORS.TEMP_INPUT_1", 1)]
        TEMP_INPUT_1 = 0x0001,


        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings",
            "AnalogErrorsEnum.TEMP_INPUT",
            "2efb99b6-a1b4-4086-8d12-3a768fdf8a2e",
            "TEMP_INPUT_{0} Failure",
            "BitEnumeration ANALOG_ERRORS.TEMP_INPUT_2", 2)]
        [EnumEntryHelp("Briririx.ZenraFen.DeviceModel.Strings",
            "AnalogErrorsEnum.TEMP_INPUT.Help",
            "e289313e-2b2e-411f-910b-df4894081c55",
            "TEMP_INPUT_{0} Failure",
            "Help BitEnumeration ANALOG_ERRORS.TEMP_INPUT_2", 2)]
        TEMP_INPUT_2 = 0x0002,


        /// <summary>
        /// TEMP_INPUT_INT and HUMIDITY_INPUT_INT pass no trailing number, and their text has no {0}
        /// placeholder.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings",
             "AnalogErrorsEnum.TEMP_INPUT_INT",
             "eed8efa5-1eba-4491-ac27-7796f7ea12bb",
             "TEMP_INPUT_INT Failure",
             "BitEnumeration ANALOG_ERRORS")]
        [EnumEntryHelp("Briririx.ZenraFen.DeviceModel.Strings",
             "AnalogErrorsEnum.TEMP_INPUT_INT.Help",
             "ced0b831-8f0c-487b-bf39-9b1cd044f58a",
             "TEMP_INPUT_INT Failure",
             "Help BitEnumeration ANALOG_ERRORS")]
        TEMP_INPUT_INT = 0x0004,

        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings",
             "AnalogErrorsEnum.HUMIDITY_INPUT_INT",
             "9fe48bc0-670b-432f-b55d-08b88edd9fdb",
             "HUMIDITY_INPUT_INT Failure",
             "BitEnumeration ANALOG_ERRORS")]
        [EnumEntryHelp("Briririx.ZenraFen.DeviceModel.Strings",
             "AnalogErrorsEnum.HUMIDITY_INPUT_INT.Help",
             "d4ee6397-dc6e-4732-bcbc-8df4dc0606d2",
             "HUMIDITY_INPUT_INT Failure",
             "Help BitEnumeration ANALOG_ERRORS")]
        HUMIDITY_INPUT_INT = 0x0008,

        /// <summary>
        /// Here the help attribute comes before the label, unlike on the other members; looking up
        /// an attribute by its type does not depend on that order.
        /// </summary>
        [EnumEntryHelp("Briririx.ZenraFen.DeviceModel.Strings",
             "AnalogErrorsEnum.FREQ_INPUT.Help",
             "155e82e6-aa0a-483f-9d89-c5dc4026ff9d",
             "FREQ_INPUT_{0} Failure",
             "Help BitEnumeration ANALOG_ERRORS.FREQ_INPUT_1", 1)]
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings",
             "AnalogErrorsEnum.FREQ_INPUT",
             "d83efc10-c8fa-4701-a6c2-3dd04b4a1f2b",
             "FREQ_INPUT_{0} Failure",
             "BitEnumeration ANALOG_ERRORS.FREQ_INPUT_1",1)]
        FREQ_INPUT_1 = 0x0010,

        /// <summary>
        /// FREQ_INPUT_2 is the highest bit, so all defined flags together make 0x003F.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings",
             "AnalogErrorsEnum.FREQ_INPUT",
             "d7a94f2a-d4db-48df-b971-cbbd1cadeef4",
             "FREQ_INPUT_{0} Failure",
             "BitEnumeration ANALOG_ERRORS.FREQ_INPUT_2", 2)]
        [EnumEntryHelp("Briririx.ZenraFen.DeviceModel.Strings",
             "AnalogErrorsEnum.FREQ_INPUT.Help",
             "bb6cd6fc-c603-4365-a9b3-e3b4bc8d3e18",
             "FREQ_INPUT_{0} Failure",
             "Help BitEnumeration ANALOG_ERRORS.FREQ_INPUT_2", 2)]
        FREQ_INPUT_2 = 0x0020,
    }
}
