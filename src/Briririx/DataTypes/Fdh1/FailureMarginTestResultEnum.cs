using PrireLin.Infrastructure.Helper;

namespace Briririx.DataTypes.Fdh1
{
	/// <summary>
	/// The outcome of an FDH-1 failure margin test (NotTested until one has run). Numbered in the
	/// order of the names the device model uses: no numbers are given for them in the repository.
	/// </summary>
	public enum FailureMarginTestResultEnum
	{
		[EnumEntryLabel("Briririx.DataTypes.Strings", "FailureMarginTestResultEnum.NotTested", "ebb8a05b-acda-4306-bce8-ba57374c3c46", "Not tested", "Outcome of an FDH-1 failure margin test.")]
		NotTested,

		[EnumEntryLabel("Briririx.DataTypes.Strings", "FailureMarginTestResultEnum.Passed", "2c0bbf99-0e88-49ea-a703-3bfe6bad2e63", "Passed", "Outcome of an FDH-1 failure margin test.")]
		Passed,

		[EnumEntryLabel("Briririx.DataTypes.Strings", "FailureMarginTestResultEnum.Error", "a1a9b4e5-a2ba-4be6-8fd7-0df39d69770e", "Error", "Outcome of an FDH-1 failure margin test.")]
		Error,

		[EnumEntryLabel("Briririx.DataTypes.Strings", "FailureMarginTestResultEnum.Canceled", "7eb709b7-f9cf-496e-8a0e-073769525754", "Canceled", "Outcome of an FDH-1 failure margin test.")]
		Canceled,

		[EnumEntryLabel("Briririx.DataTypes.Strings", "FailureMarginTestResultEnum.NoConnection", "7ed0d864-3e3a-44c7-ab24-e78fc7b5f621", "No connection", "Outcome of an FDH-1 failure margin test.")]
		NoConnection,

		[EnumEntryLabel("Briririx.DataTypes.Strings", "FailureMarginTestResultEnum.SnapshotFailed", "ab8f457d-1aa6-4da7-a665-4ed28e740230", "Snapshot failed", "Outcome of an FDH-1 failure margin test.")]
		SnapshotFailed
	}
}
