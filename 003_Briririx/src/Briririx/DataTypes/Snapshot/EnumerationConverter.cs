namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// The quality a snapshot rates a value with (STEQuality) as the overall quality the device
	/// models show (SnapshotQualityEnum).
	/// </summary>
	public static class EnumerationConverter
	{
		public static SnapshotQualityEnum ConvertQuality(STEQuality quality)
		{
			switch (quality)
			{
				case STEQuality.Good:
				case STEQuality.Normal:
					return SnapshotQualityEnum.Good;
				case STEQuality.MaintenanceRequired:
				case STEQuality.Suspect:
				case STEQuality.Alternative:
				case STEQuality.Blinking:
					return SnapshotQualityEnum.GoodWithWarning;
				case STEQuality.OutOfSpec:
				case STEQuality.Bad:
					return SnapshotQualityEnum.OutOfSpec;
				case STEQuality.Failed:
					return SnapshotQualityEnum.Fail;
				default:
					return SnapshotQualityEnum.NotSet;
			}
		}
	}
}
