using System;

namespace Briririx.DataTypes
{
	/// <summary>
	/// One stored snapshot: its GUID and its document (a DMALoggingRoot holding the one report) as
	/// XML text.
	/// </summary>
	[Serializable]
	public class SnapshotItem
	{
		public readonly Guid Id;
		public readonly string Snapshot;

		public SnapshotItem(Guid id, string snapshot)
		{
			Id = id;
			Snapshot = snapshot;
		}
	}
}
