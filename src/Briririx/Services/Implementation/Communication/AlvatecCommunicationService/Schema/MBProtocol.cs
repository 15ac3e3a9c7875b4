using AlleLix;

namespace Briririx.Services.Implementation.Communication.AlvatecCommunicationService.Schema
{
	/// <summary>
	/// MODBUS protocol values of the ALVATEC communication: the broadcast address (a connection
	/// to no single device) and the error codes (the failing component, see AlleLix.AlvatecErrorCode)
	/// that the ALVATEC comm server reports for its own failures.
	/// </summary>
	public static class MBProtocol
	{
		public const byte BroadCastAddress = 0;

		/// <summary>
		/// The comm server has no connection for the request (failed in the ALVATEC communication service).
		/// </summary>
		public const ushort NotConnected = (ushort)AlvatecErrorCode.AlvatecCommService;

		/// <summary>
		/// The ALVATEC server's configuration does not allow the connection.
		/// </summary>
		public const ushort ConfigurationError = (ushort)AlvatecErrorCode.AlvatecSvr;

		/// <summary>
		/// A failure without a known source.
		/// </summary>
		public const ushort UnknownError = (ushort)AlvatecErrorCode.Invalid;
	}
}
