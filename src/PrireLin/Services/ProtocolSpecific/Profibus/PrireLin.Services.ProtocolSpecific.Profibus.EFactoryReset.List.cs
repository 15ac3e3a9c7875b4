namespace PrireLin.Services.ProtocolSpecific.Profibus
{

#pragma warning disable 1591


	#region Enum EFactoryReset

	/// <summary>
	/// The factory_reset parameter selects a restart mode and permits to set back the device parameters to their default values. Restart runs the power up checks as described in PA/PROFIBUS profile. Parameter contents are evaluated after restart.
	/// </summary>
	public enum EFactoryReset : int
	{
		
		/// <summary>
		/// No action, operating condition remains unchanged.
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "PhysicalBlock.FACTORY_RESET.None.Label", "88ce0ada-05fc-428c-be7e-b1f1780c42c4", "No action", "Label for entry of PhysicalBlock 'FACTORY_RESET' field")]
		None = 0,
		
		/// <summary>
		/// All parameters are reset to the default values including Device_Tag, Ident Number Selector and PROFIBUS parameters.
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "PhysicalBlock.FACTORY_RESET.ResetToDefaults.Label", "1dd2426b-6315-4332-a08d-e218f92836b9", "Reset To Defaults", "Label for entry of PhysicalBlock 'FACTORY_RESET' field")]
		ResetToDefaults = 1,
		
		/// <summary>
		///  Parameters, specified as informational parameters in the profibus, are reset to default value. e.g.: MODEL_NUMBER, DETAILED_STATUS, REVISION_NUMBER,….
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "PhysicalBlock.FACTORY_RESET.ResetInformationalParams.Label", "5b0cab1d-ed94-44fc-8b1c-cfe24c4395d5", "Reset Informational Params", "Label for entry of PhysicalBlock 'FACTORY_RESET' field")]
		ResetInformationalParams = 2,
		
		/// <summary>
		///  Reset all device parameters, device specific (e.g. transducer) or required by the profibus profile (e.g. MAX_ALERTS,_F_PARAMETER filename), except PROFIBUS Ident_Number_Selector and Device_Address.
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "PhysicalBlock.FACTORY_RESET.ResetDeviceParams", "112249d6-3c0b-4a79-9977-6925c75988aa", "Reset Device Parameters", "Label for entry of PhysicalBlock 'FACTORY_RESET' field")]
		ResetDeviceParams = 3,
		
		/// <summary>
		/// All parameters remain unchanged and the device restarts as in power up state.
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "PhysicalBlock.FACTORY_RESET.Restart.Label", "6abd0a55-5534-435d-af96-d5975a3c7b5b", "Restart", "Label for entry of PhysicalBlock 'FACTORY_RESET' field")]
		Restart = 2506,
		
		/// <summary>
		/// Only the PROFIBUS parameters Ident_Number_Selector and Device_Address are reset to default.
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "PhysicalBlock.FACTORY_RESET.ResetBusAddress.Label", "5ed61a27-7813-4480-b2dc-05a06107fa33", "Reset Bus Address", "Label for entry of PhysicalBlock 'FACTORY_RESET' field")]
		ResetBusAddress = 2712
	}

	#endregion
}
#pragma warning restore 1591
