namespace ALVATECServer
{
	/// <summary>
	/// Status the ALVATEC server reports through GetStatus.
	/// </summary>
	public enum ALVATECStatus
	{
		/// <summary>
		/// The server runs and answers requests.
		/// </summary>
		OK,

		/// <summary>
		/// The server is still starting up and does not command the devices yet.
		/// </summary>
		INIT
	}
}
