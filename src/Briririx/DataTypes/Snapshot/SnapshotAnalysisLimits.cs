namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// The quality limits of a snapshot as read, for the snapshot reports.
	/// </summary>
	public class SnapshotAnalysisLimits
	{
		private readonly SnapshotReader _reader;

		public SnapshotAnalysisLimits(SnapshotReader reader)
		{
			_reader = reader;
		}
	}
}
