using System;
using System.Collections.Generic;

namespace Briririx.DataTypes
{
	/// <summary>
	/// Snapshots grouped by the (one-based) number of the segment they were taken on, each group
	/// in the order the snapshots were added.
	/// </summary>
	[Serializable]
	public class SnapshotItemsList
	{
		private readonly SortedDictionary<int, List<SnapshotItem>> _segments = new SortedDictionary<int, List<SnapshotItem>>();

		public void AddSnapshot(int segmentNr, SnapshotItem item)
		{
			List<SnapshotItem> items;
			if (!_segments.TryGetValue(segmentNr, out items))
			{
				items = new List<SnapshotItem>();
				_segments.Add(segmentNr, items);
			}
			items.Add(item);
		}

		public bool ContainsSnapshotsForSegment(int segmentNr)
		{
			return _segments.ContainsKey(segmentNr);
		}

		/// <summary>The number of snapshots of all segments.</summary>
		public int GetTotalCount()
		{
			int count = 0;
			foreach (List<SnapshotItem> items in _segments.Values)
				count += items.Count;
			return count;
		}

		/// <summary>The snapshots of the segment; empty where it has none.</summary>
		public SnapshotItem[] GetSnapshotsForSegment(int segmentNr)
		{
			List<SnapshotItem> items;
			return _segments.TryGetValue(segmentNr, out items) ? items.ToArray() : new SnapshotItem[0];
		}
	}
}
