/*
 * Defines a 32-bit flag set in which each member names one block configuration problem, so one
 * uint can carry several problems at once, combined with bitwise OR and tested with bitwise AND or
 * HasFlag. Each member has a label attribute keyed EBlockErrDesc1.<Member> and a help attribute
 * keyed EBlockErrDesc1.<Member>.Help in PrireLin.Services.FF.Strings, and the help text states the
 * rule that was broken. No member has the value 0, so default(EBlockErrDesc1) has no name and
 * formats as "0".
 */
using System;
using PrireLin.Infrastructure.Helper;

namespace PrireLin.Services.ProtocolSpecific.FF
{
	#region Block Err Desc 1

	/// <summary>
	/// BlockErrDesc1
	/// </summary>
	[Flags]
	public enum EBlockErrDesc1 : uint
	{
		/// <summary>
		/// The first flag is 0x00000002, not 0x00000001. A raw value with the lowest bit set keeps
		/// that bit when cast, but no member names it, so ToString falls back to printing the
		/// number.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockErrDesc1.Channel_Not_Init", "6b7bc6e1-c7ec-41d6-8a71-0bc57173f446", "Channel_Not_Init", "BitEnumeration EBlockErrDesc1 Enum")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EBlockErrDesc1.Channel_Not_Init.Help", "47929199-3c38-4aa3-9cc1-6b5086a740a9", "Block channel is uninitialized", "Help BitEnumeration EBlockErrDesc1")]
		Channel_Not_Init = 0x00000002,

		/// <summary>
		/// Each value is a single bit, so combining loses nothing. Wrong_Channel |
		/// Channel_Unit_Mismatch is 0x4 | 0x8 = 0x0000000C, and masking 0x0000000C with 0x00000004
		/// gives back Wrong_Channel alone.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockErrDesc1.Wrong_Channel", "93a156dd-a9b3-40e8-9aec-199350b91471", "Wrong_Channel", "BitEnumeration EBlockErrDesc1 Enum")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EBlockErrDesc1.Wrong_Channel.Help", "550e70f0-6f04-466e-92db-dc6623c74d61", "Block has a wrong channel setting", "Help BitEnumeration EBlockErrDesc1")]
		Wrong_Channel = 0x00000004,

		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockErrDesc1.Channel_Unit_Mismatch", "0a755f5e-66a7-42cd-9a46-37ba0617d5d5", "Channel_Unit_Mismatch", "BitEnumeration EBlockErrDesc1 Enum")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EBlockErrDesc1.Channel_Unit_Mismatch.Help", "b34611ad-869d-4ab6-bbcb-02e0ec924509", "Block channel unit setting error", "Help BitEnumeration EBlockErrDesc1")]
		Channel_Unit_Mismatch = 0x00000008,

		/// <summary>
		/// L_type_Not_Init (0x10) and Wrong_L_type (0x20) are separate bits, so a check of the
		/// L-type must test each one; one being set says nothing about the other.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockErrDesc1.L_type_Not_Init", "9249d2c3-79a6-43b6-bb93-c067bc71bcc2", "L_type_Not_Init", "BitEnumeration EBlockErrDesc1 Enum")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EBlockErrDesc1.L_type_Not_Init.Help", "67797311-ec6b-4465-84a7-9eca9dbcc512", "L-type is uninitialized", "Help BitEnumeration EBlockErrDesc1")]
		L_type_Not_Init = 0x00000010,

		/// <summary>
		/// The help text ties this flag to XD_SCALE and OUT_SCALE, whose own inconsistency flags
		/// follow at 0x40 and 0x80. One value can hold Wrong_L_type together with either of them.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockErrDesc1.Wrong_L_type", "1d2d3dfe-e999-46ef-92fa-244ccc1354c7", "Wrong_L_type", "BitEnumeration EBlockErrDesc1 Enum")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EBlockErrDesc1.Wrong_L_type.Help", "2ff9dbc8-2377-4409-97f5-1fe61858f570", "The direct L-type requires same values in XD_SCALE and OUT_SCALE", "Help BitEnumeration EBlockErrDesc1")]
		Wrong_L_type = 0x00000020,

		/// <summary>
		/// The five *_Scale_Inconsist flags, 0x40 through 0x400, share one help text, so only the
		/// label tells them apart. Their rule is strict: EU_0 = 0 with EU_100 = 0 breaks it, while
		/// EU_0 = 0 with EU_100 = 100 keeps it. The mask for all five is
		/// 0x40|0x80|0x100|0x200|0x400 = 0x7C0.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockErrDesc1.XD_Scale_Inconsist", "e3945300-60ae-43b7-94f8-c504edde236a", "XD_Scale_Inconsist", "BitEnumeration EBlockErrDesc1 Enum")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EBlockErrDesc1.XD_Scale_Inconsist.Help", "75881e5e-c011-49aa-ab21-0411b5124d52", "Value EU_100 should be greater than EU_0", "Help BitEnumeration EBlockErrDesc1")]
		XD_Scale_Inconsist = 0x00000040,

		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockErrDesc1.OUT_Scale_Inconsist", "83eda199-4544-4de0-8d13-18a456c37440", "OUT_Scale_Inconsist", "BitEnumeration EBlockErrDesc1 Enum")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EBlockErrDesc1.OUT_Scale_Inconsist.Help", "5febed01-862d-4d43-a706-89cf9f20c90d", "Value EU_100 should be greater than EU_0", "Help BitEnumeration EBlockErrDesc1")]
		OUT_Scale_Inconsist = 0x00000080,

		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockErrDesc1.PV_Scale_Inconsist", "94fd4d7e-a284-4c7a-abc8-dd860f75ff13", "PV_Scale_Inconsist", "BitEnumeration EBlockErrDesc1 Enum")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EBlockErrDesc1.PV_Scale_Inconsist.Help", "0d693a00-4916-433c-aa68-b5d438935ab0", "Value EU_100 should be greater than EU_0", "Help BitEnumeration EBlockErrDesc1")]
		PV_Scale_Inconsist = 0x00000100,

		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockErrDesc1.TRK_Scale_Inconsist", "1335befd-8f72-4181-a94f-d9b4614694f0", "TRK_Scale_Inconsist", "BitEnumeration EBlockErrDesc1 Enum")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EBlockErrDesc1.TRK_Scale_Inconsist.Help", "03175e70-fce5-4029-85c7-51d36cc72ce8", "Value EU_100 should be greater than EU_0", "Help BitEnumeration EBlockErrDesc1")]
		TRK_Scale_Inconsist = 0x00000200,

		/// <summary>
		/// Each value must stay a distinct bit. Giving a member 0x800, for example, would make it
		/// indistinguishable from Bypass_Not_Init.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockErrDesc1.FF_Scale_Inconsist", "b875c9ed-31ce-4197-859a-f446dc40e97b", "FF_Scale_Inconsist", "BitEnumeration EBlockErrDesc1 Enum")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EBlockErrDesc1.FF_Scale_Inconsist.Help", "02eb2e0f-1c1d-4df4-a694-04953d2300e4", "Value EU_100 should be greater than EU_0", "Help BitEnumeration EBlockErrDesc1")]
		FF_Scale_Inconsist = 0x00000400,

		/// <summary>
		/// Bypass_Not_Init and Shed_Opt_Not_Init report an option that is not set at all, while the
		/// *_Inconsist flags report set values that contradict each other.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockErrDesc1.Bypass_Not_Init", "e0851edb-000e-4315-9f32-0d35f5b13272", "Bypass_Not_Init", "BitEnumeration EBlockErrDesc1 Enum")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EBlockErrDesc1.Bypass_Not_Init.Help", "2b45ceb9-4729-4f0b-8905-a59e66ab9feb", "Bypass is not set", "Help BitEnumeration EBlockErrDesc1")]
		Bypass_Not_Init = 0x00000800,

		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockErrDesc1.Shed_Opt_Not_Init", "f967d307-17bf-49a4-9bc1-b803bc6e6848", "Shed_Opt_Not_Init", "BitEnumeration EBlockErrDesc1 Enum")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EBlockErrDesc1.Shed_Opt_Not_Init.Help", "6c0bd9ed-4439-409e-a13d-16ce022b42a3", "Shed opt is not set", "Help BitEnumeration EBlockErrDesc1")]
		Shed_Opt_Not_Init = 0x00001000,

		/// <summary>
		/// SP_Limits_Inconsist, OUT_Limits_Inconsist and Compensation_Inconsist share a non-strict
		/// rule, unlike the scale flags. Hi_Lim = Lo_Lim = 5 passes, while Hi_Lim = 4 with Lo_Lim =
		/// 5 fails.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockErrDesc1.SP_Limits_Inconsist", "bba8d849-8332-4eab-a1ee-7d2b6b3443d2", "SP_Limits_Inconsist", "BitEnumeration EBlockErrDesc1 Enum")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EBlockErrDesc1.SP_Limits_Inconsist.Help", "78c36bab-edf6-4a6a-a4a6-378e90067aa5", "Hi_Lim should be greater than or equal to Lo_Lim", "Help BitEnumeration EBlockErrDesc1")]
		SP_Limits_Inconsist = 0x00002000,

		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockErrDesc1.OUT_Limits_Inconsist", "f6536ca4-086c-4b3b-b506-1d007c087273", "OUT_Limits_Inconsist", "BitEnumeration EBlockErrDesc1 Enum")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EBlockErrDesc1.OUT_Limits_Inconsist.Help", "12779827-d6ab-4b6a-b956-d9f7b7f740c5", "Hi_Lim should be greater than or equal to Lo_Lim", "Help BitEnumeration EBlockErrDesc1")]
		OUT_Limits_Inconsist = 0x00004000,

		/// <summary>
		/// Arith_Type_Not_Init, Select_Type_Not_Init and Integ_Type_Not_Init sit at 0x8000, 0x10000
		/// and 0x20000. The step from 0x8000 to 0x10000 crosses into the high 16 bits, so storing
		/// the value in a ushort would drop the last two.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockErrDesc1.Arith_Type_Not_Init", "022944c8-397d-4bb0-808f-ed1ae4e106a5", "Arith_Type_Not_Init", "BitEnumeration EBlockErrDesc1 Enum")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EBlockErrDesc1.Arith_Type_Not_Init.Help", "fae64832-96ae-4f97-8f0a-45c5bae5d037", "No arithmetic algorithm is selected", "Help BitEnumeration EBlockErrDesc1")]
		Arith_Type_Not_Init = 0x00008000,

		/// <summary>
		/// The parentheses do not change the value; it is the same single bit as 0x00010000 written
		/// without them.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockErrDesc1.Select_Type_Not_Init", "8e7e67e2-29ee-493a-b640-afe3b3ff2004", "Select_Type_Not_Init", "BitEnumeration EBlockErrDesc1 Enum")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EBlockErrDesc1.Select_Type_Not_Init.Help", "bd1d9ddd-8697-4608-ad86-7596224573d2", "Selector processing type is not initialized", "Help BitEnumeration EBlockErrDesc1")]
		Select_Type_Not_Init = (0x00010000),

		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockErrDesc1.Integ_Type_Not_Init", "cb45d6f6-663d-4e15-8229-06656ab0b7bc", "Integ_Type_Not_Init", "BitEnumeration EBlockErrDesc1 Enum")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EBlockErrDesc1.Integ_Type_Not_Init.Help", "d69ff268-26a1-46b8-a460-08d6094ca76e", "Integration type is not initialized", "Help BitEnumeration EBlockErrDesc1")]
		Integ_Type_Not_Init = 0x00020000,

		/// <summary>
		/// Range_Inconsist's help compares Hi with Lo rather than Hi_Lim with Lo_Lim, but the rule
		/// is likewise non-strict, so Hi equal to Lo is allowed.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockErrDesc1.Range_Inconsist", "65e6ea12-8db9-45b4-8490-38053f9811bb", "Range_Inconsist", "BitEnumeration EBlockErrDesc1 Enum")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EBlockErrDesc1.Range_Inconsist.Help", "22c810e3-c453-4439-b5d6-943e9a630c08", "Hi should be greater than or equal to Lo", "Help BitEnumeration EBlockErrDesc1")]
		Range_Inconsist = 0x00040000,

		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockErrDesc1.Compensation_Inconsist", "191d4608-3261-4b48-9208-1ec28ec12760", "Compensation_Inconsist", "BitEnumeration EBlockErrDesc1 Enum")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EBlockErrDesc1.Compensation_Inconsist.Help", "39a20330-d727-4266-857f-f8e3cdab6e2a", "Hi_Lim should be greater than or equal to Lo_Lim", "Help BitEnumeration EBlockErrDesc1")]
		Compensation_Inconsist = 0x00080000,

		/// <summary>
		/// The X-curve flags sit on adjacent bits, 0x100000 and 0x200000. Swap_2_Not_Init at
		/// 0x800000 splits the Y-curve pair, 0x400000 and 0x1000000. A mask for all four curve
		/// flags is therefore 0x1700000, not a contiguous range.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockErrDesc1.Curve_X_Inconsist", "5c0e6dd7-0919-445e-8f07-79342a32f69b", "Curve_X_Inconsist", "BitEnumeration EBlockErrDesc1 Enum")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EBlockErrDesc1.Curve_X_Inconsist.Help", "fcdaf27d-a35d-44ff-9a22-d8d8fcc98ff7", "Curve X is not continuous", "Help BitEnumeration EBlockErrDesc1")]
		Curve_X_Inconsist = 0x00100000,

		/// <summary>
		/// "Not continuous" and "not monotonic" are separate bits, so one curve can be reported
		/// with both at once.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockErrDesc1.Curve_X_Not_Monoton", "01d018e5-3694-405d-9759-b85bb52d751c", "Curve_X_Not_Monoton", "BitEnumeration EBlockErrDesc1 Enum")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EBlockErrDesc1.Curve_X_Not_Monoton.Help", "82d18d5e-07ed-4581-86e2-ae14041fd925", "Curve X is not monotonic", "Help BitEnumeration EBlockErrDesc1")]
		Curve_X_Not_Monoton = 0x00200000,

		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockErrDesc1.Curve_Y_Inconsist", "8cc2b879-4504-44fc-b75a-f658bf22f6fe", "Curve_Y_Inconsist", "BitEnumeration EBlockErrDesc1 Enum")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EBlockErrDesc1.Curve_Y_Inconsist.Help", "7b2168a6-e0f6-48e6-aa2c-5f3d7d4b7533", "Curve Y is not continuous", "Help BitEnumeration EBlockErrDesc1")]
		Curve_Y_Inconsist = 0x00400000,

		/// <summary>
		/// Swap_2_Not_Init is declared between the two Y-curve flags. Only its bit value, not its
		/// place in the list, decides where it falls in a mask.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockErrDesc1.Swap_2_Not_Init", "af2cad97-8808-40f6-84ef-01647bdb1105", "Swap_2_Not_Init", "BitEnumeration EBlockErrDesc1 Enum")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EBlockErrDesc1.Swap_2_Not_Init.Help", "f4844106-d331-47d9-b2fe-02b52700a72b", "Swap 2 uninitialized", "Help BitEnumeration EBlockErrDesc1")]
		Swap_2_Not_Init = 0x00800000,

		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockErrDesc1.Curve_Y_Not_Monoton", "868709a4-da93-41ff-b6bd-52ca34c6d162", "Curve_Y_Not_Monoton", "BitEnumeration EBlockErrDesc1 Enum")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EBlockErrDesc1.Curve_Y_Not_Monoton.Help", "b76e509e-a6e8-44fb-bbdf-110adfb76b3b", "Curve Y is not monotonic", "Help BitEnumeration EBlockErrDesc1")]
		Curve_Y_Not_Monoton = 0x01000000,

		/// <summary>
		/// 0x80000000 is 2147483648, above int.MaxValue, so this member needs the uint backing
		/// type; with an int backing, the literal would need an unchecked cast. No member lies
		/// between 0x01000000 and 0x80000000, so bits 25 to 30 of a raw value have no name.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EBlockErrDesc1.Period_Of_Exec_is_Zero", "c7a8f38d-2e26-4f34-862a-0618ef821787", "Period_Of_Exec_is_Zero", "BitEnumeration EBlockErrDesc1 Enum")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EBlockErrDesc1.Period_Of_Exec_is_Zero.Help", "a2f1acef-74ce-4ee4-b71e-9e34ecdcf52d", "Period of execution must be greater than zero", "Help BitEnumeration EBlockErrDesc1")]
		Period_Of_Exec_is_Zero = 0x80000000,

	}
}
	#endregion
