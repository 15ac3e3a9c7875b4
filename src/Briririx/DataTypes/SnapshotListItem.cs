using System;
using Briririx.DataTypes.Snapshot;

namespace Briririx.DataTypes
{
	/// <summary>
	/// A row of a snapshot list: which snapshot, when it was taken, its rating (icon and text) and
	/// the user's description.
	/// </summary>
	[Serializable]
	public class SnapshotListItem
	{
		public readonly Guid Id;
		public readonly DateTime StartTime;
		public readonly STEQuality ResultIcon;
		public readonly string ResultString;
		public readonly string Description;

		public SnapshotListItem(Guid id, DateTime startTime, STEQuality resultIcon, string resultString, string description)
		{
			Id = id;
			StartTime = startTime;
			ResultIcon = resultIcon;
			ResultString = resultString;
			Description = description;
		}
	}
}
