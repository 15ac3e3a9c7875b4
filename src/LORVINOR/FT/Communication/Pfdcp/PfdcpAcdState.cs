namespace LORVINOR.FT.Communication.Pfdcp
{
	/// <summary>
	/// State of the address conflict detection of an IP configuration.
	/// </summary>
	public enum PfdcpAcdState : uint
	{
		Disabled = 1,
		Probe = 2,
		Announce = 3,
		Ongoing = 4,
		SemiActiveProbe = 5,
		Defend = 6,
		Retreat = 7,
		Conflict = 8
	}
}
