namespace LORVINOR.FT.Communication.Pfdcp
{
	/// <summary>
	/// Kind of a PFDCP frame (header field PacketType).
	/// </summary>
	public enum PfdcpPacketType : uint
	{
		/// <summary>Read or write request of a configuration tool.</summary>
		Request = 1,
		/// <summary>Answer of a device; Status 0 means success.</summary>
		Response = 2,
		/// <summary>Unsolicited frame a device sends when it comes up.</summary>
		Announce = 3,
		/// <summary>Request that a proxy device relays into its subnet; carries the relayed frame.</summary>
		ProxyRequest = 4,
		/// <summary>A proxy's container for one relayed answer to a request that expects several.</summary>
		MultipleResponses = 5
	}
}
