/*
 * Describes one outgoing datagram request to the network interface manager: target, payload, retry
 * and timeout settings, and a sink that collects its replies.
 */
using System;
using System.Net;

namespace LORVINOR.FT.Net.NetworkInterfaceManager
{
	public interface INetworkInterfaceManagerRequest
	{
		LORVINOR.FT.Net.IPAddress IPAddress { get; }

		int Port { get; }

		byte[] Data { get; }

		uint Retries { get; }

		bool MultipleResponsesExpected { get; }

		uint TimeoutMs { get; }

		void AddResponse(IPEndPoint localEndPoint, IPEndPoint remoteEndPoint, byte[] data, object protocolFrame, TimeSpan? responseDelay = null, DateTime? requestTimestamp = null);
	}
}
