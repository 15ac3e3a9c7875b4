using System;

namespace Briririx.Services.Communication.AlvatecCommunicationService
{
	/// <summary>
	/// Reads the largest request timeout of each of the given com ports (GetMaxRequestTimeout).
	/// </summary>
	[Serializable()]
	public class GetMaxRequestTimeoutRequestItem : AlvatecRequestBase
	{
		public readonly string[] ComPorts;

		public GetMaxRequestTimeoutRequestItem(string[] comPorts)
		{
			ComPorts = comPorts;
		}
	}
}
