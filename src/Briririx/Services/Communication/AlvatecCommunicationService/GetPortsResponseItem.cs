using System;
using AlleLix;

namespace Briririx.Services.Communication.AlvatecCommunicationService
{
	/// <summary>
	/// The answer to a GetPortsRequestItem.
	/// </summary>
	[Serializable()]
	public class GetPortsResponseItem : AlvatecResponseBase
	{
		public readonly PortHandle[] Ports;

		public GetPortsResponseItem(PortHandle[] ports)
		{
			Ports = ports;
		}
	}
}
