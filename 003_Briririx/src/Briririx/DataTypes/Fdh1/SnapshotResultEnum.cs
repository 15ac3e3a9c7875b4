namespace Briririx.DataTypes.Fdh1
{
	/// <summary>
	/// The outcome of a segment snapshot taken with the FDH-1. Numbered in the order of the names
	/// the device model uses: no numbers are given for them in the repository.
	/// </summary>
	public enum SnapshotResultEnum
	{
		Successful,
		Failed,
		Stopped,
		Disconnected,
		Corrupted
	}
}
