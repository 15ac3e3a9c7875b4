namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// The system settings a snapshot was taken with, as a SnapshotReader reads them.
	/// </summary>
	public class SnapshotReaderSystemInfo
	{
		public readonly string FieldbusType;

		internal SnapshotReaderSystemInfo(string fieldbusType)
		{
			FieldbusType = fieldbusType;
		}
	}
}
