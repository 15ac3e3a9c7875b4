namespace Briririx.DataTypes.SegmentQuality
{
	/// <summary>
	/// The quality state of a segment or node value as the FDH-1 reports it (QS4/QS2 of its
	/// snapshots, parsed by Fdh1GeneralMeiHelper), in the order of the device's QS4 codes.
	/// </summary>
	public enum STEQuality
	{
		Good,
		Normal,
		Suspect,
		Failed,
		Bad,
		Alternative,
		Blinking,
		NoValue
	}
}
