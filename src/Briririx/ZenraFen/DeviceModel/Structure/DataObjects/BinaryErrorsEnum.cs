/*
 * Names the sixteen bits of the BINARY_ERRORS_1 register content as a flags enum over uint, with
 * two bits for each of eight binary inputs. Input n uses bit 2(n-1) for LB and bit 2n-1 for SC, so
 * the LB bits together form 0x5555, the SC bits form 0xAAAA, and a whole register fits in 0xFFFF.
 * All LB members share the label key BinaryErrorsEnum.BINARY_INPUT_LB and all SC members share
 * BinaryErrorsEnum.BINARY_INPUT_SC, each with a {0} text. Besides the GUID and the description,
 * only the trailing argument from 1 to 8 differs between inputs, and it equals the input number.
 */
using System;
using PrireLin.Infrastructure.Helper;

namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
	/// <summary>
	/// Enum für BINARY_ERRORS_1-Registerinhalt.
	/// </summary>
    [Flags]
    public enum BinaryErrorsEnum : uint
	{
        /// <summary>
        /// Input 1 LB is bit 0, 0x0001; its label and help attributes pass 1 as the input number.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", 
			"BinaryErrorsEnum.BINARY_INPUT_LB", 
			"9114820a-d3f3-4be9-b5d8-3e7452396e0e", 
			"BINARY_INPUT_{0} LB", 
			"BitEnumeration BINARY_ERRORS_1 LB",1)]
		[EnumEntryHelp("Briririx.ZenraFen.DeviceModel.Strings",
			"BinaryErrorsEnum.BINARY_INPUT_LB.Help",
			"c161fc51-f2e4-4ff2-9fc1-93e0e1d3ce30",
			"BINARY_INPUT_{0} LB",
			"Help BitEnumeration BINARY_ERRORS_1 LB", 1)]
        BINARY_INPUT_1_LB	= 0x0001,

        /// <summary>
        /// Input 1 SC is bit 1, 0x0002, so a value of 0x0003 means both conditions of input 1 are
        /// set.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", 
			"BinaryErrorsEnum.BINARY_INPUT_SC", 
			"58926d68-fdd6-4f95-bdc5-c8fe9189a799", 
			"BINARY_INPUT_{0} SC", 
			"BitEnumeration BINARY_ERRORS_1 SC", 1)]
		[EnumEntryHelp("Briririx.ZenraFen.DeviceModel.Strings", 
			"BinaryErrorsEnum.BINARY_INPUT_SC.Help", 
			"c4b71a44-b542-4f66-8733-10938d618b26", 
			"BINARY_INPUT_{0} SC", 
			"Help BitEnumeration BINARY_ERRORS_1 SC", 1)]
        BINARY_INPUT_1_SC = 0x0002,

        /// <summary>
        /// Input 2 LB is 1 &lt;&lt; (2*2 - 2) = 0x0004. The description switches to BINARY_ERRORS_2
        /// while the key stays the shared LB key.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", 
			"BinaryErrorsEnum.BINARY_INPUT_LB", 
			"d616deab-a52f-4957-a544-39e8671bb90f", 
			"BINARY_INPUT_{0} LB", 
			"BitEnumeration BINARY_ERRORS_2 LB", 2)]
		[EnumEntryHelp("Briririx.ZenraFen.DeviceModel.Strings", 
			"BinaryErrorsEnum.BINARY_INPUT_LB.Help", 
			"0b6e3e69-5abe-4854-82d5-e3ffb978171a",
			"BINARY_INPUT_{0} LB",
			"Help BitEnumeration BINARY_ERRORS_2 LB", 2)]
        BINARY_INPUT_2_LB	= 0x0004,

        /// <summary>
        /// Input 2 SC is 1 &lt;&lt; (2*2 - 1) = 0x0008, so value &amp; 0x000C isolates input 2.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", 
			"BinaryErrorsEnum.BINARY_INPUT_SC", 
			"7b52034b-dab4-4c01-ac55-8b0e283e1b87", 
			"BINARY_INPUT_{0} SC", 
			"BitEnumeration BINARY_ERRORS_2 SC", 2)]
		[EnumEntryHelp("Briririx.ZenraFen.DeviceModel.Strings", 
			"BinaryErrorsEnum.BINARY_INPUT_SC.Help", 
			"e8591651-6db9-439f-80d6-30398623348c", 
			"BINARY_INPUT_{0} SC", 
			"Help BitEnumeration BINARY_ERRORS_2 SC", 2)]
        BINARY_INPUT_2_SC = 0x0008,

        /// <summary>
        /// Input 3 LB is 1 &lt;&lt; 4 = 0x0010, the first bit of the second hex digit.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", 
			"BinaryErrorsEnum.BINARY_INPUT_LB", 
			"68324774-2122-46c8-8465-a225363abb6a", 
			"BINARY_INPUT_{0} LB", 
			"BitEnumeration BINARY_ERRORS_3 LB", 3)]
		[EnumEntryHelp("Briririx.ZenraFen.DeviceModel.Strings", 
			"BinaryErrorsEnum.BINARY_INPUT_LB.Help", 
			"1c02bec9-fb83-4bb4-932b-d5e398cc1cc2", 
			"BINARY_INPUT_{0} LB", 
			"Help BitEnumeration BINARY_ERRORS_3 LB", 3)]
        BINARY_INPUT_3_LB	= 0x0010,

        /// <summary>
        /// Input 3 SC is 1 &lt;&lt; 5 = 0x0020. Shifting a value right by 4 and masking with 0x3
        /// gives input 3's pair as a number from 0 to 3.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", 
			"BinaryErrorsEnum.BINARY_INPUT_SC", 
			"42b7f7a0-147c-451b-983f-8a28df7ee91e", 
			"BINARY_INPUT_{0} SC", 
			"BitEnumeration BINARY_ERRORS_3 SC", 3)]
		[EnumEntryHelp("Briririx.ZenraFen.DeviceModel.Strings", 
			"BinaryErrorsEnum.BINARY_INPUT_SC.Help", 
			"6a8b1be9-3603-4200-982d-6a322e1191f7", 
			"BINARY_INPUT_{0} SC", 
			"Help BitEnumeration BINARY_ERRORS_3 SC", 3)]
        BINARY_INPUT_3_SC = 0x0020,

        /// <summary>
        /// Input 4 LB is 1 &lt;&lt; 6 = 0x0040; together with input 3 it fills that digit as 0x50
        /// for both LB bits.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", 
			"BinaryErrorsEnum.BINARY_INPUT_LB", 
			"61b09dd9-df41-491c-bca6-ccf9e3d336d3", 
			"BINARY_INPUT_{0} LB", 
			"BitEnumeration BINARY_ERRORS_4 LB", 4)]
		[EnumEntryHelp("Briririx.ZenraFen.DeviceModel.Strings", 
			"BinaryErrorsEnum.BINARY_INPUT_LB.Help", 
			"620e8435-56a7-450b-91c8-d9cd7a7419d4", 
			"BINARY_INPUT_{0} LB", 
			"Help BitEnumeration BINARY_ERRORS_4 LB", 4)]
        BINARY_INPUT_4_LB	= 0x0040,

        /// <summary>
        /// Input 4 SC is 1 &lt;&lt; 7 = 0x0080, the top bit of the low byte, so inputs 1 to 4 all
        /// lie within 0x00FF.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", 
			"BinaryErrorsEnum.BINARY_INPUT_SC", 
			"558c3be1-44e1-460a-8710-bae0b2d3bf02", 
			"BINARY_INPUT_{0} SC", 
			"BitEnumeration BINARY_ERRORS_4 SC", 4)]
		[EnumEntryHelp("Briririx.ZenraFen.DeviceModel.Strings", 
			"BinaryErrorsEnum.BINARY_INPUT_SC.Help", 
			"53216ab8-d0ef-4998-bd85-b2269dd8c63d", 
			"BINARY_INPUT_{0} SC", 
			"Help BitEnumeration BINARY_ERRORS_4 SC", 4)]
        BINARY_INPUT_4_SC = 0x0080,

        /// <summary>
        /// Input 5 LB is 1 &lt;&lt; 8 = 0x0100, the first bit of the high byte, where inputs 5 to 8
        /// repeat the pattern of the low byte.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", 
			"BinaryErrorsEnum.BINARY_INPUT_LB", 
			"1bc63001-4668-410a-af29-4cfb91a06f11", 
			"BINARY_INPUT_{0} LB", 
			"BitEnumeration BINARY_ERRORS_5 LB", 5)]
		[EnumEntryHelp("Briririx.ZenraFen.DeviceModel.Strings", 
			"BinaryErrorsEnum.BINARY_INPUT_LB.Help", 
			"8490319d-6373-4f76-833e-c2c571748fbe", 
			"BINARY_INPUT_{0} LB", 
			"Help BitEnumeration BINARY_ERRORS_5 LB", 5)]
        BINARY_INPUT_5_LB	= 0x0100,

        /// <summary>
        /// Input 5 SC is 1 &lt;&lt; 9 = 0x0200; for example, 0x0300 reads as BINARY_INPUT_5_LB,
        /// BINARY_INPUT_5_SC.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", 
			"BinaryErrorsEnum.BINARY_INPUT_SC", 
			"d2106d55-8a44-4287-8ce6-7df1ea6c9c0f", 
			"BINARY_INPUT_{0} SC", 
			"BitEnumeration BINARY_ERRORS_5 SC", 5)]
		[EnumEntryHelp("Briririx.ZenraFen.DeviceModel.Strings", 
			"BinaryErrorsEnum.BINARY_INPUT_SC.Help", 
			"426b9442-55e2-495b-8b6c-3e2c4bb832cc", 
			"BINARY_INPUT_{0} SC", 
			"Help BitEnumeration BINARY_ERRORS_5 SC", 5)]
        BINARY_INPUT_5_SC = 0x0200,

        /// <summary>
        /// Input 6 LB is 1 &lt;&lt; 10 = 0x0400, and its trailing argument is 6.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", 
			"BinaryErrorsEnum.BINARY_INPUT_LB", 
			"17c49e5c-d790-43fa-89b7-d4b7598add73", 
			"BINARY_INPUT_{0} LB", 
			"BitEnumeration BINARY_ERRORS_6 LB", 6)]
		[EnumEntryHelp("Briririx.ZenraFen.DeviceModel.Strings", 
			"BinaryErrorsEnum.BINARY_INPUT_LB.Help", 
			"bdb0b895-16d6-4012-8a37-99971ba9bc21", 
			"BINARY_INPUT_{0} LB", 
			"Help BitEnumeration BINARY_ERRORS_6 LB", 6)]
        BINARY_INPUT_6_LB	= 0x0400,

        /// <summary>
        /// Input 6 SC is 1 &lt;&lt; 11 = 0x0800, and (value &gt;&gt; 10) &amp; 0x3 isolates input
        /// 6.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", 
			"BinaryErrorsEnum.BINARY_INPUT_SC", 
			"4a493bc5-403e-4509-9173-e8e69a0e9aac", 
			"BINARY_INPUT_{0} SC", 
			"BitEnumeration BINARY_ERRORS_6 SC", 6)]
		[EnumEntryHelp("Briririx.ZenraFen.DeviceModel.Strings", 
			"BinaryErrorsEnum.BINARY_INPUT_SC.Help", 
			"57735f0e-2f36-4ab8-9238-54c7262dd2d5", 
			"BINARY_INPUT_{0} SC", 
			"Help BitEnumeration BINARY_ERRORS_6 SC", 6)]
        BINARY_INPUT_6_SC = 0x0800,

        /// <summary>
        /// Input 7 LB is 1 &lt;&lt; 12 = 0x1000; its label and help use the LB key with argument 7.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", 
			"BinaryErrorsEnum.BINARY_INPUT_LB", 
			"9d29942b-660b-44c0-b6b5-9598d247e1ec", 
			"BINARY_INPUT_{0} LB", 
			"BitEnumeration BINARY_ERRORS_7 LB", 7)]
		[EnumEntryHelp("Briririx.ZenraFen.DeviceModel.Strings", 
			"BinaryErrorsEnum.BINARY_INPUT_LB.Help", 
			"014cd009-6233-4fd9-ac0e-1596b059aa43", 
			"BINARY_INPUT_{0} LB", 
			"Help BitEnumeration BINARY_ERRORS_7 LB", 7)]
        BINARY_INPUT_7_LB	= 0x1000,

        /// <summary>
        /// Input 7 SC is 1 &lt;&lt; 13 = 0x2000, with the SC key and argument 7.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", 
			"BinaryErrorsEnum.BINARY_INPUT_SC", 
			"f14fe97a-be6f-480f-9a08-33d3ce833222",
			"BINARY_INPUT_{0} SC", 
			"BitEnumeration BINARY_ERRORS_7 SC", 7)]
		[EnumEntryHelp("Briririx.ZenraFen.DeviceModel.Strings", 
			"BinaryErrorsEnum.BINARY_INPUT_SC.Help", 
			"243c6a1c-32aa-4f12-9238-2decec591cca", 
			"BINARY_INPUT_{0} SC", 
			"Help BitEnumeration BINARY_ERRORS_7 SC", 7)]
        BINARY_INPUT_7_SC = 0x2000,

        /// <summary>
        /// Input 8 LB is 1 &lt;&lt; 14 = 0x4000; the LB bits of all eight inputs add up to 0x5555.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", 
			"BinaryErrorsEnum.BINARY_INPUT_LB", 
			"1127c955-2a25-461a-858e-1d905c1b3a94",
			"BINARY_INPUT_{0} LB",
			"BitEnumeration BINARY_ERRORS_8 LB", 8)]
		[EnumEntryHelp("Briririx.ZenraFen.DeviceModel.Strings", 
			"BinaryErrorsEnum.BINARY_INPUT_LB.Help", 
			"01f3fa67-a061-4ae5-932c-0b72e8daba04", 
			"BINARY_INPUT_{0} LB", 
			"Help BitEnumeration BINARY_ERRORS_8 LB", 8)]
        BINARY_INPUT_8_LB = 0x4000,

        /// <summary>
        /// Input 8 SC is 1 &lt;&lt; 15 = 0x8000, the highest defined bit. The SC bits of all eight
        /// inputs add up to 0xAAAA, and no bit above 0xFFFF is named.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", 
			"BinaryErrorsEnum.BINARY_INPUT_SC", 
			"dfbaa69b-f098-4fb6-965f-c35610656690", 
			"BINARY_INPUT_{0} SC", 
			"BitEnumeration BINARY_ERRORS_8 SC", 8)]
		[EnumEntryHelp("Briririx.ZenraFen.DeviceModel.Strings", 
			"BinaryErrorsEnum.BINARY_INPUT_SC.Help", 
			"b9d624df-cfdb-44e2-84f7-6e0d2ca589fc", 
			"BINARY_INPUT_{0} SC", 
			"Help BitEnumeration BINARY_ERRORS_8 SC", 8)]
        BINARY_INPUT_8_SC = 0x8000,
	} 
}
