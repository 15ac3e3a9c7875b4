using IPAddress = LORVINOR.FT.Net.IPAddress;

namespace LORVINOR.FT.Net.NetworkInterfaceManager {
	/// <summary>
	/// Describes a network interface and its IP configuration of a system. The combination of an 
	/// IP address and subnet mask represent a configuration.
	/// </summary>
	public class NetworkInterface {
		/// <summary>
		/// Gets the network interface.
		/// </summary>
		public System.Net.NetworkInformation.NetworkInterface Interface { get; private set; }
		/// <summary>
		/// Gets the IP address.
		/// </summary>
		public IPAddress IPAddress { get; private set; }
		/// <summary>
		/// Gets the subnet mask.
		/// </summary>
		public SubnetMask SubnetMask { get; private set; }

		/// <summary>
		/// Gets the hash value of this interface's configuration. If the configuration changes, 
		/// this hash value is different than the one of the former configuration.
		/// </summary>
		public int ConfigHash { get; private set; }


		/// <summary>
		/// Initializes a new instance of the <see cref="NetworkInterface"/> class.
		/// </summary>
		/// <param name="nif">The network interface.</param>
		/// <param name="ipAddress">The IP address.</param>
		/// <param name="subnetMask">The subnet mask.</param>
		/// <param name="configHash">The configuration hash.</param>
		public NetworkInterface( System.Net.NetworkInformation.NetworkInterface nif, IPAddress ipAddress, SubnetMask subnetMask, int configHash ) {
			// All values are stored as given. ConfigHash is not recomputed from the address and
			// mask passed here.
			this.Interface = nif;
			this.IPAddress = ipAddress;
			this.SubnetMask = subnetMask;
			this.ConfigHash = configHash;
		}

		/// <summary>
		/// Creates the configuration hash.
		/// </summary>
		/// <param name="ni">The ni.</param>
		/// <param name="ipAddrInfo">The ip addr info.</param>
		/// <returns></returns>
		public static int CreateConfigHash( System.Net.NetworkInformation.NetworkInterface ni, System.Net.NetworkInformation.UnicastIPAddressInformation ipAddrInfo ) {
			// The hash XORs the gateway, address and mask hash codes, so the order of gateways
			// does not matter. Two equal gateways cancel each other out, and no gateways add
			// nothing.
			int configHash = 0;
			var ipProps = ni.GetIPProperties( );

			// Include interface's gateway addresses in configuration hash (hash = XOR)
			if ( ipProps.GatewayAddresses.Count > 0 ) {
				foreach ( var gwAddress in ipProps.GatewayAddresses ) {
					configHash ^= gwAddress.Address.GetHashCode( );
				}
			}

			// Include IP address and subnet mask in configuration hash (hash = XOR)
			configHash ^= ipAddrInfo.Address.GetHashCode( );
			configHash ^= ipAddrInfo.IPv4Mask.GetHashCode( );

			return configHash;
		}

		/// <summary>
		/// Gets the window title.
		/// </summary>
		/// <param name="mainTitle">Title of the main.</param>
		/// <returns></returns>
		public string GetTitle( string mainTitle = null ) {
			// A null or empty main title gives "Name   [Description]". Otherwise the title comes
			// first, e.g. "Main   [Ethernet]   [Adapter]".
			if ( string.IsNullOrEmpty( mainTitle ) ) {
				return ( string.Format( "{0}   [{1}]", this.Interface.Name, this.Interface.Description ) );
			}

			return ( string.Format( "{0}   [{1}]   [{2}]", mainTitle, this.Interface.Name, this.Interface.Description ) );
		}
	}
}
