namespace ALVATEC.OpcWizard
{
	/// <summary>
	/// Registers and unregisters the OPC server part of the ALVATEC; handed to the OPC wizard,
	/// which calls it when finishing with the register or unregister option chosen.
	/// </summary>
	public interface IOpcRegistrator
	{
		/// <summary>
		/// Registers the ALVATEC OPC server.
		/// </summary>
		/// <returns>true on success</returns>
		bool Register();

		/// <summary>
		/// Unregisters the ALVATEC OPC server.
		/// </summary>
		/// <returns>true on success</returns>
		bool Unregister();
	}
}
