/*
 * Selects one of three fail-safe behaviours for the OUT value of an input function block, as int
 * values 0 to 2.
 */
namespace PrireLin.Services.ProtocolSpecific.Profibus
{

#pragma warning disable 1591


	#region Enum EFsafeTypeXIFB

	/// <summary>
	/// Defines failsafe behaviour for analog input function block
	/// </summary>
	public enum EFsafeTypeXIFB : int
	{
		
		/// <summary>
		/// Value 0, so a zero-initialised setting uses the fail-safe value.
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "FsafeTypeXIFB.FsafeValue", "8c910c44-12c3-44d3-b201-0b2a257dc6fb", "Use fail-safe value as OUT", ".")]
		FsafeValue = 0,
		
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "FsafeTypeXIFB.UseLastValidValue", "4cc8897d-af3a-410d-aacc-d30b20b0a589", "Use last valid OUT value", ".")]
		UseLastValidValue = 1,
		
		/// <summary>
		/// Value 2 keeps the current OUT even though its label marks it as wrongly calculated.
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "FsafeTypeXIFB.KeepCurrentWrongValue", "ec2e795c-dd22-452a-b3ec-066b506b666a", "Keep (wrong calculated) OUT value", ".")]
		KeepCurrentWrongValue = 2
	}

	#endregion
}
#pragma warning restore 1591
