/*
 * Reports input faults as single-bit flags so several can be set together; the four bits give
 * values 0 to 15, e.g. a lead breakage with a short circuit reads 4 | 8 = 12.
 */
namespace PrireLin.Services.ProtocolSpecific.Profibus
{

#pragma warning disable 1591


	#region Enum EInputFault

	/// <summary>
	/// Input fault for binary descrete input function blocks
	/// </summary>
	[System.Flags]
	public enum EInputFault : uint
	{
		
		/// <summary>
		/// Bit 0 (value 1); UnderRange and OverRange are separate bits, so both may be set, giving
		/// 3.
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputFault.UnderRange", "5e0c764b-3ca4-47af-bc75-e9f802060214", "Under Range", ".")]
		UnderRange = 1u,
		
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputFault.OverRange", "fe9ffee0-9c26-4356-bf27-a265dfc49029", "Over Range", ".")]
		OverRange = 2u,
		
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputFault.LeadBreakage", "edda5474-d882-4433-b11b-56c548b0e7bf", "Lead Breakage", ".")]
		LeadBreakage = 4u,
		
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputFault.ShortCircuit", "105821aa-2603-428c-9872-c88b5aab2203", "Short Circuit", ".")]
		ShortCircuit = 8u,
	}

	#endregion
}
#pragma warning restore 1591
