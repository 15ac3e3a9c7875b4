using PrireLin.Infrastructure.Helper;

namespace Briririx.DataTypes.Fdh1
{
	/// <summary>
	/// The outcome of a segment snapshot taken with the FDH-1. Numbered in the order of the names
	/// the device model uses: no numbers are given for them in the repository.
	/// </summary>
	public enum SnapshotResultEnum
	{
		[EnumEntryLabel("Briririx.DataTypes.Strings", "SnapshotResultEnum.Successful", "24b8b7bc-9f64-448b-a2f3-9e1e7a2af06b", "Successful", "Outcome of an FDH-1 segment snapshot.")]
		Successful,

		[EnumEntryLabel("Briririx.DataTypes.Strings", "SnapshotResultEnum.Failed", "9dd1f853-2227-407c-8ea7-ab0970402c29", "Failed", "Outcome of an FDH-1 segment snapshot.")]
		Failed,

		[EnumEntryLabel("Briririx.DataTypes.Strings", "SnapshotResultEnum.Stopped", "a6cfd85d-38d9-437c-8163-ac7f6eb63248", "Stopped", "Outcome of an FDH-1 segment snapshot.")]
		Stopped,

		[EnumEntryLabel("Briririx.DataTypes.Strings", "SnapshotResultEnum.Disconnected", "69ac517d-3de0-40a6-a012-d87b44ed3b6b", "Disconnected", "Outcome of an FDH-1 segment snapshot.")]
		Disconnected,

		[EnumEntryLabel("Briririx.DataTypes.Strings", "SnapshotResultEnum.Corrupted", "7753cc33-261b-4435-a90a-1cdba6c129d8", "Corrupted", "Outcome of an FDH-1 segment snapshot.")]
		Corrupted
	}
}
