namespace PrireLin.Services.ProtocolSpecific.Profibus
{

#pragma warning disable 1591


	#region Enum EIdentNumberSelection

	/// <summary>
	/// Select whether the instrument communicates using its manufacturer specific or profile specific identification number.
	/// </summary>
	public enum EIdentNumberSelection : int
	{
		
		/// <summary>
		/// Instrument communicates with Profile Specific Ident Number.
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "PhysicalBlock.IDENT_NUMBER_SELECTOR.ProfileSpecific.Label", "5ca61557-7abb-4b28-bbe8-465701067440", "Profile Specific Ident Number", "Label for entry of PhysicalBlock 'IDENT_NUMBER_SELECTOR' field")]
		ProfileSpecific = 0,
		
		/// <summary>
		/// Instrument communicates with manufacturer specific Ident Number.
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "PhysicalBlock.IDENT_NUMBER_SELECTOR.ManufacturerSpecific_v3x.Label", "f04a8166-5a7d-403a-a9f4-87c393d01140", "Manufacturer Specific Ident Number acc. to PA Profile 3.x", "Label for entry of PhysicalBlock 'IDENT_NUMBER_SELECTOR' field")]
		ManufacturerSpecific_v3x = 1,
		
		/// <summary>
		/// Instrument communicates with manufacturer specific Ident Number acc to V2
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "PhysicalBlock.IDENT_NUMBER_SELECTOR.ManufacturerSpecific_v20.Label", "97f30e46-5807-46f4-baa8-7e8e02a2d4eb", "Manufacturer Specific Ident Number acc. to PA Profile 2.0", "Label for entry of PhysicalBlock 'IDENT_NUMBER_SELECTOR' field")]
		ManufacturerSpecific_v20 = 2,
		
		/// <summary>
		/// Instrument communicates with Profile specific Id. Number for multi variable devices. 
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "PhysicalBlock.IDENT_NUMBER_SELECTOR.ProfileSpecificMultiVar.Label", "927abb89-b758-4377-a0c2-648a527da7ae", "Profile Specific Ident Number of Multi-Variable Device", "Label for entry of PhysicalBlock 'IDENT_NUMBER_SELECTOR' field")]
		ProfileSpecificMultiVar = 3,
		
		/// <summary>
		/// Automatically adapts to the Ident Number of the connected controller, therefore easier to install.
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "PhysicalBlock.IDENT_NUMBER_SELECTOR.AdaptionMode.Label", "19f6e4f1-64a2-4540-b80f-000f87f9e205", "Adaption Mode", "Label for entry of PhysicalBlock 'IDENT_NUMBER_SELECTOR' field")]
		AdaptionMode = 127
	}

	#endregion
}
#pragma warning restore 1591
