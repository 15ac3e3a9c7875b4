namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// Converts between the values a snapshot report keeps and those the device models show.
	/// </summary>
	public static class EnumerationConverter
	{
		/// <summary>The rating a session shows for a report's quality.</summary>
		public static SnapshotQualityEnum ConvertQuality(STEQuality quality)
		{
			switch (quality)
			{
				case STEQuality.Good:
				case STEQuality.Normal:
				case STEQuality.Alternative:
					return SnapshotQualityEnum.Good;
				case STEQuality.MaintenanceRequired:
				case STEQuality.Suspect:
				case STEQuality.Blinking:
					return SnapshotQualityEnum.MaintenanceRequiredBaseline;
				case STEQuality.OutOfSpec:
				case STEQuality.Bad:
					return SnapshotQualityEnum.OutOfSpec;
				case STEQuality.Failed:
					return SnapshotQualityEnum.Fail;
				case STEQuality.Unknown:
					return SnapshotQualityEnum.Invalid;
				case STEQuality.NotBaselined:
					return SnapshotQualityEnum.NotBaselined;
				default:
					return SnapshotQualityEnum.NotSet;
			}
		}

		/// <summary>A field device's polarity as a report keeps it.</summary>
		public static STEPolarity Polarity(NodePolarityEnumList.NodePolarityEnum polarity)
		{
			return polarity == NodePolarityEnumList.NodePolarityEnum.INVERSE ? STEPolarity.Inverse : STEPolarity.Normal;
		}

		/// <summary>A field device's polarity as the device models show it.</summary>
		public static NodePolarityEnumList.NodePolarityEnum Polarity(STEPolarity polarity)
		{
			return polarity == STEPolarity.Inverse ? NodePolarityEnumList.NodePolarityEnum.INVERSE : NodePolarityEnumList.NodePolarityEnum.NORMAL;
		}
	}
}
