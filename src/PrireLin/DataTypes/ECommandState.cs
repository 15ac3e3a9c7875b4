namespace PrireLin.DataTypes
{
	/// <summary>
	/// DCC CommandState enumeration values
	/// </summary>
	public enum ECommandState
	{
		/// <summary>
		/// No explicit values are given, so numbering follows declaration order; inserting a member
		/// shifts every value after it.
		/// </summary>
		None,
		Start,
		Inactive,
		Active,
		Success,
		Error,
		Canceled,
		/// <summary>The command only tells of something; nothing is executed.</summary>
		NotificationOnly,
		/// <summary>The command may not be started now.</summary>
		Disabled,
		/// <summary>
		/// Names of Success, Error, Canceled and Active that the device models' command handling writes.
		/// </summary>
		CS_DONE = Success,
		Finished = Success,
		FinishedWithSuccess = Success,
		ExecutionFinishedWithSuccess = Success,
		CS_FAILED = Error,
		Failed = Error,
		FinishedWithError = Error,
		ExecutionFinishedWithError = Error,
		Aborted = Canceled,
		Running = Active,
		/// <summary>Names of Active and Success the device models' command handling uses: a running command can be stopped (a cancel takes effect).</summary>
		ExecutingCommand = Active,
		Stopping = Active,
		Executed = Success,

		/// <summary>Starts the command (as Start).</summary>
		Initiate = Start,

		/// <summary>The command is running (as Active).</summary>
		Executing = Active,

		/// <summary>Starts the command (as Start).</summary>
		Execute = Start,

		/// <summary>The command may be started (idle, as Inactive).</summary>
		Enabled = Inactive,

		/// <summary>The command has ended successfully (as Success).</summary>
		Done = Success,
		CommandSuccessfulFinished = Success,

		/// <summary>The device refused or failed to carry out the command (as Error).</summary>
		ProtocolExecuteError = Error,

		/// <summary>Names of Success, Canceled and Start that the controls' command handling uses.</summary>
		Completed = Success,
		Cancelled = Canceled,
		/// <summary>The command was cancelled (as Canceled; the wizard pages' progress results).</summary>
		Cancel = Canceled,
		ExecutionRequest = Start,
		ExecuteRequest = Start,

		/// <summary>Requests the command (as Start).</summary>
		Request = Start,
		Busy = Active,
		Active_ = Active,
		Succeeded = Success,
		Successful = Success,
		/// <summary>The command was requested and runs (as Active: 010's commissioning cancel ends its command while it runs).</summary>
		cmdsCommandRequested = Active,
		/// <summary>The command ended well (as Success).</summary>
		cmdCompleted = Success,
		/// <summary>
		/// Names the GUIs write to have a command run (as Start): the snapshot store command is
		/// written as cmdIdle (023), Ready (055) and ExecutionRequested (038).
		/// </summary>
		cmdIdle = Start,
		ExecutionRequested = Start,
		/// <summary>Names of Error and Canceled (the command failed; it was terminated).</summary>
		ECS_FAILED = Error,
		ECS_TERMINATED = Canceled,
		Ready = Start,
		/// <summary>Names of Success (the command ended well).</summary>
		CO_SUCCESS = Success,
		CO_FINISHED = Success,
		CO_DONE = Success,
		/// <summary>The command ended well (as Success; 038's measurements recording).</summary>
		Finished_Ok = Success
	}
}
