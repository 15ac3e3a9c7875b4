using System;
using System.Collections;
using System.ComponentModel;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;

namespace BrinoLin.Infrastructure.AsynchronousExecution
{
	/// <summary>
	/// Represents the sequence execution context.
	/// </summary>
	public class SequenceContext : IDisposable
	{
		/// <summary>
		/// Implements a event handler signature for "SequenceExecutionFinished", which will be raised by disposing of a sequence context.
		/// </summary>
		/// <param name="context">The instance on that this event handle is called.</param>
		public delegate void OnExecutionFinishedEventHandler(SequenceContext context);

		/// <summary>
		/// Specifies sequence execution state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public enum SequenceExecutionState
		{
			/// <summary>
			/// The created
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)] Created,
			/// <summary>
			/// The initialized
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)] Initialized,
			/// <summary>
			/// The executing
			/// </summary>
			Executing,
			/// <summary>
			/// The suspended after yield
			/// </summary>
			SuspendedAfterYield,
			/// <summary>
			/// The finished
			/// </summary>
			Finished,
			/// <summary>
			/// The disposed
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)] Disposed,
			/// <summary>
			/// Names of Executing and Finished that the generated sequences of the device modules write.
			/// </summary>
			Running = Executing,
			InCoRoutineCode = Executing,
			InStandardCode = Finished,
			Waiting = Executing,
			Done = Finished,
			FinishedSequence = Finished,
			ExecutionRunning = Executing,
			ExecutingSequence = Executing,
			ExecutionFinished = Finished,
			Terminated = Finished,
			/// <summary>
			/// Names of Executing and Finished that the stand-alone host's sequences write.
			/// </summary>
			SequenceRunning = Executing,
			SequenceFinished = Finished,
			ExecutionSuccessful = Finished,
			DoneSuccessfully = Finished,
			Started = Executing,
			RUNNING = Executing,
			WaitForResponse = Executing,
			FINISHED = Finished,
			/// <summary>
			/// Names of Executing and Finished that the FDH-1 host's sequences write.
			/// </summary>
			Processing = Executing,
			Successful = Finished,
			/// <summary>
			/// Names of Executing and Finished that the ADM commissioning's sequences write at their
			/// start (the data objects they work on taken as they stand) and at their end.
			/// </summary>
			RequestDataObjectLocksAndSnapshot = Executing,
			ReleaseDataObjectLocks = Finished,
			/// <summary>
			/// Names of Executing and Finished that the sequences of the other device models, ports
			/// and FDT adapters write (at a sequence's start, and at its end).
			/// </summary>
			Active = Executing,
			CoActive = Executing,
			EXECUTING = Executing,
			Execution = Executing,
			ExecutionStarted = Executing,
			InExecution = Executing,
			InProgress = Executing,
			Initializing = Executing,
			SequenceExecutionInProgress = Executing,
			Suspended = Executing,
			Work = Executing,
			rSequenceExecutionStarted = Executing,
			running = Executing,
			sesExecuting = Executing,
			Captured = Executing,
			Locked = Executing,
			SUSPENDING = Executing,
			Wait = Executing,
			Completed = Finished,
			Finalizing = Finished,
			Idle = Finished,
			NoSequence = Finished,
			Ready = Finished,
			SequenceExecutionFinished = Finished,
			SequenceSuccessful = Finished,
			Succeeded = Finished,
			Success = Finished,
			rSequenceExecutionFinished = Finished,
			sesFinished = Finished,
			Flushed = Finished,
			SUSPENDED = Finished,
			FINISH_SUSPENDED = Finished,
			YIELD_PROCESS = Finished,
			finished = Finished
		}

		/// <summary>
		/// Sentinel positions mirror the values the private state setter writes into
		/// _ExecutionPosition: -1 before initialization, 0 after Reset, Int32.MaxValue once
		/// finished or disposed.
		/// </summary>
		private enum SpecialExecutionPositions
		{
			Created = -1,
			Initialized = 0,
			Finished = Int32.MaxValue
		}

		/// <summary>
		/// Used to combine function name parts
		/// </summary>
		private const string FunctionNameSeparator = "_";

		private readonly SequenceContextInformation _ContextInformation;
		private bool _Disposed;
		private bool _registered;
		private Stack _Stack;
		private bool _StackLocked;
		private SequenceExecutionState _InternalSequenceExecutionState;
		private object[] _SequenceParameters;
		private ExecutionResult _ExecutionResult;
		private readonly SequenceExceptionsHandler _ExceptionsHandler;
		/// <summary>
		/// Stays -1 until InitializeRequestIdentifier runs; Dispose passes it to unregistration
		/// even if it was never assigned.
		/// </summary>
		int _RequestIdentifier = -1;
		int _ExecutionPosition = -1;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int BreakpointsCounter;

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal bool Registered
		{
			get { return _registered; }
			set { _registered = value; }
		}

		/// <summary>
		/// .Ctor
		/// </summary>
		[Obsolete("Always assign a sequence domain to a sequence context - use the other constructors.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SequenceContext()
			: this(null, "Default", true, SequenceSynchronizationType.NotRequired)
		{
		}

		/// <summary>
		/// .Ctor
		/// </summary>
		public SequenceContext(string sequenceDomainName)
			: this(null, sequenceDomainName, true, SequenceSynchronizationType.NotRequired)
		{
		}

		/// <summary>
		/// .Ctor
		/// </summary>
		public SequenceContext(string sequenceDomainName, SequenceSynchronizationType syncType)
			: this(null, sequenceDomainName, true, syncType)
		{
		}

		/// <summary>
		/// .Ctor
		/// </summary>
		public SequenceContext(SequenceContext parentExecutionContext)
			: this(parentExecutionContext, parentExecutionContext.ContextInformation.SequenceDomainName, true,
					 SequenceSynchronizationType.NotRequired)
		{
		}

		/// <summary>
		/// .Ctor
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SequenceContext(SequenceContext parentExecutionContext, string sequenceDomainName)
			: this(parentExecutionContext, sequenceDomainName, true, SequenceSynchronizationType.NotRequired)
		{
		}

		/// <summary>
		/// Every public constructor funnels here with autoDispose true, so each context registers
		/// itself with CoRoutine on construction and must be disposed to be unregistered.
		/// </summary>
		private SequenceContext(
			SequenceContext parentExecutionContext,
			string sequenceDomainName,
			bool autoDispose,
			SequenceSynchronizationType syncType)
		{
			// Null and empty domain names are both rejected, so a context always belongs to a
			// named domain.
			DbC.Require(this, sequenceDomainName != null,
											  "Sequence context is not assigned to a sequence domain");

			DbC.Require(this, sequenceDomainName.Length != 0,
											  "Sequence context is not assigned to a sequence domain");
			_Stack = new Stack();
			_ExceptionsHandler = new SequenceExceptionsHandler(this);
			// Assigning through the private setter also sets the position to -1 (Created).
			_SequenceExecutionState = SequenceExecutionState.Created;
			_Disposed = false;
			_ContextInformation = new SequenceContextInformation(autoDispose, sequenceDomainName, parentExecutionContext,
																 syncType);
			_ExecutionResult = new ExecutionResult(_ExceptionsHandler, null);
			BreakAfterYield = true;
			// Registered is set only after registration succeeds, so Dispose unregisters only
			// contexts that were actually registered.
			CoRoutine.registerExecutionContext(this);
			Registered = true;
		}

		/// <summary>
		/// This method creates a new child sequence context.
		/// </summary>
		/// <returns></returns>
		public SequenceContext NewChild()
		{
			return new SequenceContext(this);
		}

		/// <summary>
		/// Desctructor
		/// </summary>
		~SequenceContext()
		{
			Dispose(false);
		}

		///<summary>
		/// Disposing of an sequence context.
		///</summary>
		///
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this); // In order to not have a wasteful finalization.
		}

		/// <summary> Checks whether object is disposed.
		/// </summary>
		protected bool Disposed
		{
			get { return _Disposed; }
		}

		/// <summary>
		/// Disposing of the sequence context.
		/// </summary>
		/// <param name="disposing">False, if disposing is called from the finalizer.</param>
		protected virtual void Dispose(bool disposing)
		{
			if (!Disposed)
			{
				// The finalizer and an explicit Dispose may race, so the flag and teardown run
				// under the instance lock.
				lock (this) // aware of finalizer!
				{
					_Disposed = true;

					if (_Stack != null)
					{
						_Stack.Clear();
					}
					// After disposal the stack is null, so Push, Pop and Peek calls then fail on a
					// null reference.
					_Stack = null;

					_SequenceParameters = null;

					// The diagnostic thread is closed and joined before the finished event is
					// raised, so its function cannot keep stepping a context being torn down.
					if (_ContextInformation != null && _ContextInformation.DiagnosticThread != null)
					{
						_ContextInformation.DiagnosticThread.Close();
						_ContextInformation.DiagnosticThread = null;
					}

					// The state is captured before it is overwritten, because unregistration must
					// know whether the context ever left Created.
					var priorState = ExecutionState;
					// The finished event runs only on explicit Dispose; from the finalizer,
					// subscribers may already be collected.
					if (disposing)
					{
						FinalizeExecution();
					}

					_SequenceExecutionState = SequenceExecutionState.Disposed;

					if (Registered)
					{
						CoRoutine.unregisterExecutionContext(
							_RequestIdentifier, priorState != SequenceExecutionState.Created);
					}
				}
			}
		}

		/// <summary>
		/// Asserts that the sequence context is not disposed.
		/// </summary>
		protected void CheckDisposedState()
		{
			DbC.RequireNotDisposed(this, _Disposed);
		}

		/// <summary>
		/// Represents the execution state of this sequence context. States of execution are described in
		/// <see cref="SequenceExecutionState"/>. The executions states are only changed when the asynchronous
		/// execution paradigm is activated by the application (see <see cref="CoRoutine"/>.)
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SequenceExecutionState ExecutionState
		{
			get { return _InternalSequenceExecutionState; }
			// Callers may set only Executing or Finished; the other states are reserved for the
			// private setter, which also keeps the position and stack lock consistent.
			set
			{
				switch (value)
				{
					case SequenceExecutionState.Executing:
						break;
					case SequenceExecutionState.Finished:
						break;
					default:
						DbC.Fail(this, "You are not allowed to set this execution state: " + value);
						break;
				}
				if (value == SequenceExecutionState.Finished && RunsDefinitionInPlace)
				{
					RunsDefinitionInPlace = false;
					CoRoutine.ExitSequence(this);
					return;
				}
				_SequenceExecutionState = value;
			}
		}

		SequenceExecutionState _SequenceExecutionState
		{
			get { return _InternalSequenceExecutionState; }
			set
			{
				_InternalSequenceExecutionState = value;
				// Each state pins the execution position: Finished and Disposed give
				// Int32.MaxValue, Created gives -1, Initialized gives 0; Executing and
				// SuspendedAfterYield leave it unchanged.
				switch (value)
				{
					case SequenceExecutionState.Finished:
					case SequenceExecutionState.Disposed:
						_ExecutionPosition = int.MaxValue;
						break;
					case SequenceExecutionState.Created:
						_ExecutionPosition = -1;
						break;
					case SequenceExecutionState.Initialized:
						_ExecutionPosition = 0;
						break;
					case SequenceExecutionState.Executing:
						// In automatic storage mode, resuming unlocks the stack; in manual mode
						// the lock clears only when PopObject empties the stack.
						if (!ContextInformation.IsManualLocalVariables)
						{
							_StackLocked = false;
						}
						break;
				}
			}
		}

		/// <summary>
		/// If set the execution of a sequence is suspended (yielded) on each call of method
		/// <see cref="SequenceContext.Yield"/>.
		/// <para>The BrinoLin framework decides depending on some other settings, whether to enforce
		/// asynchronous execution style or not. If the framework enforces asynchronous execution
		/// all yields will stop the execution of a sequence. If not only some yields stop
		/// the execution, depending on the value if this flag.</para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool BreakAfterYield { get; set; }

		/// <summary>
		/// The execution position represents the number of the lastly executed 'yield point'
		/// of the executed sequence.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int ExecutionPosition
		{
			get { return _ExecutionPosition; }
		}

		/// <summary>
		/// Parameters for sequence entry point
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public object[] SequenceParameters
		{
			get
			{
				CheckDisposedState();
				return _SequenceParameters;
			}
			set
			{
				CheckDisposedState();
				_SequenceParameters = value;
			}
		}

		/// <summary>
		/// Event handler for "SequenceExecutionFinished".
		/// </summary>
		public event OnExecutionFinishedEventHandler OnExecutionFinished;


		/// <summary>
		/// Returns a unque request identifier. The unique identifier is maintained by
		/// the call stack and changes on each call of a sequence.
		/// </summary>
		public int RequestIdentifier
		{
			get { return _RequestIdentifier; }
		}


		/// <summary>
		/// Holds more informations about this context. This information is not available in
		/// non technical use cases.
		/// </summary>
		public SequenceContextInformation ContextInformation
		{
			get { return _ContextInformation; }
		}

		/// <summary>
		/// Execution results of the sequence.
		/// </summary>
		public ExecutionResult ExecutionResult
		{
			get { return _ExecutionResult; }
			set
			{
				CheckDisposedState();
				_ExecutionResult = value;
			}
		}

		/// <summary>
		/// Records the yield point number and, only when BreakAfterYield is set, suspends and locks
		/// the stack; the return value tells the caller whether to stop stepping.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool WaitForResponse(int executionPosition)
		{
			bool breakIsRequested = false;
			_ExecutionPosition = executionPosition;
			// run in one piece, it suspends under the lock its answer comes under (an answer
			// before the suspension clears BreakAfterYield, one after it finds it suspended)
			lock (CoRoutine.InPlaceLock(this) ?? new object())
			{
				if (BreakAfterYield)
				{
					_SequenceExecutionState = SequenceExecutionState.SuspendedAfterYield;
					_StackLocked = true;
					breakIsRequested = true;
				}
			}
			if (breakIsRequested && RunsDefinitionInPlace)
			{
				// a [SequenceDefinition] run in one piece waits here and goes on after the answer
				CoRoutine.After(this);
				breakIsRequested = false;
			}
			return breakIsRequested;
		}

		/// <summary>
		/// Set while a sequence of the half-woven form ([SequenceDefinition]) runs in one piece in
		/// this context (CoRoutine.BeginSequenceDefinition): its waits wait, its Finished ends it.
		/// </summary>
		internal bool RunsDefinitionInPlace { get; set; }

		/// <summary>
		/// The wait of a sequence body of the input form (SequenceFunction) for the answer to its
		/// request or child sequence: run in one piece it waits here and returns true; stepped it
		/// returns false where the sequence is suspended (its next step goes on after the answer).
		/// </summary>
		public bool WaitForResponse()
		{
			Yield();
			if (WaitForResponse(ExecutionPosition + 1))
			{
				if (!CoRoutine.IsInPlace(this))
					return false;
				CoRoutine.After(this);
			}
			else
			{
				BreakAfterYield = true;
			}
			return true;
		}

		/// <summary>
		/// Yields the sequence to the scheduling of the work given (a request, a delay, a move to
		/// a background thread), which runs as a child of this sequence: a stepped body writes
		/// "yield return context.YieldForScheduling(work);" and goes on with the work's result
		/// (ExecutionResult) once it has ended; run in one piece it waits here (see WaitForResponse).
		/// </summary>
		public bool YieldForScheduling(ISchedulable work)
		{
			DbC.RequireParameterNotNull(this, work);
			work.Schedule(NewChild());
			return WaitForResponse();
		}

		/// <summary>
		/// Yields the sequence to the child sequence given (e.g. c =&gt;
		/// server.Sequence_ReadDataObjectRequest(c, dataObject)), as YieldForScheduling of a work.
		/// </summary>
		public bool YieldForScheduling(Action<SequenceContext> sequence)
		{
			DbC.RequireParameterNotNull(this, sequence);
			sequence(NewChild());
			return WaitForResponse();
		}

		/// <summary>
		/// The pause of a sequence of the input form ([SequenceImplementation], run as a plain method
		/// on the thread that starts it): waits the time given, handling the thread's window messages
		/// meanwhile where it has a message loop.
		/// </summary>
		public void Wait(int milliseconds)
		{
			WaitPumping(null, milliseconds);
		}

		/// <summary>
		/// The point where a sequence of the input form lets the others go on (what it set is seen by
		/// them): the thread's pending window messages are handled, else its time slice is given up.
		/// </summary>
		public void Synchronize()
		{
			if (System.Windows.Forms.Application.MessageLoop)
				System.Windows.Forms.Application.DoEvents();
			else
				System.Threading.Thread.Yield();
		}

		/// <summary>
		/// Calls a child sequence and waits for its end; its result is then this context's
		/// (ExecutionResult). Run in one piece (CoRoutine.ExecuteSequenceFunction) the child is this
		/// context's own; run as a plain method the child is a sequence of its own in this domain.
		/// </summary>
		public void Call(Action<SequenceContext> sequence)
		{
			CallSequence(sequence);
		}

		/// <summary>
		/// Calls a child sequence with its argument and waits for its end (see Call).
		/// </summary>
		public void Call<T>(Action<SequenceContext, T> sequence, T argument)
		{
			CallSequence(delegate(SequenceContext child) { sequence(child, argument); });
		}

		private void CallSequence(Action<SequenceContext> start)
		{
			DbC.RequireParameterNotNull(this, start);
			if (CoRoutine.IsInPlace(this))
			{
				start(NewChild());
				WaitForResponse();
				return;
			}
			SequenceContext child = new SequenceContext(ContextInformation.SequenceDomainName);
			ExecutionResult childResult = null;
			System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
			child.OnExecutionFinished += delegate(SequenceContext finishedContext)
			{
				childResult = finishedContext.ExecutionResult;
				finished.Set();
			};
			start(child);
			WaitPumping(finished, System.Threading.Timeout.Infinite);
			_ExecutionResult = childResult;
		}

		private static void WaitPumping(System.Threading.WaitHandle handle, int milliseconds)
		{
			if (!System.Windows.Forms.Application.MessageLoop)
			{
				if (handle == null)
					System.Threading.Thread.Sleep(milliseconds);
				else
					handle.WaitOne(milliseconds);
				return;
			}
			DateTime end = DateTime.UtcNow.AddMilliseconds(milliseconds);
			while (true)
			{
				System.Windows.Forms.Application.DoEvents();
				int left = milliseconds == System.Threading.Timeout.Infinite ? 20 : (int)Math.Min(20, (end - DateTime.UtcNow).TotalMilliseconds);
				if (left <= 0)
					return;
				if (handle == null)
					System.Threading.Thread.Sleep(left);
				else if (handle.WaitOne(left))
					return;
			}
		}

		/// <summary>
		/// What a sequence body of the input form yields where it ends after the answer to its last
		/// request (e.g. a dialog it showed): waits for that answer as WaitForResponse does; the
		/// runner (CoRoutine.ExecuteSequenceFunction) ends the sequence at the value returned.
		/// </summary>
		public object Break()
		{
			WaitForResponse();
			return SequenceBreak;
		}

		/// <summary>
		/// The value Break returns (the runners stop at it).
		/// </summary>
		internal static readonly object SequenceBreak = new object();

		/// <summary>
		/// Reset the sequnce to be able to re-use it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void Reset()
		{
			CheckDisposedState();
			// Reset is allowed only from Created or Finished; a suspended or executing sequence
			// cannot be rewound.
			DbC.Assert(this, _SequenceExecutionState == SequenceExecutionState.Created || _SequenceExecutionState == SequenceExecutionState.Finished, "The sequence is still executing. Please use this function only after execution will be finished.");
			_Stack.Clear();
			_StackLocked = false;
			_ExecutionResult = new ExecutionResult(_ExceptionsHandler, null);
			// Initialized also sets the position to 0, so the next run starts at the first yield
			// point.
			_SequenceExecutionState = SequenceExecutionState.Initialized;
		}

		#region Local variables and parameters handling

		/// <summary>
		/// Api to store local variables or parameters on a stack.
		/// </summary>
		/// <param name="dataObjects">Data object(s) to be pushed on a stack.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void PushObject(params object[] dataObjects)
		{
			checkStack();
			if (dataObjects == null || dataObjects.GetType() != typeof(object[]))
			{
				// a single local of an array type (C# binds it here, not to PushObject(object)) is
				// stored as it is, as one object
				_Stack.Push(dataObjects);
				return;
			}
			// The params overload rejects an empty call, so it can never push nothing by mistake.
			DbC.Require(this, dataObjects.Length > 0, "At least one object should be specified.");
			foreach (object data in dataObjects)
			{
				_Stack.Push(data);
			}
		}

		/// <summary>
		/// Api to store local variables or parameters on a stack.
		/// </summary>
		/// <param name="localVariable">Local variable to be stored.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void PushObject(object localVariable)
		{
			checkStack();
			_Stack.Push(localVariable);
		}

		/// <summary>
		/// Api to restore previously pushed local variables or parameters.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public object PopObject()
		{
			if (ContextInformation.IsManualLocalVariables)
			{
				// In manual mode, popping the last stored value unlocks the stack for the next
				// step's pushes.
				DbC.Require(this, _Stack.Count > 0, "No any elements in stack.");
				object poppedObject = _Stack.Pop();
				if (_Stack.Count == 0)
				{
					_StackLocked = false;
				}
				return poppedObject;
			}
			return _Stack.Pop();
		}

		#endregion Local variables and parameters handling

		/// <summary>
		/// Peeks objects from top of the stack.
		/// </summary>
		/// <returns></returns>
		public object[] PeekObjects()
		{
			// Pops everything to fill the array from the end, so index 0 is the bottom of the
			// stack; it then pushes the items back in the same order. For example, a stack holding
			// A, B, C with C on top returns [A, B, C] and is restored unchanged.
			var iTopPosition = _Stack.Count;
			var returnArray = new object[iTopPosition];
			while (_Stack.Count > 0)
			{
				iTopPosition--;
				returnArray[iTopPosition] = _Stack.Pop();
			}

			foreach (object o in returnArray)
			{
				_Stack.Push(o);
			}
			return returnArray;
		}

		/// <summary>
		/// Raise event "SequenceExecutionFinished" that the sequence are done
		/// </summary>
		internal void FinalizeExecution()
		{
			ExecutionState = SequenceExecutionState.Finished;
			raiseOnExecutionFinishedEvent();
		}

		/// <summary>
		/// Raise event "SequenceExecutionFinished" that the sequence are done
		/// </summary>
		/// <param name="unhandledException">unhandled exception.</param>
		internal void FinalizeExecution(CoDIAException unhandledException)
		{
			ExecutionResult.UnhandledExceptions.UnhandledException = unhandledException;
			ExecutionState = SequenceExecutionState.Finished;
			raiseOnExecutionFinishedEvent();
		}

		/// <summary>
		/// Init of request ID value
		/// </summary>
		/// <param name="requestIdentifier"></param>
		internal void InitializeRequestIdentifier(int requestIdentifier)
		{
			// A request identifier can be assigned only once and must not be negative.
			if (_RequestIdentifier != -1)
				DbC.Fail(this,
													 "_RequestIdentifier already initialized (to " + _RequestIdentifier +
													 ") when trying to initialize id to " + requestIdentifier);

			if (requestIdentifier < 0)
			{
				DbC.Fail(this, "Invalid requestIdentifier: " + requestIdentifier);
			}

			this._RequestIdentifier = requestIdentifier;
		}

		/// <summary>
		/// Yields the execution of the sequence (suspends the execution) if asynchronous execution
		/// is enforced or if the flag <see cref="SequenceContext.BreakAfterYield"/> is set to true.
		/// </summary>
		public void Yield()
		{
			AssertContextExecuting();
			if (BreakAfterYield)
			{
				// A breaking yield clears the previous result, so GetResult after resumption sees
				// only the response to this step.
				initExecutionResults();
			}
		}

		/// <summary>
		/// Sets the execution results of the sequence.
		/// </summary>
		/// <param name="executionResult">Result of the execution.</param>
		/// <param name="resultValues">Result values of the execution.</param>
		public void SetSequenceResult(CoDIAException executionResult, params object[] resultValues)
		{
			SetSequenceResult(new AsyncResult(RequestIdentifier, executionResult, resultValues));
		}

		/// <summary>
		/// Sets the execution results of the sequence.
		/// </summary>
		/// <param name="executionResults">Result of the execution.</param>
		public void SetSequenceResult(AsyncResult executionResults)
		{
			DbC.RequireParameterNotNull(this, executionResults);
			_ExecutionResult = new ExecutionResult(_ExceptionsHandler, executionResults);
		}

		/// <summary>
		/// Checks whether sequence context is disposed.
		/// </summary>
		/// <returns></returns> 
		public bool IsDisposed()
		{
			lock (this)
			{
				return _Disposed;
			}
		}

		/// <summary>
		/// Checks whether sequence execution is finished.
		/// </summary>
		/// <returns></returns>
		public bool IsFinished()
		{
			var finished = true;
			if (!_Disposed)
			{
				finished = ExecutionState == SequenceExecutionState.Finished;
			}
			return finished;
		}

		/// <summary>
		/// Returns the human readable representation of the sequence context.
		/// </summary>
		/// <returns>The string representation.</returns>
		public override string ToString()
		{
			var parentPrefix = string.Empty;
			// A parent's text comes first, so nested contexts print as a chain separated by " \ ".
			if (ContextInformation.ParentSequenceContext != null)
				parentPrefix = ContextInformation.ParentSequenceContext + " \\ ";

			string fullMethodName;
			if (!_Disposed && ContextInformation.SequenceFunction != null)
			{
				fullMethodName = ContextInformation.SequenceFunction.Method.Name;
				var last = fullMethodName.LastIndexOf(FunctionNameSeparator, StringComparison.Ordinal);
				// Drops the last two underscore-separated parts of the method name, so "Foo_a_b"
				// becomes "Foo [id]"; a name with fewer than two separators stays whole.
				if (last > 0)
					last = fullMethodName.LastIndexOf(FunctionNameSeparator, last - 1, StringComparison.Ordinal);
				fullMethodName = (last > 0 ? fullMethodName.Substring(0, last) : fullMethodName) + " [" + RequestIdentifier + "]";
			}
			else if (_Disposed)
				fullMethodName = "<SequenceFunction not set (already disposed)> [" + RequestIdentifier +
												 "]";
			else
				fullMethodName = "<SequenceFunction not set> [" + RequestIdentifier + "]";
			fullMethodName = parentPrefix + fullMethodName;
			return fullMethodName;
		}

		/// <summary>
		/// Returns the string representation of the sequence context.
		/// </summary>
		/// <param name="useExtendedInformation">Whether to contain extended informations.</param>
		/// <returns></returns>
		public string ToString(bool useExtendedInformation)
		{
			var fullHumanReadableName = ToString();
			if (useExtendedInformation)
			{
				string qualifyingScopeNames;
				if (!_Disposed && ContextInformation.SequenceFunction != null)
					// a static sequence function has no target: its class names the scope
					qualifyingScopeNames = (ContextInformation.SequenceFunction.Target ?? ContextInformation.SequenceFunction.Method.DeclaringType).ToString();
				else if (_Disposed)
					qualifyingScopeNames = "<Unknown sequence function (already disposed)>";
				else
					qualifyingScopeNames = "<Unknown sequence function>";
				fullHumanReadableName = ContextInformation.SequenceDomainName + "::\"" + fullHumanReadableName + "\" @ " +
														qualifyingScopeNames;
			}
			return fullHumanReadableName;
		}

		/// <summary>
		/// Raises the event "SequenceExecutionFinished".
		/// </summary>
		private void raiseOnExecutionFinishedEvent()
		{
			if (OnExecutionFinished != null)
			{
				OnExecutionFinished(this);
			}
		}

		// In order to use performance optimized storage of local variables the user has
		// to set an appropriate attribute. If this attribute is not set and the user
		// attempts to access stored variables, an assertion fails.
		private void checkStack()
		{
			if (ContextInformation.IsManualLocalVariables)
			{
				// In manual mode, pushing while executing requires that everything left from the
				// previous step was popped first.
				DbC.Assert(this, _SequenceExecutionState != SequenceExecutionState.Executing || !_StackLocked,
				                        "Not all stored local variables from last execution step are removed from stack. Use Pop operation.");
			}
			else
			{
				// In automatic mode, pushes are allowed only while the stack is locked, that is
				// between a breaking yield and resumption.
				DbC.Assert(this, _StackLocked,
				                        "You cannot use Pop/Push operations in automatic local variables storage mode. Use [ManualLocalVariablesStorage] if you want to do this manually, but there is only one reason for this - performance optimization.");
			}
		}

		/// <summary>
		/// Init of execution results
		/// </summary>
		private void initExecutionResults()
		{
			_ExecutionResult = new ExecutionResult(_ExceptionsHandler, null);
		}

		private void AssertContextExecuting()
		{
			// Yield requires a set entry point and the Executing state; either failing means the
			// sequence was never driven by the coroutine runtime.
			DbC.Assert(this, ContextInformation.SequenceFunction != null,
			                        "SequenceFunction not set, please check whether CoRoutineCompiler processed this assembly.");

			if (_InternalSequenceExecutionState != SequenceExecutionState.Executing)
			{
				DbC.Fail(this,
				                      "Execution state should be 'Executing' but is '" + _InternalSequenceExecutionState +
				                      "'. Please check whether CoRoutineCompiler processed this assembly.");
			}
		}

		/// <summary>
		/// Returns the asynchonous BrinoLin result for a function or property getter within a sequence. This method is only
		/// supported for 
		/// functions or property getters within a BrinoLin sequence. You can not use this method directly in the action method
		/// or the user callback method.
		/// The response type is defined in the attribute [service http:Type=""]. If the method 
		/// returns a response result with an Fault inside a CoDIAException will be thrown.
		/// </summary>
		/// <returns>A generic BrinoLin result.</returns>
		public AsyncResult GetResult(Type expectedReponseType)
		{
			DbC.AssertResponseType(this, this, expectedReponseType);
			return ExecutionResult.Result;
		}

		/// <summary>
		/// Returns the asynchonous BrinoLin result for a function or property getter within a sequence. This method is only
		/// supported for 
		/// functions or property getters within a BrinoLin sequence. You can not use this method directly in the action method
		/// or the user callback method.
		/// The response type is generic. The response type must be the same as defined in the service function attribute
		/// [service http:Type=""].
		/// </summary>
		/// <returns>A generic BrinoLin result.</returns>
		public T GetResult<T>() where T : AsyncResult
		{
			DbC.AssertResponseType(this, this, typeof (T));
			return ExecutionResult.Result as T;
		}
	}
}
