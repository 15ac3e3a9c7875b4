using PrireLin.Infrastructure.Helper;

namespace PrireLin.Services.ProtocolSpecific.FF
{
	/// <summary>
    /// EClrFState used in CLR_FSTATE
	/// </summary>
	public enum EClrFState
	{
		/// <summary>
		/// Unintialized
		/// </summary>
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EClrFState.Uninitialized.Help", "c8dafc9a-faff-4797-8495-03ab0c5568d7", "Unintialized", "EClrFState used in CLR_FSTATE")]
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EClrFState.Uninitialized", "81bc1df9-f386-42ab-b162-e4870069d314", "Unintialized", "EClrFState used in CLR_FSTATE")]
		Uninitialized = 0,
		/// <summary>
		/// Off
		/// </summary>
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EClrFState.Off.Help", "51dba0ae-18e2-4912-aa25-605ca90a79ff", "Off", "EClrFState used in CLR_FSTATE")]
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EClrFState.Off", "0fde492d-0c4b-4e54-96f4-a5d93338aa74", "Off", "EClrFState used in CLR_FSTATE")]
		Off,
		/// <summary>
		/// Clear
		/// </summary>
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EClrFState.Clear.Help", "ba6bdbf8-3b1e-4bdb-84dc-9c86e13981a2", "Clear", "EClrFState used in CLR_FSTATE")]
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EClrFState.Clear", "7b1bee3c-489f-45e5-b457-57fe263bcc66", "Clear", "EClrFState used in CLR_FSTATE")]
		Clear
	}
}
