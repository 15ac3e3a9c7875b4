/*
 * Selects one of three fail-safe behaviours for the setpoint of an output function block, as int
 * values 0 to 2.
 */
namespace PrireLin.Services.ProtocolSpecific.Profibus
{

#pragma warning disable 1591


	#region Enum EFsafeTypeXOFB

	/// <summary>
	/// Defines failsafe behaviour for analog output function block
	/// </summary>
	public enum EFsafeTypeXOFB : int
	{
		
		/// <summary>
		/// Value 0, so a zero-initialised setting uses the fail-safe value as setpoint.
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "FsafeTypeXOFB.FsafeValue", "7e42f025-6a35-4142-be8d-df158b67c409", "Use fail-safe value as Setpoint", ".")]
		FsafeValue = 0,
		
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "FsafeTypeXOFB.UseLastValidValue", "4f8d39ea-d709-4a91-9bff-efddf045b4af", "Use last valid Setpoint value", ".")]
		UseLastValidValue = 1,
		
		/// <summary>
		/// Value 2 hands the position to the actuator action instead of any setpoint value.
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "FsafeTypeXOFB.UseActuatorAction", "077e1f77-6ba9-488c-aa90-cc3ea5680c6b", "Use position defined by Actuator action", ".")]
		UseActuatorAction = 2
	}

	#endregion
}
#pragma warning restore 1591
