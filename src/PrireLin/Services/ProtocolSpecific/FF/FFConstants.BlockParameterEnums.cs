/*
 * Defines bit-flag and value enumerations for the function-block parameters whose label
 * descriptions name IO_OPTS, FAULT_STATE, FSTATE_STATUS and MO_OPTS. Each member carries
 * localizable label and help entries. The three [Flags] enums give each member exactly one bit of
 * a uint, so a raw parameter value is tested by masking and built by OR-ing members. EFaultState
 * is instead a plain int-backed set of mutually exclusive states with consecutive values. Every
 * member has an EnumEntryLabel and an EnumEntryHelp attribute naming the same resource set, a key,
 * an identifier, a default text and a description; some add an integer matching a {0} in the
 * default text.
 */
namespace PrireLin.Services.ProtocolSpecific.FF
{
	using System;
	using System.Xml.Serialization;
	using PrireLin.Infrastructure.Helper;

	/// <summary>
	/// Each member is one bit, from bit 0 (1U) to bit 15 (32768U), so all sixteen together are
	/// 0xFFFF. For example, Invert | LowCutoff is 1 | 1024 = 1025, and testing a raw value for
	/// TrackInLo masks with 8. No member is named for bits 16 to 31 of the uint.
	/// </summary>
	[Flags]
	public enum EIoOpts : uint
	{
		/// <summary>
		/// Bit 0, value 1. The help key is the label key with .Help appended, and that pattern
		/// holds for every member in these enums.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EIoOpts.Invert", "a6538d13-caf0-4575-8627-4815142c5b2c", "Invert", "BitEnumeration IO_OPTS")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EIoOpts.Invert.Help", "de92fd40-94c6-421c-a2c9-89c6fb37825e", "Invert", "Help BitEnumeration IO_OPTS")]
			Invert				= 1U		// bit 0
		,
		/// <summary>
		/// Bit 1, value 2. Its default text pairs SP-PV tracking with Man, while TrackInLo at bit 3
		/// is the LO counterpart.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EIoOpts.TrackInMan", "68bee517-2013-49da-a2db-578645e5e84c", "SP-PV Track in Man", "BitEnumeration IO_OPTS")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EIoOpts.TrackInMan.Help", "c030b515-51e0-4144-943e-8652847aec52", "SP-PV Track in Man", "Help BitEnumeration IO_OPTS")]
			TrackInMan			= 2U		// bit 1
		,
		/// <summary>
		/// Reserved bits share the single key EIoOpts.Reserved with a {0} default text, and the
		/// trailing integer 2 equals this member's bit position. EnumEntryVisible(false) marks the
		/// entry as not visible, which no named option in this enum carries.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EIoOpts.Reserved", "50df9827-9943-4c8a-b50f-44b5dd380336", "Reserved {0}", "BitEnumeration IO_OPTS Bit 2", 2)]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EIoOpts.Reserved.Help", "7e0397c7-0ec8-45aa-bde2-cd6bcfd9f894", "Reserved {0}", "Help BitEnumeration IO_OPTS Bit 2", 2)]
		[EnumEntryVisible(false)]
			Reserved2					= 4U		// bit 2
		,
		/// <summary>
		/// Bit 3, value 8. Bit 2 between this and TrackInMan is the reserved entry above, so the
		/// named values skip 4.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EIoOpts.TrackInLo", "f6f0916d-7f61-4fb8-be56-bab8164c8117", "SP-PV Track in LO", "BitEnumeration IO_OPTS")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EIoOpts.TrackInLo.Help", "1c38bf60-971e-4575-a1ee-82e65d3dd34b", "SP-PV Track in LO", "Help BitEnumeration IO_OPTS")]
        TrackInLo				= 8U		// bit 3
		,
		/// <summary>
		/// Bit 4, value 16, the last option inside the low nibble.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EIoOpts.TrackRetainedTarget", "f3af5d62-869b-4707-befc-89fdb61b0f7d", "SP Track retained target", "BitEnumeration IO_OPTS")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EIoOpts.TrackRetainedTarget.Help", "65625cd6-f08f-41f4-9a6a-d9228bbb1bca", "SP Track retained target", "Help BitEnumeration IO_OPTS")]
			TrackRetainedTarget		= 16U		// bit 4
		,
		/// <summary>
		/// Bit 5, value 32, written in hex as 0x0020 by the trailing comment.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EIoOpts.IncreaseToClose", "1f561aa6-f872-452e-a3b0-250b9d306ac4", "Increase to close", "BitEnumeration IO_OPTS")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EIoOpts.IncreaseToClose.Help", "6f282bea-e7a2-43e3-8ba5-b932695f0360", "Increase to close", "Help BitEnumeration IO_OPTS")]
			IncreaseToClose		= 32U		// Bit 5: 0x0020
		,
		/// <summary>
		/// Bits 6 to 8 are the three fault-state options of this enum, values 64, 128 and 256,
		/// which combined give 448.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EIoOpts.FaultStateToValue", "8d71ad07-31f2-4a16-b4d8-78390abe469e", "Fault state to value", "BitEnumeration IO_OPTS")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EIoOpts.FaultStateToValue.Help", "0e0a7362-a746-410f-ad2f-8bd8326a0642", "Fault state to value", "Help BitEnumeration IO_OPTS")]
			FaultStateToValue	= 64U		// Bit 6
		,
		/// <summary>
		/// Bit 7, value 128, the top bit of the low byte.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EIoOpts.UseFaultStateValueOnRestart", "072f0276-07c8-4295-9cd6-72640b17ce1c", "Use fault state value on restart", "BitEnumeration IO_OPTS")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EIoOpts.UseFaultStateValueOnRestart.Help", "a7bf9a06-59ad-4966-82d6-1cb571b9800d", "Use fault state value on restart", "Help BitEnumeration IO_OPTS")]
			UseFaultStateValueOnRestart	= 128U		// Bit 7
		,
		/// <summary>
		/// Bit 8, value 256, the first option above the low byte, so storing these flags needs at
		/// least 16 bits.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EIoOpts.TargetToManIfFaultState", "69ab3787-5b8b-4d99-97d8-35e3bdd6437d", "Target to Man if Fault State activated", "BitEnumeration IO_OPTS")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EIoOpts.TargetToManIfFaultState.Help", "4672c62e-1ec2-4dfa-b287-a6001c7314e7", "Target to Man if Fault State activated", "Help BitEnumeration IO_OPTS")]
			TargetToManIfFaultState	= 256U		// Bit 8
		,
		/// <summary>
		/// Bit 9, value 512.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EIoOpts.UsePVForBkcalOut", "1fe50039-1636-430d-8f17-847b7f921394", "Use PV for BKCAL_OUT", "BitEnumeration IO_OPTS")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EIoOpts.UsePVForBkcalOut.Help", "5ae66482-f60a-4578-9295-cf885c0a71b6", "Use PV for BKCAL_OUT", "Help BitEnumeration IO_OPTS")]
			UsePVForBkcalOut	= 512U		// Bit 9
		,
		/// <summary>
		/// Bit 10, value 1024.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EIoOpts.LowCutoff", "855ad063-4c16-4e3d-8537-1a4770677d2d", "Low cutoff", "BitEnumeration IO_OPTS")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EIoOpts.LowCutoff.Help", "8dec77ab-0927-4909-a40f-8c52c9ff86e5", "Low cutoff", "Help BitEnumeration IO_OPTS")]
			LowCutoff			= 1024U		// Bit 10
		,
		/// <summary>
		/// Bit 11, value 2048, labelled through the shared Reserved key with 11 as its integer.
		/// This entry has no EnumEntryVisible(false), whereas reserved bits 2, 13, 14 and 15 do.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EIoOpts.Reserved", "28280112-b5a4-44c6-9349-734a30ae2098", "Reserved {0}", "BitEnumeration IO_OPTS Bit 11", 11)]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EIoOpts.Reserved.Help", "83abf3c2-eb25-46c0-a9db-0c49617b6068", "Reserved {0}", "Help BitEnumeration IO_OPTS Bit 11", 11)]
			Reserved11			= 2048U		// Bit 11
		,
		/// <summary>
		/// Bit 12, value 4096, the highest named option; every bit above it is a reserved entry.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EIoOpts.UnitsConversion", "a74720c4-8425-44ea-9901-bcb83f02df25", "Units Conversion", "BitEnumeration IO_OPTS")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EIoOpts.UnitsConversion.Help", "70cd206a-601a-4bcf-a09d-70b5a01a2886", "Units Conversion", "Help BitEnumeration IO_OPTS")]
			UnitsConversion		= 4096U		// Bit 12
		,
		/// <summary>
		/// Bits 13 to 15 are reserved and hidden. Each passes its own bit number as the integer
		/// argument, so the three entries differ only by that number and their identifiers.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EIoOpts.Reserved", "c7f96e70-248b-4611-a01e-5a919e46b9ae", "Reserved {0}", "BitEnumeration IO_OPTS Bit 13", 13)]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EIoOpts.Reserved.Help", "7b438917-3400-4cd8-84b9-7cbb01c5408a",  "Reserved {0}", "Help BitEnumeration IO_OPTS Bit 13", 13)]
		[EnumEntryVisible(false)]
			Reserved13			= 8192U		// Bit 13
		,
		/// <summary>
		/// Bit 14, value 16384.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EIoOpts.Reserved", "ee547c94-124d-4f4a-a47b-9fdc7e020abb", "Reserved {0}", "BitEnumeration IO_OPTS Bit 14", 14)]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EIoOpts.Reserved.Help", "86c4b497-f23e-43bd-8f73-bb6c213b288b",  "Reserved {0}", "Help BitEnumeration IO_OPTS Bit 14", 14)]
		[EnumEntryVisible(false)]
			Reserved14			= 16384U	// Bit 14
		,
		/// <summary>
		/// Bit 15, value 32768, the top bit of the 16-bit range this enum covers.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EIoOpts.Reserved", "7e7f3459-c20d-46ab-9f4f-d72a50e6d6bc", "Reserved {0}", "BitEnumeration IO_OPTS Bit 15", 15)]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EIoOpts.Reserved.Help", "10a91e15-a548-461a-8aad-6f11777b3a66",  "Reserved {0}", "Help BitEnumeration IO_OPTS Bit 15", 15)]
		[EnumEntryVisible(false)]
			Reserved15			= 32768U	// Bit 15
	}

	/// <summary>
	/// Not [Flags]: the members are mutually exclusive values 0, 1 and 2. Clear and Active take
	/// their numbers implicitly from Uninitialized = 0, so default(EFaultState) is Uninitialized. A
	/// cast from any other int yields an unnamed value rather than an error.
	/// </summary>
	public enum EFaultState : int
	{
		/// <summary>
		/// Value 0. Label and help default texts are the same string here, as they are for Clear
		/// and Active.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EFaultState.Uninitialized", "1b136426-babe-4844-b1b9-d1cfad9dc0da", "Unintialized", "EFaultState for FAULT_STATE")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EFaultState.Uninitialized.Help", "25567109-a1ba-4211-a5c1-2884a49af3a3", "Unintialized", "EFaultState for FAULT_STATE")]
			Uninitialized = 0
		,
		/// <summary>
		/// Implicitly 1, one more than Uninitialized. Inserting a member above it would renumber
		/// both Clear and Active.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EFaultState.Clear", "056fc976-0417-42ab-87be-4638c4ddf164", "Clear", "EFaultState for FAULT_STATE")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EFaultState.Clear.Help", "6e98524d-3e40-457d-ba4e-b8cbb995416f", "Clear", "EFaultState for FAULT_STATE")]
			Clear
		,
		/// <summary>
		/// Implicitly 2, the highest defined state.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EFaultState.Active", "c1adeb61-27be-4ac7-af9e-4f6a4331a84c", "Active", "EFaultState for FAULT_STATE")]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EFaultState.Active.Help", "24d707d7-cfc0-46b9-a048-e4a8b7d32ca8", "Active", "EFaultState for FAULT_STATE")]
			Active
	}

	/// <summary>
	/// One bit per value slot, Value1 to Value8 in bits 0 to 7. The label integer is 1-based while
	/// the bit is 0-based, so Value3 has index 3 and mask 4. A raw byte 0x05 decodes as Value1 |
	/// Value3.
	/// </summary>
	[Flags]
	public enum EFStateStatus : uint
	{
		/// <summary>
		/// All eight entries share the key EFStateStatus.Value and differ only in the integer 1 to
		/// 8, which matches the {0} in the default text.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EFStateStatus.Value", "3827555c-3523-461a-8791-ba099785b0a6", "Value {0} is in Faultstate", "BitEnumeration FSTATE_STATUS", 1)]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EFStateStatus.Value.Help", "87b14ff8-b329-4a3f-bed0-7392ffed0197", "Value {0} is in Faultstate", "Help BitEnumeration FSTATE_STATUS", 1)]
			Value1  = 1U 
		,
		/// <summary>
		/// Slot 2, mask 2 (bit 1).
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EFStateStatus.Value", "910a535b-1af2-43a5-844a-cd52efb5452a", "Value {0} is in Faultstate", "BitEnumeration FSTATE_STATUS", 2)]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EFStateStatus.Value.Help", "1d626433-8bec-4153-9c0d-6b19d4228776", "Value {0} is in Faultstate", "Help BitEnumeration FSTATE_STATUS", 2)]
			Value2  = 2U
		,
		/// <summary>
		/// Slot 3, mask 4 (bit 2).
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EFStateStatus.Value", "16cd72ee-b26c-4ab8-b7f3-d0a39948dea6", "Value {0} is in Faultstate", "BitEnumeration FSTATE_STATUS", 3)]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EFStateStatus.Value.Help", "7b95f91c-f439-467e-b1a0-4821087c11fa", "Value {0} is in Faultstate", "Help BitEnumeration FSTATE_STATUS", 3)]
			Value3  = 4U
		,
		/// <summary>
		/// Slot 4, mask 8 (bit 3).
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EFStateStatus.Value", "54e25d80-e10f-40a4-b592-4522550fef3c", "Value {0} is in Faultstate", "BitEnumeration FSTATE_STATUS", 4)]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EFStateStatus.Value.Help", "204518c8-c2ea-4ae3-aa8c-f2a5e9a8d5d2", "Value {0} is in Faultstate", "Help BitEnumeration FSTATE_STATUS", 4)]
			Value4  = 8U
		,
		/// <summary>
		/// Slot 5, mask 16 (bit 4).
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EFStateStatus.Value", "57c22844-5f0c-4839-87e1-ee20b00f16d0", "Value {0} is in Faultstate", "BitEnumeration FSTATE_STATUS", 5)]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EFStateStatus.Value.Help", "30382748-eb67-4c5f-bb6a-3fa4245a3da7", "Value {0} is in Faultstate", "Help BitEnumeration FSTATE_STATUS", 5)]
			Value5  = 16U
		,
		/// <summary>
		/// Slot 6, mask 32 (bit 5).
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EFStateStatus.Value", "0e4fa554-d6ab-429d-8e3c-35909a601670", "Value {0} is in Faultstate", "BitEnumeration FSTATE_STATUS", 6)]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EFStateStatus.Value.Help", "1f2e6b75-2f7a-4be2-a7a1-eb9e2e5b34d7", "Value {0} is in Faultstate", "Help BitEnumeration FSTATE_STATUS", 6)]
			Value6  = 32U
		,
		/// <summary>
		/// Slot 7, mask 64 (bit 6).
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EFStateStatus.Value", "d8dc64cb-a4f1-49d1-84a2-a9047fd0dcc8", "Value {0} is in Faultstate", "BitEnumeration FSTATE_STATUS", 7)]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EFStateStatus.Value.Help", "eef0d72b-b146-4c37-9a10-dadc6ec23513", "Value {0} is in Faultstate", "Help BitEnumeration FSTATE_STATUS", 7)]
			Value7  = 64U
		,
		/// <summary>
		/// Slot 8, mask 128, the top bit of the low byte. No member of this enum uses bits above 7.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EFStateStatus.Value", "820fc9d5-cd17-4d90-935c-c759e33258ef", "Value {0} is in Faultstate", "BitEnumeration FSTATE_STATUS", 8)]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EFStateStatus.Value.Help", "3d56aa34-fbb8-44e3-99d5-30998408c61a", "Value {0} is in Faultstate", "Help BitEnumeration FSTATE_STATUS", 8)]
			Value8  = 128U
	}

	/// <summary>
	/// The low byte holds Value1 to Value8 and the high byte holds Restart1 to Restart8, so
	/// RestartN equals ValueN shifted left by 8; for example, Restart3 is 4 &lt;&lt; 8 = 1024.
	/// Value2 | Restart2 gives 2 | 512 = 514, and (raw &gt;&gt; 8) &amp; 0xFF lines the restart
	/// bits up in the same slot order as the low byte.
	/// </summary>
	[Flags]
	public enum EMoOpts : uint
	{
		/// <summary>
		/// Value entries share the key EMoOpts.Value, and the integers 1 to 8 match the {0} in both
		/// label and help defaults. Slot 1 is bit 0, value 1.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EMoOpts.Value", "f7b0b283-9fa1-4248-877b-4b975943f89b", "Faulstate on Value {0}", "BitEnumeration MO_OPTS", 1)]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EMoOpts.Value.Help", "92d0cf61-ff15-4d55-9360-e03c2aab37e5", "Use Faultstate on Value {0}", "Help BitEnumeration MO_OPTS", 1)]
			Value1  = 1U 
		,
		/// <summary>
		/// Slot 2, mask 2, paired with Restart2 at 512.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EMoOpts.Value", "0a955c11-6245-49f0-9b6e-bddf26aa43cb", "Faulstate on Value {0}", "BitEnumeration MO_OPTS", 2)]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EMoOpts.Value.Help", "b061f659-c595-4a8e-8df0-561db2c08a0f", "Use Faultstate on Value {0}", "Help BitEnumeration MO_OPTS", 2)]
			Value2  = 2U
		,
		/// <summary>
		/// Slot 3, mask 4, paired with Restart3 at 1024.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EMoOpts.Value", "2e6d4b13-112e-4451-a739-f046f61a9293", "Faulstate on Value {0}", "BitEnumeration MO_OPTS", 3)]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EMoOpts.Value.Help", "64a409fd-4f93-428b-b890-daf3e1214b38", "Use Faultstate on Value {0}", "Help BitEnumeration MO_OPTS", 3)]
			Value3  = 4U
		,
		/// <summary>
		/// Slot 4, mask 8, paired with Restart4 at 2048.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EMoOpts.Value", "db93fe5c-e67a-4b11-800f-4bccb5e5a642", "Faulstate on Value {0}", "BitEnumeration MO_OPTS", 4)]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EMoOpts.Value.Help", "6bbd7fad-ed8f-47a0-a00d-9089e5fefccd", "Use Faultstate on Value {0}", "Help BitEnumeration MO_OPTS", 4)]
			Value4  = 8U
		,
		/// <summary>
		/// Slot 5, mask 16, paired with Restart5 at 4096.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EMoOpts.Value", "288f91a6-e623-4c84-8273-6643e427ff35", "Faulstate on Value {0}", "BitEnumeration MO_OPTS", 5)]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EMoOpts.Value.Help", "1a5eb3bf-a8ba-42e1-b092-e3b7c0480d82", "Use Faultstate on Value {0}", "Help BitEnumeration MO_OPTS", 5)]
			Value5  = 16U
		,
		/// <summary>
		/// Slot 6, mask 32, paired with Restart6 at 8192.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EMoOpts.Value", "03f9cdf7-4163-4549-8b6e-cc9279d8172c", "Faulstate on Value {0}", "BitEnumeration MO_OPTS", 6)]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EMoOpts.Value.Help", "e8ab3b06-0759-47ee-b201-c86841d646c7", "Use Faultstate on Value {0}", "Help BitEnumeration MO_OPTS", 6)]
			Value6  = 32U
		,
		/// <summary>
		/// Slot 7, mask 64, paired with Restart7 at 16384.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EMoOpts.Value", "9208a3b8-5c78-4b66-8d3f-aea48ab0613d", "Faulstate on Value {0}", "BitEnumeration MO_OPTS", 7)]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EMoOpts.Value.Help", "9623edf2-c7d0-412b-b533-b701a57e6021", "Use Faultstate on Value {0}", "Help BitEnumeration MO_OPTS", 7)]
			Value7  = 64U
		,
		/// <summary>
		/// Slot 8, mask 128, the last bit of the value byte; the next member starts the restart
		/// byte.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EMoOpts.Value", "40e83165-a587-49d3-93ae-d6de81d4522c", "Faulstate on Value {0}", "BitEnumeration MO_OPTS", 8)]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EMoOpts.Value.Help", "0178ef03-ae32-4f61-9d42-ffa9f81b00fd", "Use Faultstate on Value {0}", "Help BitEnumeration MO_OPTS", 8)]
			Value8  = 128U
		,
		/// <summary>
		/// Restart entries start the slot numbering again at 1 under the key EMoOpts.Restart, so
		/// the integer here is 1 although the bit is 8 (256).
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EMoOpts.Restart", "fa5c52c4-c92a-405e-830d-3ac9b22002cd", "Faulstate Value on restart {0}", "BitEnumeration MO_OPTS", 1)]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EMoOpts.Restart.Help", "3dd0964e-6f67-4490-a3ce-63eccabbe4f4", "Use Faultstate Value on restart {0}", "Help BitEnumeration MO_OPTS", 1)]
			Restart1  = 256U 
		,
		/// <summary>
		/// Slot 2, bit 9, value 512, equal to Value2 &lt;&lt; 8.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EMoOpts.Restart", "1f522196-c9ac-420f-8b37-41211b31b160", "Faulstate Value on restart {0}", "BitEnumeration MO_OPTS", 2)]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EMoOpts.Restart.Help", "53dfb71b-3d6c-4eb4-9a5a-2c87b0a512d5", "Use Faultstate Value on restart {0}", "Help BitEnumeration MO_OPTS", 2)]
			Restart2  = 512U
		,
		/// <summary>
		/// Slot 3, bit 10, value 1024.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EMoOpts.Restart", "0e20116d-e149-4b2c-8539-b47834db2919", "Faulstate Value on restart {0}", "BitEnumeration MO_OPTS", 3)]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EMoOpts.Restart.Help", "84d541d3-8227-4b2e-91c7-ac52f8898de9", "Use Faultstate Value on restart {0}", "Help BitEnumeration MO_OPTS", 3)]
			Restart3  = 1024U
		,
		/// <summary>
		/// Slot 4, bit 11, value 2048.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EMoOpts.Restart", "5d8249d7-dcdd-4c3f-b009-def4c93caab5", "Faulstate Value on restart {0}", "BitEnumeration MO_OPTS", 4)]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EMoOpts.Restart.Help", "53cfec8a-9747-41f1-b654-6c2a5f98ae9f", "Use Faultstate Value on restart {0}", "Help BitEnumeration MO_OPTS", 4)]
			Restart4  = 2048U
		,
		/// <summary>
		/// Slot 5, bit 12, value 4096.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EMoOpts.Restart", "105c4ede-80d2-4008-b4f1-b09eb6d2812b", "Faulstate Value on restart {0}", "BitEnumeration MO_OPTS", 5)]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EMoOpts.Restart.Help", "915d839a-2cdb-46f2-9971-e248782b1743", "Use Faultstate Value on restart {0}", "Help BitEnumeration MO_OPTS", 5)]
			Restart5  = 4096U
		,
		/// <summary>
		/// Slot 6, bit 13, value 8192.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EMoOpts.Restart", "e4c64fc9-bb97-407b-806d-8e68ad4bc13f", "Faulstate Value on restart {0}", "BitEnumeration MO_OPTS", 6)]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EMoOpts.Restart.Help", "64148887-bfd1-4730-80cb-071931434fff", "Use Faultstate Value on restart {0}", "Help BitEnumeration MO_OPTS", 6)]
			Restart6  = 8192U
		,
		/// <summary>
		/// Slot 7, bit 14, value 16384.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EMoOpts.Restart", "e5cea98a-109c-4376-b129-2a2b9d4a40e7", "Faulstate Value on restart {0}", "BitEnumeration MO_OPTS", 7)]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EMoOpts.Restart.Help", "9806b720-f514-4e3b-b536-e8f48272a2a1", "Use Faultstate Value on restart {0}", "Help BitEnumeration MO_OPTS", 7)]
			Restart7  = 16384U
		,
		/// <summary>
		/// Slot 8, bit 15, value 32768. With every member set, the enum's value is 0xFFFF, and bits
		/// 16 to 31 of the uint stay unnamed.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EMoOpts.Restart", "3afeef30-50c1-453f-94bd-9c4c32e3740d", "Faulstate Value on restart {0}", "BitEnumeration MO_OPTS", 8)]
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EMoOpts.Restart.Help", "2235dbe2-38b0-4fe2-a70f-ed4c2e8ad0a0", "Use Faultstate Value on restart {0}", "Help BitEnumeration MO_OPTS", 8)]
			Restart8  = 32768U
	}
}
