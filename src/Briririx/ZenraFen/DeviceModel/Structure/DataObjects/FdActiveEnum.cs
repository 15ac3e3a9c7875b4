/*
 * Defines a uint bit mask in which each member sets exactly one bit, so members can be combined
 * with | and tested with & or HasFlag. Bits 0 to 7 belong to BINARY_INPUT_1 to 8, bits 8 and 9 to
 * TEMP_INPUT_1 and 2, bit 10 to TEMP_INPUT_INT, and bit 11 to HUMIDITY_INPUT_INT. Bits 12 and 13
 * belong to FREQ_INPUT_1 and 2, bit 14 to PS3500, and every bit from 15 up has no member. Each
 * member carries a label and a help attribute with the same default text; the help key is the
 * label key plus .Help.
 */
#region Using directives

#endregion

namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
    /// <summary>
    ///  Element <see cref="FdActiveEnum"/> is the BitEnumeration FD_xxx_ACTIVE
    /// </summary>
    [global::System.FlagsAttribute()]
    public enum FdActiveEnum : uint
    {
        /// <summary>
        /// No member has the value 0. An empty mask is therefore detected by comparing with 0, not
        /// through a member, and its ToString gives 0.
        /// </summary>
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FdActiveEnum.BINARY_INPUT", "91efe33d-c098-493f-aa23-655f2a6f5f6c", "BINARY_INPUT_{0} Failure", "BitEnumeration FD_xxx_ACTIVE.BINARY_INPUT_1", new object[] {
                1})]
        [global::PrireLin.Infrastructure.Helper.EnumEntryHelpAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FdActiveEnum.BINARY_INPUT.Help", "72f4e5a8-b8a5-45fc-828c-3d4d904f0657", "BINARY_INPUT_{0} Failure", "Help BitEnumeration FD_xxx_ACTIVE.BINARY_INPUT_1", new object[] {
                1})]
        BINARY_INPUT_1 = 1,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FdActiveEnum.BINARY_INPUT", "32c4d449-8c1f-42b9-aed4-ce64d0f1c9ca", "BINARY_INPUT_{0} Failure", "BitEnumeration FD_xxx_ACTIVE.BINARY_INPUT_2", new object[] {
                2})]
        [global::PrireLin.Infrastructure.Helper.EnumEntryHelpAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FdActiveEnum.BINARY_INPUT.Help", "3edac69c-aed7-4ba4-8bea-1f59e368f033", "BINARY_INPUT_{0} Failure", "Help BitEnumeration FD_xxx_ACTIVE.BINARY_INPUT_2", new object[] {
                2})]
        BINARY_INPUT_2 = 2,
        /// <summary>
        /// The label argument is the input's ordinal, not the bit value. BINARY_INPUT_3 passes 3,
        /// while its value is 4, which is 1 shifted left by 3 - 1 = 2.
        /// </summary>
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FdActiveEnum.BINARY_INPUT", "f4c98d0d-04fd-4e66-89f0-ad7dd2e37e63", "BINARY_INPUT_{0} Failure", "BitEnumeration FD_xxx_ACTIVE.BINARY_INPUT_3", new object[] {
                3})]
        [global::PrireLin.Infrastructure.Helper.EnumEntryHelpAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FdActiveEnum.BINARY_INPUT.Help", "05eb3451-2503-474b-af12-bbea955324e6", "BINARY_INPUT_{0} Failure", "Help BitEnumeration FD_xxx_ACTIVE.BINARY_INPUT_3", new object[] {
                3})]
        BINARY_INPUT_3 = 4,
        /// <summary>
        /// For the numbered binary inputs the value is 1 &lt;&lt; (n - 1), so BINARY_INPUT_4 is 1
        /// &lt;&lt; 3 = 8.
        /// </summary>
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FdActiveEnum.BINARY_INPUT", "8b4c868b-186b-4e77-be60-ed599c44d710", "BINARY_INPUT_{0} Failure", "BitEnumeration FD_xxx_ACTIVE.BINARY_INPUT_4", new object[] {
                4})]
        [global::PrireLin.Infrastructure.Helper.EnumEntryHelpAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FdActiveEnum.BINARY_INPUT.Help", "ec94d4cf-1e66-4d79-bf01-6523b92d4fbe", "BINARY_INPUT_{0} Failure", "Help BitEnumeration FD_xxx_ACTIVE.BINARY_INPUT_4", new object[] {
                4})]
        BINARY_INPUT_4 = 8,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FdActiveEnum.BINARY_INPUT", "aafaefe3-5637-42da-a704-15a34dfd8c43", "BINARY_INPUT_{0} Failure", "BitEnumeration FD_xxx_ACTIVE.BINARY_INPUT_5", new object[] {
                5})]
        [global::PrireLin.Infrastructure.Helper.EnumEntryHelpAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FdActiveEnum.BINARY_INPUT.Help", "bfde376e-a2e0-4467-a4e5-33b6db5f58a0", "BINARY_INPUT_{0} Failure", "Help BitEnumeration FD_xxx_ACTIVE.BINARY_INPUT_5", new object[] {
                5})]
        BINARY_INPUT_5 = 16,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FdActiveEnum.BINARY_INPUT", "05e8f8f6-6afe-47c5-b3c3-de3d5fe2ab99", "BINARY_INPUT_{0} Failure", "BitEnumeration FD_xxx_ACTIVE.BINARY_INPUT_6", new object[] {
                6})]
        [global::PrireLin.Infrastructure.Helper.EnumEntryHelpAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FdActiveEnum.BINARY_INPUT.Help", "a8b40207-dravevio4-45bb-8ce2-6cd5eb3df1cb", "BINARY_INPUT_{0} Failure", "Help BitEnumeration FD_xxx_ACTIVE.BINARY_INPUT_6", new object[] {
                6})]
        BINARY_INPUT_6 = 32,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FdActiveEnum.BINARY_INPUT", "77ef906e-a61d-4b35-a6d8-ed0288d70fc4", "BINARY_INPUT_{0} Failure", "BitEnumeration FD_xxx_ACTIVE.BINARY_INPUT_7", new object[] {
                7})]
        [global::PrireLin.Infrastructure.Helper.EnumEntryHelpAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FdActiveEnum.BINARY_INPUT.Help", "6d6ed644-909e-4769-a15e-359c1c1d5f94", "BINARY_INPUT_{0} Failure", "Help BitEnumeration FD_xxx_ACTIVE.BINARY_INPUT_7", new object[] {
                7})]
        BINARY_INPUT_7 = 64,
        /// <summary>
        /// BINARY_INPUT_8 = 128 closes the binary group. All eight binary inputs together make 255
        /// (0xFF), and masking a combined value with 255 keeps only the binary inputs.
        /// </summary>
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FdActiveEnum.BINARY_INPUT", "b5b34d27-0b1f-45a5-b055-bcbe70fe4f3f", "BINARY_INPUT_{0} Failure", "BitEnumeration FD_xxx_ACTIVE.BINARY_INPUT_8", new object[] {
                8})]
        [global::PrireLin.Infrastructure.Helper.EnumEntryHelpAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FdActiveEnum.BINARY_INPUT.Help", "5e700db9-f903-483e-bbfe-ad1240bcdd7d", "BINARY_INPUT_{0} Failure", "Help BitEnumeration FD_xxx_ACTIVE.BINARY_INPUT_8", new object[] {
                8})]
        BINARY_INPUT_8 = 128,
        /// <summary>
        /// The temperature inputs restart their ordinal at 1 while their bits continue from bit 8.
        /// So TEMP_INPUT_1 is 1 &lt;&lt; 8 = 256 with label argument 1.
        /// </summary>
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FdActiveEnum.TEMP_INPUT", "0b9f3f85-40d3-4ce5-866d-5fe18e9f11c0", "TEMP_INPUT_{0} Failure", "BitEnumeration FD_xxx_ACTIVE.TEMP_INPUT_1", new object[] {
                1})]
        [global::PrireLin.Infrastructure.Helper.EnumEntryHelpAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FdActiveEnum.TEMP_INPUT.Help", "16dc19d1-2688-459d-9857-75bfc2933cb8", "TEMP_INPUT_{0} Failure", "Help BitEnumeration FD_xxx_ACTIVE.TEMP_INPUT_1", new object[] {
                1})]
        TEMP_INPUT_1 = 256,
        /// <summary>
        /// TEMP_INPUT_2 takes bit 9, so testing (value &amp; 512) != 0 is the same as
        /// HasFlag(TEMP_INPUT_2).
        /// </summary>
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FdActiveEnum.TEMP_INPUT", "67539157-35b7-47c2-83a9-0bc89e8afad9", "TEMP_INPUT_{0} Failure", "BitEnumeration FD_xxx_ACTIVE.TEMP_INPUT_2", new object[] {
                2})]
        [global::PrireLin.Infrastructure.Helper.EnumEntryHelpAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FdActiveEnum.TEMP_INPUT.Help", "3449b009-dc9f-4779-907f-6dd274d0786f", "TEMP_INPUT_{0} Failure", "Help BitEnumeration FD_xxx_ACTIVE.TEMP_INPUT_2", new object[] {
                2})]
        TEMP_INPUT_2 = 512,
        /// <summary>
        /// TEMP_INPUT_INT and HUMIDITY_INPUT_INT carry no argument array, because their default
        /// text has no {0} placeholder. Their descriptions also have no ordinal suffix.
        /// </summary>
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FdActiveEnum.TEMP_INPUT_INT", "4458ed4a-2e48-41b8-b431-043d078bd063", "TEMP_INPUT_INT Failure", "BitEnumeration FD_xxx_ACTIVE Enum")]
        [global::PrireLin.Infrastructure.Helper.EnumEntryHelpAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FdActiveEnum.TEMP_INPUT_INT.Help", "09d32ea4-4a8d-4fb1-852b-c8e32f5b841f", "TEMP_INPUT_INT Failure", "Help BitEnumeration FD_xxx_ACTIVE")]
        TEMP_INPUT_INT = 1024,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FdActiveEnum.HUMIDITY_INPUT_INT", "21fc49e3-6468-4cf1-b935-768057e78d7c", "HUMIDITY_INPUT_INT Failure", "BitEnumeration FD_xxx_ACTIVE Enum")]
        [global::PrireLin.Infrastructure.Helper.EnumEntryHelpAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FdActiveEnum.HUMIDITY_INPUT_INT.Help", "6286e243-53a3-4b87-9814-c3c90b156460", "HUMIDITY_INPUT_INT Failure", "Help BitEnumeration FD_xxx_ACTIVE")]
        HUMIDITY_INPUT_INT = 2048,
        /// <summary>
        /// FREQ_INPUT_1 and FREQ_INPUT_2 take bits 12 and 13; combined they give 4096 + 8192 =
        /// 12288.
        /// </summary>
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FdActiveEnum.FREQ_INPUT", "94604ea9-6b10-4d54-8bbd-6af860e9540e", "FREQ_INPUT_{0} Failure", "BitEnumeration FD_xxx_ACTIVE.FREQ_INPUT_1", new object[] {
                1})]
        [global::PrireLin.Infrastructure.Helper.EnumEntryHelpAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FdActiveEnum.FREQ_INPUT.Help", "c7e67209-0701-4706-8902-1ac3238a316c", "FREQ_INPUT_{0} Failure", "Help BitEnumeration FD_xxx_ACTIVE.FREQ_INPUT_1", new object[] {
                1})]
        FREQ_INPUT_1 = 4096,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FdActiveEnum.FREQ_INPUT", "27601afa-e08e-4c4d-b21b-0d101c4ea3cb", "FREQ_INPUT_{0} Failure", "BitEnumeration FD_xxx_ACTIVE.FREQ_INPUT_2", new object[] {
                2})]
        [global::PrireLin.Infrastructure.Helper.EnumEntryHelpAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FdActiveEnum.FREQ_INPUT.Help", "4309adfe-2fce-4cac-973a-b1df541b930f", "FREQ_INPUT_{0} Failure", "Help BitEnumeration FD_xxx_ACTIVE.FREQ_INPUT_2", new object[] {
                2})]
        FREQ_INPUT_2 = 8192,
        /// <summary>
        /// PS3500 is the highest bit in use, so all members together come to 32767 (0x7FFF), well
        /// within the uint range. A combined value such as BINARY_INPUT_1 | TEMP_INPUT_2 is 1 + 512
        /// = 513. Because of the Flags attribute, it prints as BINARY_INPUT_1, TEMP_INPUT_2.
        /// </summary>
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FdActiveEnum.PS3500", "3e1c199c-8f24-41e2-8cb6-2137f165a0c1", "PS3500 Failure", "BitEnumeration FD_xxx_ACTIVE Enum")]
        [global::PrireLin.Infrastructure.Helper.EnumEntryHelpAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FdActiveEnum.PS3500.Help", "4125e319-e549-4f47-80ab-c3b8f7902fee", "PS3500 Failure", "Help BitEnumeration FD_xxx_ACTIVE")]
        PS3500 = 16384
    }
}
