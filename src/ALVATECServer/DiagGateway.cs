/*
 * Serializable record of one diagnostic gateway found on a network: identity strings, IPv4
 * settings held as uint values, DHCP and lock flags, MAC address bytes and product details.
 */
using System;

namespace ALVATECServer
{
	/// <summary>
	/// A diagnostic gateway found on a network.
	/// </summary>
	[Serializable]
	public class DiagGateway
	{
		public string tag;

		public string serial;

		public string swRevision;

		public uint ipv4address;

		public uint ipv4netmask;

		public uint ipv4gw;

		public bool dhcpv4Enabled;

		public uint ipv4LockedBy;

		public byte[] macAddress;

		public byte ipv4AdrSource;

		public bool unicastOK;

		public string productGroup;

		public string productType;
	}
}
