using System;

namespace LORVINOR.FT.Net.NetworkInterfaceManager {
	/// <summary>
	/// Argumnets for <see cref="NetworkInterfaceManager"/> event `NetworkInterfaceStateChanged`.
	/// </summary>
	public class NetworkInterfaceEventArgs : EventArgs {
		/// <summary>
		/// Gets the interface that has changed.
		/// </summary>
		public NetworkInterface Interface { get; private set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="NetworkInterfaceEventArgs"/> class.
		/// </summary>
		/// <param name="nif">The network interface.</param>
		public NetworkInterfaceEventArgs( NetworkInterface nif ) {
			// The interface is stored as given; null is not rejected.
			this.Interface = nif;
		}
	}
}
