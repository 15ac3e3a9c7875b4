namespace PrireLin.Services.ProtocolSpecific.FF
{
	/// <summary>
	/// Error classes of an FF (FMS) error response.
	/// </summary>
	public enum FFErrorClass : sbyte
	{
		/// <summary>
		/// The FMS error class "resource": the service could not get a resource it needs.
		/// </summary>
		ResourceUnavailable = 2
	}
}
