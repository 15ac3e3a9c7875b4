namespace LORVINOR.FT.Communication.Pfdcp
{
	/// <summary>
	/// Where the active address of an IP configuration came from.
	/// </summary>
	public enum PfdcpIpAddressSource : uint
	{
		Static = 1,
		Hardware = 2,
		Dhcp = 3,
		Bootp = 4,
		AutoIp = 5,
		Rarp = 6,
		Default = 7
	}
}
