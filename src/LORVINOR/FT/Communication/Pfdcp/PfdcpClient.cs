using System.IO;
using System.Net;
using System.Threading;
using LORVINOR.FT.Net.NetworkInterfaceManager;

namespace LORVINOR.FT.Communication.Pfdcp
{
	/// <summary>
	/// Sends PFDCP requests to UDP port 25062 through a NetworkInterfaceManager and collects the
	/// answers by request id. Built with a bool, it runs its own manager (the bool is its
	/// unblockFirewall); built without, it must be registered to a manager.
	/// </summary>
	public class PfdcpClient : SimpleProtocolClient<PfdcpFrame, PfdcpRequest, PfdcpResponse, PfdcpResponseFrame>
	{
		public const ushort PfdcpPort = 25062;

		/// <summary>
		/// Shared by all clients, so requests of two clients on one manager never share an id.
		/// </summary>
		private static int lastRequestId;

		public PfdcpClient()
		{
		}

		public PfdcpClient(bool unblockFirewall)
			: base(unblockFirewall)
		{
		}

		public override ushort Port
		{
			get { return PfdcpPort; }
		}

		/// <summary>
		/// A new request id on each read.
		/// </summary>
		public uint NextRequestId
		{
			get { return (uint)Interlocked.Increment(ref lastRequestId); }
		}

		/// <summary>
		/// Takes the completed response to the request with this id, or null if there is none
		/// (yet). Each response is handed out once.
		/// </summary>
		public PfdcpResponse GetResponse(uint requestId)
		{
			return GetResponse(delegate(PfdcpResponse response, object id)
			{
				return response.Request != null && response.Request.Frame.Header.RequestId == (uint)id;
			}, requestId);
		}

		protected override byte[] GetRequestData(PfdcpRequest request)
		{
			return request.Frame.ToArray();
		}

		/// <summary>
		/// Accepts well-formed answers only (Response or a proxy's MultipleResponses); requests and
		/// announces that reach the socket are not answers.
		/// </summary>
		protected override bool ParseResponse2(IPEndPoint remoteEndPoint, byte[] data, out PfdcpFrame protocolFrame)
		{
			protocolFrame = new PfdcpFrame(data);
			return protocolFrame.Header.PacketType == (uint)PfdcpPacketType.Response
				|| protocolFrame.Header.PacketType == (uint)PfdcpPacketType.MultipleResponses;
		}

		protected override bool IsMatch2(IPEndPoint remoteEndPoint, PfdcpFrame protocolFrame, PfdcpRequest request)
		{
			return protocolFrame.Header.RequestId == request.Frame.Header.RequestId;
		}
	}
}
