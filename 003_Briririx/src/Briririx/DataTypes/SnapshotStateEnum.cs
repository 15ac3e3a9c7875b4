namespace Briririx.DataTypes
{
	/// <summary>
	/// The state of a segment snapshot the device takes (its D_H1_SNAPSHOT_STATE); 0 before any
	/// state is reported, states above 17 are failures. The device's numbers are not in the
	/// repository: the names the device model uses are numbered in its order, the active states
	/// first, then those that end a snapshot or a step.
	/// </summary>
	public enum SnapshotStateEnum
	{
		InProgress = 1,
		HoldInProgress,
		HoldRequestReceived,
		WaitingForStep,
		WaitingForAllOutputsReady,
		ReadFinalOutputs,
		SnapshotFinalCycle,
		IdleAfterSuccess,
		IdleAfterStepSuccess,
		SnapshotCanceled,
		HoldRequestCanceled,
		IdleAfterFinalStepSuccess
	}
}
