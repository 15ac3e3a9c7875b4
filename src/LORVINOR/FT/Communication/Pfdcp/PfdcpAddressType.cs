namespace LORVINOR.FT.Communication.Pfdcp
{
	/// <summary>
	/// How a PFDCP source or destination address is given.
	/// </summary>
	public enum PfdcpAddressType : byte
	{
		/// <summary>Every device.</summary>
		BroadcastAddressAll = 0,
		/// <summary>The device with this MAC address.</summary>
		Mac = 1,
		/// <summary>Every device of one of these product groups.</summary>
		ProductGroup = 2
	}
}
