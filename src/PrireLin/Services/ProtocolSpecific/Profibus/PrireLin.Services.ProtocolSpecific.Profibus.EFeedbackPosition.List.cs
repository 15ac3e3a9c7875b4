/*
 * Names one of four exclusive position feedback states as plain int values 0 to 3; it is not a
 * flags type, so a value holds one state rather than a bit combination.
 */
namespace PrireLin.Services.ProtocolSpecific.Profibus
{

#pragma warning disable 1591


	#region Enum EFeedbackPosition

	/// <summary>
	/// The EFeedbackPosition parameters values.
	/// </summary>
	public enum EFeedbackPosition : int
	{
		
		/// <summary>
		/// Value 0, so an unset or zero-initialised field reads as not initialized.
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "FeedbackPosition.NotInitialized", "470385bc-4bed-429d-a9e6-e5ea7d0663bd", "Not initialized", ".")]
		NotInitialized = 0,
		
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "FeedbackPosition.Closed", "e36ad453-eae2-4fe5-ac05-5b9776c9d294", "Closed", ".")]
		Closed = 1,
		
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "FeedbackPosition.Open", "1dcd1ef5-fc24-4705-a45b-55ed0da9d57c", "Open", ".")]
		Open = 2,
		
		/// <summary>
		/// Value 3 equals Closed | Open numerically, but here it is its own state.
		/// </summary>
		[PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "FeedbackPosition.Intermediate", "6a3cacfc-efe6-4881-ac84-76f6bf2df735", "Intermediate", ".")]
		Intermediate = 3
	}

	#endregion
}
#pragma warning restore 1591
