namespace Briririx.DataTypes.Fdh1
{
	/// <summary>
	/// The outcome of an FDH-1 failure margin test (NotTested until one has run). Numbered in the
	/// order of the names the device model uses: no numbers are given for them in the repository.
	/// </summary>
	public enum FailureMarginTestResultEnum
	{
		NotTested,
		Passed,
		Error,
		Canceled,
		NoConnection,
		SnapshotFailed
	}
}
