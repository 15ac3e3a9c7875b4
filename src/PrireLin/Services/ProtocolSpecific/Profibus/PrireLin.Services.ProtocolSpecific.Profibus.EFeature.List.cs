/*
 * Lists device communication features as single-bit flags, so one value can report several at once
 * and each is tested by masking, e.g. (features & EFeature.DxB) != 0. The five members use the low
 * five bits, 1 through 16, so any combination lies between 0 and 31; DxB together with PROFIsafe
 * is 4 + 16 = 20. Each member's attribute gives a resource table, a lookup key and default English
 * label text.
 */
namespace PrireLin.Services.ProtocolSpecific.Profibus
{

#pragma warning disable 1591


	#region Enum EFeature

	/// <summary>
	/// This Bit-enumeration specifies different features. It is an unsigned 16-Bit integer.
	/// </summary>
	[System.Flags]
	public enum EFeature : uint
	{
		
		/// <summary>
		/// Condensed Status/Diagnosis
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "PhysicalBlock.FEATURE.Condensed_Status.Label", "889d1cdf-790d-4688-aeef-7bc121fd811a", "Condensed Status/Diagnosis", "Label for entry of PhysicalBlock 'FEATURE' field")]
		Condensed_Status = 1u,
		
		/// <summary>
		/// Classic Status/Diagnosis
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "PhysicalBlock.FEATURE.Classic_Status.Label", "f73038d7-3b6e-4fc6-b879-2bfddc8ab0e1", "Classic Status/Diagnosis", "Label for entry of PhysicalBlock 'FEATURE' field")]
		Classic_Status = 2u,
		
		/// <summary>
		/// Data Exchange Broadcast
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "PhysicalBlock.FEATURE.DxB.Label", "534c2fc0-bdb6-4a38-b207-be849d4b3b9b", "Data Exchange Broadcast", "Label for entry of PhysicalBlock 'FEATURE' field")]
		DxB = 4u,
		
		/// <summary>
		/// Bit 3 (value 8), between DxB and PROFIsafe; it has no summary, and its label text names
		/// it the MS1 application relationship.
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "PhysicalBlock.FEATURE.MS1_AR.Label", "9d2ffa60-96d0-41a0-99f6-afcb18ff3474", "MS1 Application Relationship", "Label for entry of PhysicalBlock 'FEATURE' field")]
		MS1_AR = 8u,
		
		/// <summary>
		/// PROFIsafe Communication
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "PhysicalBlock.FEATURE.PROFIsafe.Label", "ff57bef4-045f-4479-b566-433971ead3fa", "PROFIsafe Communication", "Label for entry of PhysicalBlock 'FEATURE' field")]
		PROFIsafe = 16u,
	}

	#endregion
}
#pragma warning restore 1591
