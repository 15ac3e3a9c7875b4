namespace BrinoLin.Infrastructure.AsynchronousExecution
{
	/// <summary>
	/// Tells whether an asynchronous sequence needs synchronization. NotRequired is the default
	/// value, 0.
	/// </summary>
	public enum SequenceSynchronizationType
	{
		NotRequired,
		Required,
		/// <summary>
		/// The kinds below are named by sequences of the device modules; only Required (and
		/// Unsynchronized, Message, WaitForSynchronization and Synchronous) switches the context to
		/// multi-threaded execution, the others run it synchronized like NotRequired. Message and
		/// WaitForSynchronization are continued by an answer that another thread posts (the timer's
		/// synchronize answer). Synchronous is multi-threaded too (the direct port's own thread
		/// continues it) and may also be continued by an answer given before its yield, on the
		/// asking thread (as with SynchronousExecutionAllowed).
		/// </summary>
		Request,
		ConcurrentExecution,
		Atomic,
		SynchronizeSimulatedException,
		Synchronous,
		NonBlocking,
		GuiThreadCaller,
		Unsynchronized = Required,
		Message = Required,
		WaitForSynchronization = Required,
	}
}
