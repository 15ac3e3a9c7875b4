namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// The device a snapshot was taken with, as a SnapshotReader reads it.
	/// </summary>
	public class SnapshotReaderDevice
	{
		public readonly string ModuleType;
		public readonly string SerialNumber;
		public readonly string SoftwareRevision;

		internal SnapshotReaderDevice(string moduleType, string serialNumber, string softwareRevision)
		{
			ModuleType = moduleType;
			SerialNumber = serialNumber;
			SoftwareRevision = softwareRevision;
		}
	}
}
