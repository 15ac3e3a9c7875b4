namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// The rating of a snapshot's segment: the worst rating of its values and its field devices'
	/// values.
	/// </summary>
	public class SnapshotAnalysisSegment
	{
		private readonly SnapshotReader _reader;

		internal SnapshotAnalysisSegment(SnapshotReader reader)
		{
			_reader = reader;
		}

		/// <summary>The worst rating in the segment; None where nothing is rated.</summary>
		public STEQuality Result
		{
			get { return SnapshotAnalysis.WorstOf(_reader.Select("pf:SegmentData//@TotalQuality")); }
		}
	}
}
