using System;

namespace Briririx.DataTypes.Fdh1
{
	/// <summary>
	/// A segment's base snapshot as the management GUI hands it to the device model for the download
	/// of the configured segments: the segment, its tag, the snapshot store's XML (null where the
	/// project has none) with its revision, and whether it changed since it was last on the device.
	/// </summary>
	[Serializable]
	public class BaseSnapshotWrapper
	{
		public BaseSnapshotWrapper(Guid segmentGuid, string tag, string baseSnapshot, uint baseSnapshotRevision, bool isChanged)
		{
			this.SegmentGuid = segmentGuid;
			this.Tag = tag;
			this.BaseSnapshot = baseSnapshot;
			this.BaseSnapshotRevision = baseSnapshotRevision;
			this.IsChanged = isChanged;
		}

		public Guid SegmentGuid { get; private set; }

		public string Tag { get; private set; }

		public string BaseSnapshot { get; private set; }

		public uint BaseSnapshotRevision { get; private set; }

		public bool IsChanged { get; private set; }
	}
}
