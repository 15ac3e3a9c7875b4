using System.Diagnostics;
using System.Net;

namespace LORVINOR.FT.Net.NetworkInterfaceManager {
	/// <summary>
	/// Base for clients that send requests through a NetworkInterfaceManager and answer its UDP
	/// traffic. Subclasses supply the port, parsing, request matching and completion handling. The
	/// manager is assigned on registration rather than in a constructor, so it stays null until
	/// then.
	/// </summary>
	public abstract class NetworkInterfaceManagerClient {
		/// <summary>
		/// Gets the associated network interface manager.
		/// </summary>
		public NetworkInterfaceManager NetworkInterfaceManager { get; private set; }

		/// <summary>
		/// Gets the port of the network interface manager.
		/// </summary>
		public abstract ushort Port { get; }

		/// <summary>
		/// Parses the response.
		/// </summary>
		/// <param name="remoteEndPoint">The source endpoint.</param>
		/// <param name="data">Data of the UDP packet.</param>
		/// <param name="protocolFrame">The result of the parsed frame.</param>
		/// <returns></returns>
		public abstract bool ParseResponse( IPEndPoint remoteEndPoint, byte[] data, out object protocolFrame);

		/// <summary>
		/// Determines whether a received response frame matches/answers a given request.
		/// </summary>
		/// <param name="remoteEndPoint">The remote endpoint.</param>
		/// <param name="data">The data of the UDP packet.</param>
		/// <param name="protocolFrame">The protocol frame.</param>
		/// <param name="request">The request.</param>
		/// <returns>
		/// 	<c>true</c> if received frame matches the given request; otherwise, <c>false</c>.
		/// </returns>
		public abstract bool IsMatch(IPEndPoint remoteEndPoint, byte[] data, ref object protocolFrame, INetworkInterfaceManagerRequest request);

		/// <summary>
		/// When a request has been completed (either successfully or unsuccessfully), this 
		/// method is informed with the actual request instance and the number of retries 
		/// sent (to be fair with the request reliability). 
		/// </summary>
		/// <param name="request">The request that has been completed.</param>
		/// <param name="retriesSent">The number of retries used to send the request.</param>
		public abstract void RequestCompleted( INetworkInterfaceManagerRequest request, uint retriesSent );

		/// <summary>
		/// Sets the network interface manager this client instance is registered to.
		/// </summary>
		/// <param name="networkInterfaceManager">The new network interface manager instance.</param>
		internal void SetNetworkInterfaceManager( NetworkInterfaceManager networkInterfaceManager ) {
			// This replaces any previously set manager. Only code in this assembly can call it.
			this.NetworkInterfaceManager = networkInterfaceManager;
		}

		/// <summary>
		/// Sends the specified request using the NetworkInterfaceManager.
		/// </summary>
		/// <param name="request">The request to be sent.</param>
		protected void Send( INetworkInterfaceManagerRequest request ) {
			// Send needs a registered manager. If execution continues past a failed assert, the
			// next line throws a NullReferenceException because the manager is null.
			Trace.Assert( this.NetworkInterfaceManager != null, "This object has to be registered to a NetworkInterfaceManager instance before it can be used!" );
			this.NetworkInterfaceManager.Send( this, request );
		}
	}
}
