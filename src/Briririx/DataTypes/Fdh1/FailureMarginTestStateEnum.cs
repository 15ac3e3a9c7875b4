using PrireLin.Infrastructure.Helper;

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
		[EnumEntryLabel("Briririx.DataTypes.Strings", "FailureMarginTestStateEnum.CheckNotSupported", "ae7e5bd5-c3cd-4cc5-83e6-4e10bd6103bf", "Check not supported", "State of the FDH-1's failure margin test.")]
		CheckNotSupported
	}
}
