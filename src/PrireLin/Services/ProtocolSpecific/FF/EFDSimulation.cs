using PrireLin.Infrastructure.Helper;

namespace PrireLin.Services.ProtocolSpecific.FF
{
	/// <summary>
	/// EFDSimulation for FD_SIMULATE.ENABLE_DISABLE
	/// </summary>
	public enum EFDSimulation
	{
		/// <summary>
		/// Unintialized
		/// </summary>
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EFDSimulation.Uninitialized.Help", "7471dd53-b42e-49cf-a12c-f9d8ebdcde9c", "Unintialized", "EFDSimulation for FD_SIMULATE.ENABLE_DISABLE")]
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EFDSimulation.Uninitialized", "cc107ff3-bf83-40e0-916c-d28e64bc023d", "Unintialized", "EFDSimulation for FD_SIMULATE.ENABLE_DISABLE")]
		Uninitialized,

		/// <summary>
		/// Disabled
		/// </summary>
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EFDSimulation.Disabled.Help", "f55f3348-d42f-4787-bdc8-4113ed528aa7", "Disabled", "EFDSimulation for FD_SIMULATE.ENABLE_DISABLE")]
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EFDSimulation.Disabled", "0ebe6495-6cd2-4c05-8edc-c15b241a7aec", "Disabled", "EFDSimulation for FD_SIMULATE.ENABLE_DISABLE")]
		Disabled = 1,

		/// <summary>
		/// Active
		/// </summary>
		[EnumEntryHelp("PrireLin.Services.FF.Strings", "EFDSimulation.Active.Help", "deb707d8-b2fb-4685-b41c-f6118b83c2d9", "Active", "EFDSimulation for FD_SIMULATE.ENABLE_DISABLE")]
		[EnumEntryLabel("PrireLin.Services.FF.Strings", "EFDSimulation.Active", "ccf717c8-a73b-4d81-ba8f-c891a61d8fb7", "Active", "EFDSimulation for FD_SIMULATE.ENABLE_DISABLE")]
		Active,
    }
}
