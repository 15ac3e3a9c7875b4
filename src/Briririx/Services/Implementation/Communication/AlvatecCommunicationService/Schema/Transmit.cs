using AlleLix;

namespace Briririx.Services.Implementation.Communication.AlvatecCommunicationService.Schema
{
	/// <summary>
	/// Codes of a transmission to the ALVATEC server.
	/// </summary>
	public static class Transmit
	{
		/// <summary>
		/// Exception code: the configuration was changed meanwhile (by another client).
		/// </summary>
		public const uint ErrorConfigChanged = (uint)AlvatecExceptionCode.PF_ErrorConfigrevisionMismatch;

		/// <summary>
		/// Error code of a failure whose source is not known.
		/// </summary>
		public const ushort ErrorUnknownVal = (ushort)AlvatecErrorCode.Invalid;
	}
}
