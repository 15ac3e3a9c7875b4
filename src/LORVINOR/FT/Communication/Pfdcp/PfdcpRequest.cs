using LORVINOR.FT.Net;
using LORVINOR.FT.Net.NetworkInterfaceManager;

namespace LORVINOR.FT.Communication.Pfdcp
{
	/// <summary>
	/// A PFDCP frame to send to an address (the broadcast address reaches every local subnet),
	/// with the timeout, retries and response count of ProtocolRequest.
	/// </summary>
	public class PfdcpRequest : ProtocolRequest<PfdcpFrame>
	{
		/// <summary>
		/// Key of the variable in a proxy request that holds the address the relayed frame goes to.
		/// </summary>
		internal const string ProxyTargetKey = "ProxyTargetIpv4";

		public PfdcpRequest(IPAddress targetAddress, PfdcpFrame requestFrame)
			: base(targetAddress, requestFrame)
		{
		}

		/// <summary>
		/// Rewrites this request in place so that the proxy device (at proxyIpAddress, addressed
		/// by proxyAddress) relays it: the frame becomes a ProxyRequest with the same request id
		/// that carries the original frame and its target address.
		/// </summary>
		public void ConvertToProxyRequest(IPAddress proxyIpAddress, PfdcpAddress proxyAddress)
		{
			PfdcpFrame proxyFrame = new PfdcpFrame();
			proxyFrame.Header.PacketType = (uint)PfdcpPacketType.ProxyRequest;
			proxyFrame.Header.RequestId = this.Frame.Header.RequestId;
			proxyFrame.Header.DestinationAddress = proxyAddress;
			proxyFrame.Variables.Add(new PfdcpVarIPAddress(ProxyTargetKey, this.TargetAddress));
			proxyFrame.InnerFrame = this.Frame;

			this.Frame = proxyFrame;
			this.TargetAddress = proxyIpAddress;
		}
	}
}
