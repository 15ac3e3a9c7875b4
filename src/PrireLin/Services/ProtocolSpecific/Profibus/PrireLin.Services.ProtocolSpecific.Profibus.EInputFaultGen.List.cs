namespace PrireLin.Services.ProtocolSpecific.Profibus
{

#pragma warning disable 1591


	#region Enum EInputFaultGen

	/// <summary>
	/// InputFaultGenerated FB and TB of a device.
	/// </summary>
	[System.Flags]
	public enum EInputFaultGen : uint
	{
		
		/// <summary>
		/// Rj Error
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputFaultGen.RJ_Error", "1414b380-13a3-4869-9eb8-e73a7c15340c", "Rj error", ".")]
		RJ_Error = 1u,
		
		/// <summary>
		/// Hardware error.
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputFaultGen.Hardware_Error", "f6c64fb7-87fb-4892-af93-e1a1f720ca2d", "Hardware error", ".")]
		HardwareError = 2u,
	}

	#endregion
}
#pragma warning restore 1591
