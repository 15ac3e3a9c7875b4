using System;

namespace Briririx.Services.Communication.AlvatecCommunicationService
{
	/// <summary>
	/// Reads the ports the ALVATEC server knows (GetPorts).
	/// </summary>
	[Serializable()]
	public class GetPortsRequestItem : AlvatecRequestBase
	{	}
}
