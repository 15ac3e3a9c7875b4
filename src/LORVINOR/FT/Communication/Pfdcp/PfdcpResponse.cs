using LORVINOR.FT.Net.NetworkInterfaceManager;

namespace LORVINOR.FT.Communication.Pfdcp
{
	/// <summary>
	/// The answers collected for one PfdcpRequest.
	/// </summary>
	public class PfdcpResponse : ProtocolResponse<PfdcpFrame, PfdcpRequest, PfdcpResponseFrame>
	{
		public PfdcpResponse()
		{
		}

		public PfdcpResponse(PfdcpRequest request)
		{
			Initialize(request);
		}

		/// <summary>
		/// Keeps one answer per remote endpoint, except a proxy's MultipleResponses containers:
		/// they all come from the proxy, each relaying another device's answer.
		/// </summary>
		public override void AddResponse(PfdcpResponseFrame response)
		{
			if (response.Frame != null && response.Frame.Header.PacketType == (uint)PfdcpPacketType.MultipleResponses)
			{
				this.Responses.Add(response);
				return;
			}
			base.AddResponse(response);
		}
	}
}
