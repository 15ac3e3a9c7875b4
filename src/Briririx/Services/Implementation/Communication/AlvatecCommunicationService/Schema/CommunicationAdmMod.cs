using AlleLix;

namespace Briririx.Services.Implementation.Communication.AlvatecCommunicationService.Schema
{
	/// <summary>
	/// Exception codes of a device connection through the ALVATEC server.
	/// </summary>
	public enum CommunicationAdmMod : uint
	{
		/// <summary>
		/// The ALVATEC server's protocol revision cannot reach the device.
		/// </summary>
		ProtocolMismatch = AlvatecExceptionCode.PF_ErrorInvalidProtocolRevision
	}
}
