namespace Briririx.DataTypes.Fdh1
{
	/// <summary>
	/// The state of the FDH-1's failure margin test as the device reports it (D_H1_FAILURE_MARGIN_TEST_STATE).
	/// The device model names one state, the default until the device has been read; the session
	/// reads the measurement states 1-4 by number. CheckNotSupported is 0, the state in which no
	/// measurement runs.
	/// </summary>
	public enum FailureMarginTestStateEnum
	{
		CheckNotSupported
	}
}
