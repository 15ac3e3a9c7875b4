/*
 * Narrows a PFDCP address to one device; the base Serialize and Deserialize carry it as type byte
 * 1 plus the MAC's bytes in a length-prefixed block.
 */
using LORVINOR.FT.Net;

namespace LORVINOR.FT.Communication.Pfdcp
{
	/// <summary>
	/// Addresses one device by its MAC address.
	/// </summary>
	public class PfdcpAddressMac : PfdcpAddress
	{
		public PfdcpAddressMac(MacAddress macAddress)
		{
			this.MacAddress = macAddress;
		}

		public MacAddress MacAddress { get; private set; }

		public override PfdcpAddressType AddressType
		{
			get { return PfdcpAddressType.Mac; }
		}

		protected override byte[] GetAddressBytes()
		{
			return this.MacAddress.MACAddressBytes;
		}
	}
}
