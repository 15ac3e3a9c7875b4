namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// The quality a snapshot rates a segment (or a field device) with, from not set through the good
	/// states to out of specification and failure. The overall quality of the ADM and FDH-1 device
	/// models; its name is the tag of a snapshot or commissioning report in the FDH-1 database.
	/// </summary>
	public enum SnapshotQualityEnum
	{
		NotSet,
		Excellent,
		NoErrorBaseline,
		Good,
		GoodWithWarning,
		GoodIgnoredWarnings,
		MaintenanceRequiredBaseline,
		OutOfSpec,
		OutOfSpecIgnoredWarnings,
		Invalid,
		Disabled,
		Fail,
		NotBaselined
	}
}
