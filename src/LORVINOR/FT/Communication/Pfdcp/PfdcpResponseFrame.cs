using System.Net;
using LORVINOR.FT.Net.NetworkInterfaceManager;

namespace LORVINOR.FT.Communication.Pfdcp
{
	/// <summary>
	/// One received answer with the endpoints it came in on.
	/// </summary>
	public class PfdcpResponseFrame : ProtocolResponseFrame<PfdcpFrame>
	{
		/// <summary>
		/// Key of the variable in a proxy's MultipleResponses container that holds the address of
		/// the device whose answer it relays.
		/// </summary>
		internal const string ProxySourceKey = "ProxySourceIpv4";

		public PfdcpResponseFrame()
		{
		}

		public PfdcpResponseFrame(IPEndPoint localEndPoint, IPEndPoint remoteEndPoint, PfdcpFrame protocolFrame)
		{
			Initialize(localEndPoint, remoteEndPoint, protocolFrame);
		}

		/// <summary>
		/// Replaces a proxy's MultipleResponses container by the answer it relays, coming from the
		/// relayed device's address. Other frames stay as they are.
		/// </summary>
		public void ConvertToRegularResponse()
		{
			if (this.Frame.Header.PacketType != (uint)PfdcpPacketType.MultipleResponses || this.Frame.InnerFrame == null)
			{
				return;
			}
			IPEndPoint remoteEndPoint = this.RemoteEndPoint;
			PfdcpVarIPAddress source = this.Frame.GetVariable<PfdcpVarIPAddress>(ProxySourceKey);
			if (source != null)
			{
				remoteEndPoint = new IPEndPoint(source.Value.DotNetIpAddress, this.RemoteEndPoint.Port);
			}
			Initialize(this.LocalEndPoint, remoteEndPoint, this.Frame.InnerFrame);
		}
	}
}
