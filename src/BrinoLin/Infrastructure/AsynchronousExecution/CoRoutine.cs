using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.Text;

namespace BrinoLin.Infrastructure.AsynchronousExecution
{
	//---------------------------------------------------------------------------
	/// <summary>
	/// Asynchronous execution environment for sequence-enabled methods
	/// </summary>
	public static class CoRoutine
	{
		//-----------------------------------------------------------------------------
		internal delegate void RegisterContextEventHandler(SequenceContext context);
		//-----------------------------------------------------------------------------
		// Static Fields
		//-----------------------------------------------------------------------------

		private static readonly Hashtable _ExecutionContexts = new Hashtable();
		/// <summary>
		/// Guards the registry of request identifiers and the sequence domains; per-context work
		/// locks the context's own SyncRoot instead, so this lock is held only for short lookups
		/// and updates.
		/// </summary>
		private static readonly object _SyncRoot = new object();
		/// <summary>
		/// Synchronized sequences run one at a time: an answer from another thread (a comm
		/// thread) waits until the sequences this thread runs have reached their yields.
		/// </summary>
		private static readonly object _SynchronizedRoot = new object();
		private static readonly SequenceDiagnostic _Diagnostic = new SequenceDiagnostic();
		public static readonly SequenceDomains SequenceDomains = new SequenceDomains();
		private static readonly SequenceIdentifierFactory _IdentifierFactory = new SequenceIdentifierFactory();
		//-----------------------------------------------------------------------------
		// Public Static Constants And Fields
		//-----------------------------------------------------------------------------

		/// <summary>
        /// Undefined request identifier
		/// </summary>
        public const int UndefinedRequestIdentifier = -1;
		//-----------------------------------------------------------------------------
        internal static event RegisterContextEventHandler OnSequenceContextRegistered;
		//-----------------------------------------------------------------------------
		// Public Static Methods And Properties
		//-----------------------------------------------------------------------------

		/// <summary>
		/// Gets the active sequence diagnostics object
		/// </summary>
		static public SequenceDiagnostic Diagnostic
		{
			get { return _Diagnostic; }
		}
		//-----------------------------------------------------------------------------
		// Internal Static Methods And Properties
		//-----------------------------------------------------------------------------

		/// <summary>
		/// Gets the cloned (!) hashtable containing all active (running or suspended) sequences.
		/// </summary>
        internal static Hashtable GetClonedSequenceContextHashtable()
        {
            lock (_SyncRoot)
            {
                // A shallow clone taken under the lock, so callers can enumerate it while
                // sequences register or unregister on other threads.
                return (Hashtable)_ExecutionContexts.Clone();
            }
        }
        //-----------------------------------------------------------------------------
        internal static SequenceContext[] GetSequenceContexts()
        {
            lock (_SyncRoot)
            {
                SequenceContext[] contexts = new SequenceContext[_ExecutionContexts.Count];
                // The snapshot is copied under the lock; the returned array does not track later
                // registrations or removals.
                _ExecutionContexts.Values.CopyTo(contexts, 0);
                return contexts;
            }
        }
        //-----------------------------------------------------------------------------
        internal static ArrayList GetSequenceContextRequestIdentifiers()
        {
            ArrayList requestIdentifiers = new ArrayList();
            lock (_SyncRoot)
            {
                requestIdentifiers.AddRange(_ExecutionContexts.Keys);
            }
            return requestIdentifiers;
        }
		//-----------------------------------------------------------------------------
		/// <summary>
		/// Starts a new sequence execution. The SequenceParameters from sequence context
		/// object will be used as sequence parameters in this case.
		/// </summary>
		/// <param name="context">The execution context created by calling .New method call</param>
		/// <param name="sequenceParameters">Parameter set for a sequence function</param>
		/// <remarks>
		/// Attention! The element SequenceParameters will be overwritten with new values.
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void ExecuteSequence(SequenceContext context, params object[] sequenceParameters)
		{
			DbC.RequireParameterNotNull(typeof(CoRoutine), context);
			DbC.Require(typeof(CoRoutine), context.ExecutionState != SequenceContext.SequenceExecutionState.Disposed, "Sequence context object is already disposed.");
			// Any earlier parameter set on this context is replaced, so reusing a context for a
			// second run discards the first call's arguments.
			context.SequenceParameters = sequenceParameters;

			SequenceContext parentContext = context.ContextInformation.ParentSequenceContext;
			bool breakAfterYield;
			// Unsynchronized contexts are serialized on their own SyncRoot; synchronized ones run
			// without this lock.
			if (!context.ContextInformation.IsSynchronized)
			{
				lock (context.ContextInformation.SyncRoot)
				{
					breakAfterYield = executeSequence(context);
				}
			}
			else
			{
				lock (_SynchronizedRoot)
				{
					breakAfterYield = executeSequence(context);
				}
			}

			// If this context is a child context then stop parent context immediately after yield
			if (parentContext != null)
			{
				// The child reports back through the parent's BreakAfterYield, so the parent stops
				// right after its own yield while the child is still suspended.
				InPlaceSequence inPlace = getInPlaceSequence(parentContext);
				if (inPlace == null)
				{
					parentContext.BreakAfterYield = breakAfterYield;
				}
				else
				{
					// a parent run in one piece holds no lock while it runs: a child continued and
					// finished meanwhile on another thread has answered it already (under this lock)
					lock (inPlace)
					{
						if (!(breakAfterYield && context.IsFinished()))
							parentContext.BreakAfterYield = breakAfterYield;
					}
				}
			}
		}
		//-----------------------------------------------------------------------------
		/// <summary>
		/// Returns true if a sequence with the specified request identifier is currently running
		/// otherwise false
		/// </summary>
		/// <param name="requestIdentifier">Sequence request identifier</param>
		public static bool IsSequenceRunning(int requestIdentifier)
		{
			bool isRunning = false;
			// An unknown identifier is logged, not failed, and reported as not running.
			SequenceContext context = getSequenceContext(requestIdentifier, false);
			if (context != null)
			{
				if (!context.ContextInformation.IsSynchronized)
				{
					lock (context.ContextInformation.SyncRoot)
					{
						isRunning = isSequenceRunning(context);
					}
				}
				else
				{
					isRunning = isSequenceRunning(context);
				}
			}
			return isRunning;
		}
		//-----------------------------------------------------------------------------
		internal static SequenceContext GetSequenceContext(int requestIdentifier)
		{
			return getSequenceContext(requestIdentifier, true);
		}
		//-----------------------------------------------------------------------------
		internal static SequenceContext TryGetSequenceContext(int requestIdentifier)
		{
			return getSequenceContext(requestIdentifier, false);
		}
		//-----------------------------------------------------------------------------
		/// <summary>
		/// Continues the sequence execution after an asynchronous operation is completed.
		/// </summary>
		/// <param name="requestIdentifier">Sequence request identifier to identify
		/// an execution context</param>
		public static void ContinueSequence(int requestIdentifier)
		{
			AsyncResult asyncResult = new AsyncResult(requestIdentifier);
			ContinueSequence(requestIdentifier, asyncResult);
		}
		//-----------------------------------------------------------------------------
		/// <summary>
		/// Continues the sequence execution after an asynchronous operation is completed.
		/// </summary>
		/// <param name="requestIdentifier">Sequence request identifier to identify
		/// an execution context</param>
        /// <param name="asyncResult">Asynchronous call result</param>
		public static void ContinueSequence(int requestIdentifier, AsyncResult asyncResult)
		{
			DbC.RequireParameterNotNull(typeof(CoRoutine), asyncResult);

			SequenceContext context = getSequenceContext(requestIdentifier, true);
            // The context is resolved before logging because an unknown identifier must fail here
            // rather than inside the lock.
            LogTrace.Method.Enter(typeof(CoRoutine), "ContinueSequence", new LazyString(context.ContextInformation.SequenceFunction.Method.Name, ": at Yield-", context.ExecutionPosition, "; RequestIdentifier: ", context.RequestIdentifier));
			InPlaceSequence inPlace = getInPlaceSequence(context);
			if (inPlace != null)
			{
				// the sequence, run in one piece, goes on once this continuation has left
				lock (inPlace)
				{
					continueSequence(requestIdentifier, context, asyncResult);
				}
				return;
			}
			if (!context.ContextInformation.IsSynchronized)
			{
				lock (context.ContextInformation.SyncRoot)
				{
					continueSequence(requestIdentifier, context, asyncResult);
				}
			}
			else
			{
				lock (_SynchronizedRoot)
				{
					continueSequence(requestIdentifier, context, asyncResult);
				}
			}
		}
		//-----------------------------------------------------------------------------
		/// <summary>
		/// Continues the sequence execution after an asynchronous operation is completed.
		/// </summary>
		/// <param name="requestIdentifier">Sequence request identifier to identify
		/// an execution context</param>
        /// <param name="resultValue">Asynchronous call result value</param>
		/// <param name="data">Addional data list</param>
		public static void ContinueSequence(int requestIdentifier, CoDIAException resultValue, params object[] data)
		{
			AsyncResult asyncResult = new AsyncResult(requestIdentifier, resultValue, data);
			ContinueSequence(requestIdentifier, asyncResult);
		}
		//-----------------------------------------------------------------------------
		/// <summary>
		/// Cancels the execution of sequence context immediately. This function
		/// should not be called from inside of sequence but from outside only
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void CancelSequence(int requestIdentifier)
		{
			SequenceContext context = getSequenceContext(requestIdentifier, false);

			if (context != null)
			{
				if (!context.ContextInformation.IsSynchronized)
				{
					lock (context.ContextInformation.SyncRoot)
					{
						// A sequence that finished meanwhile on another thread is already unregistered.
						if (context.Registered)
						{
							cancelSequenceExecution(context);
						}
					}
				}
				else
				{
					cancelSequenceExecution(context);
				}
			}
		}
		//-----------------------------------------------------------------------------
		/// <summary>
		/// Cancels the execution of all remaining sequences without waiting for it's finishing
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void CancelSequence()
		{
			SequenceContext[] contexts;

			lock (_SyncRoot)
			{
				// The contexts are copied under the lock and cancelled outside it, because each
				// cancellation unregisters and so changes the table being enumerated.
				contexts = new SequenceContext[_ExecutionContexts.Values.Count];
				_ExecutionContexts.Values.CopyTo(contexts, 0);
			}

			foreach (SequenceContext context in contexts)
			{
				CancelSequence(context.RequestIdentifier);
			}
		}
		//-----------------------------------------------------------------------------
		/// <summary>
		/// Cancels the execution of all sequences in a specified process without waiting for it's finishing
		/// </summary>
		/// <param name="sequenceDomainName">Functional domain enclosing the sequences</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void CancelSequence(string sequenceDomainName)
		{
			// As in the overload for all sequences, the domain's contexts are copied under the
			// registry lock and cancelled outside it.
			SequenceContext[] contexts;
			lock (_SyncRoot)
			{
				contexts = SequenceDomains.GetDomainSequences(sequenceDomainName);
			}
			foreach (SequenceContext context in contexts)
			{
				// Contexts of a domain can already be disposed while still listed, and
				// cancelling them again is skipped.
				if (!context.IsDisposed())
				{
					CancelSequence(context.RequestIdentifier);
				}
			}
		}
		//-----------------------------------------------------------------------------
		/// <summary>
		/// Creates a wait handle for all currently running sequences with the specific functional domain
		/// name. This method block the current thread until any of the previously started sequences
		/// executed by this thread is finished. Every sequence that was started using
		/// a .New method by this thread will be touched. This method will be using the Log class.
		/// </summary>
		/// <param name="sequenceDomainName">
		/// Optional sequence functional domain name specified in Sequence attribute. If no process name is specified
		/// then null value must be specified.
		/// </param>
		/// <returns>Wait Handle object</returns>
		public static SequenceWaitHandle BeginWait(string sequenceDomainName)
		{
			SequenceSynchronization sequenceSynchronization = new SequenceSynchronization();
			sequenceSynchronization.BeginWait(sequenceDomainName);

			return new SequenceWaitHandle(sequenceSynchronization);
		}
		//-----------------------------------------------------------------------------
		/// <summary>
		/// Creates a wait handle for all currently running sequences with the specific functional domain
		/// name. This method block the current thread until any of the previously started sequences
		/// executed by this thread is finished. Every sequence that was started using
		/// a .New method by this thread will be touched. This method will be using the Log class.
		/// </summary>
		/// <param name="sequenceDomainName">
		/// Optional sequence functional domain name specified in Sequence attribute. If no process name is specified
		/// then null value must be specified.
		/// </param>
		/// <returns>Wait Handle object</returns>
		public static SequenceWaitHandle BeginWaitInterruptible(string sequenceDomainName)
		{
			SequenceSynchronization sequenceSynchronization = new SequenceSynchronizationThreadInterruptible();
			sequenceSynchronization.BeginWait(sequenceDomainName);

			return new SequenceWaitHandle(sequenceSynchronization);
		}
        //-----------------------------------------------------------------------------
        /// <summary>
        /// Creates a wait handle for the specified sequence contexts. This method blocks the current
        /// thread until all specified sequences are finished. The call of this thread method will be using
        /// the Log class.
        /// </summary>
        /// <param name="contexts">List of sequence contexts for which the synchronization must be executed
        /// </param>
        /// <returns>Wait Handle object</returns>
        public static SequenceWaitHandle BeginWait(SequenceContext[] contexts)
        {
            SequenceSynchronization sequenceSynchronization = new SequenceSynchronization();
            sequenceSynchronization.BeginWait(contexts);

            return new SequenceWaitHandle(sequenceSynchronization);
        }
        //-----------------------------------------------------------------------------
        /// <summary>
        /// Creates a wait handle for the specified sequence contexts. This method blocks the current
        /// thread until all specified sequences are finished. The call of this thread method will be using
        /// the Log class.
        /// </summary>
        /// <param name="context">First sequence context parameter to avoid collision with waiting for
        /// no synchronization objects</param>
        /// <param name="contexts">Further parameters for each sequence context</param>
        /// <returns>Wait Handle object</returns>
        public static SequenceWaitHandle BeginWait(SequenceContext context, params SequenceContext[] contexts)
        {
            SequenceSynchronization sequenceSynchronization = new SequenceSynchronization();
            // The first context is a separate parameter so a call with no arguments cannot bind to
            // this overload; the array is rebuilt with it at index 0, e.g. one context plus two
            // more gives a three-element array.
            SequenceContext[] sequenceContexts = new SequenceContext[contexts.Length + 1];
            sequenceContexts[0] = context;
            Array.Copy(contexts, 0, sequenceContexts, 1, contexts.Length);
            sequenceSynchronization.BeginWait(sequenceContexts);

            return new SequenceWaitHandle(sequenceSynchronization);
        }
        //-----------------------------------------------------------------------------
        /// <summary>
        /// Creates a wait handle for the specified sequence contexts. This method blocks the current
        /// thread until all specified sequences are finished. The call of this thread method will be using
        /// the Log class.
        /// </summary>
        /// <param name="contexts">List of sequence contexts for which the synchronization must be executed
        /// </param>
        /// <returns>Wait Handle object</returns>
        public static SequenceWaitHandle BeginWaitInterruptible(SequenceContext[] contexts)
        {
            SequenceSynchronization sequenceSynchronization = new SequenceSynchronizationThreadInterruptible();
            sequenceSynchronization.BeginWait(contexts);

            return new SequenceWaitHandle(sequenceSynchronization);
        }
        //-----------------------------------------------------------------------------
        /// <summary>
        /// Creates a wait handle for the specified sequence contexts. This method blocks the current
        /// thread until all specified sequences are finished. The call of this thread method will be using
        /// the Log class.
        /// </summary>
        /// <param name="context">First sequence context parameter to avoid collision with waiting for
        /// no synchronization objects</param>
        /// <param name="contexts">Further parameters for each sequence context</param>
        /// <returns>Wait Handle object</returns>
        public static SequenceWaitHandle BeginWaitInterruptible(SequenceContext context, params SequenceContext[] contexts)
        {
            SequenceSynchronization sequenceSynchronization = new SequenceSynchronizationThreadInterruptible();
            SequenceContext[] sequenceContexts = new SequenceContext[contexts.Length + 1];
            sequenceContexts[0] = context;
            Array.Copy(contexts, 0, sequenceContexts, 1, contexts.Length);
            sequenceSynchronization.BeginWait(sequenceContexts);

            return new SequenceWaitHandle(sequenceSynchronization);
        }
		//-----------------------------------------------------------------------------
		/// <summary>
		/// Creates a wait handle for all currently running sequences in all functional domains.
		/// This method block the current thread until any of the previously started sequences
		/// executed by this thread is finished. Every sequence that was started using
		/// a .New method by this thread will be touched. This method will be using the Log class.
		/// </summary>
		/// <returns>Wait Handle object</returns>
		public static SequenceWaitHandle BeginWait()
		{
			SequenceContext[] contexts;
			lock (_SyncRoot)
			{
				contexts = new SequenceContext[_ExecutionContexts.Values.Count];
				_ExecutionContexts.Values.CopyTo(contexts, 0);
			}

			SequenceSynchronization sequenceSynchronization = new SequenceSynchronization();
			sequenceSynchronization.BeginWaitAllSequences(contexts);

			return new SequenceWaitHandle(sequenceSynchronization);
		}
		//-----------------------------------------------------------------------------
		/// <summary>
		/// Creates a wait handle for all currently running sequences in all functional domains.
		/// This method block the current thread until any of the previously started sequences
		/// executed by this thread is finished. Every sequence that was started using
		/// a .New method by this thread will be touched. This method will be using the Log class.
		/// </summary>
		/// <returns>Wait Handle object</returns>
		public static SequenceWaitHandle BeginWaitInterruptible()
		{
			SequenceContext[] contexts;
			lock (_SyncRoot)
			{
				contexts = new SequenceContext[_ExecutionContexts.Values.Count];
				_ExecutionContexts.Values.CopyTo(contexts, 0);
			}

			SequenceSynchronization sequenceSynchronization = new SequenceSynchronizationThreadInterruptible();
			sequenceSynchronization.BeginWaitAllSequences(contexts);

			return new SequenceWaitHandle(sequenceSynchronization);
		}
		//-----------------------------------------------------------------------------
		/// <summary>
		/// Synchronizes the current execution with the currently running sequences..
		/// </summary>
		/// <param name="waitHandle">Handle of WaitHandles previously being initialized with one of the BeginWait methods</param>
		public static void EndWait(SequenceWaitHandle waitHandle)
		{
			DbC.RequireParameterNotNull(typeof(CoRoutine), waitHandle);
			// The handle is disposed even when EndWait throws, so each handle can be ended only
			// once.
			using (waitHandle)
			{
				waitHandle.SequenceSynchronization.EndWait();
			}
		}
		//-----------------------------------------------------------------------------
		// Conditional static methods 
		//-----------------------------------------------------------------------------

		/// <summary>
		/// In Debug mode only: Checks whether the sequence execution is in multi-threaded mode or not
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Conditional("DEBUG")]
		public static void AssertSynchronizationRequired(int requestIdentifier)
		{
			SequenceContext context = getSequenceContext(requestIdentifier, false);
			if (context != null && context.ExecutionState == SequenceContext.SequenceExecutionState.Executing)
			{
				DbC.Assert(typeof(CoRoutine), !context.ContextInformation.IsSynchronized, "The sequence context has a wrong synchronization type because the multi-threaded execution environment is used. Please set the parameter 'sequenceSynchronizationType' in Sequence attribute constructor to the SequenceSynchronizationType.Required value.", null);
			}
		}
		//-----------------------------------------------------------------------------
		// Private Static Methods And Properties
		//----------------------------------------------------------------------------- 

		//Registers a new execution context
		internal static void registerExecutionContext(SequenceContext context)
		{
			lock (_SyncRoot)
			{
                // The identifier is created and checked under the same lock, so two contexts
                // registered at the same time cannot get the same key.
                int requestIdentifier = _IdentifierFactory.Create();
				context.InitializeRequestIdentifier(requestIdentifier);

                if (_ExecutionContexts.Contains(requestIdentifier))
				{
					DbC.Fail(typeof(CoRoutine), "The specified sequence execution context already exists: " + requestIdentifier, null);
				}

                _ExecutionContexts.Add(requestIdentifier, context);
					if (OnSequenceContextRegistered != null)
					{
						// The handler runs inside the registry lock, so it must not wait on
						// another thread that needs this lock.
						OnSequenceContextRegistered(context);
					}
			}
		}
		//-----------------------------------------------------------------------------
		//Registers a new execution context into the call context
		internal static void registerExecutionContextInSequenceDomain(SequenceContext context)
		{
			lock (_SyncRoot)
			{
				SequenceDomains.AddSequence(context);
			}
		}
		//-----------------------------------------------------------------------------
		//Unregistes an execution context wich become invalid
		internal static void unregisterExecutionContext(int requestIdentifier, bool sequenceWasRunning)
		{
			SequenceContext context;
			lock (_SyncRoot)
			{
				if (!_ExecutionContexts.Contains(requestIdentifier))
				{	// Programming error: no assert required because the release might be not possible in unwanted cases
					DbC.Fail(typeof(CoRoutine), "The specified sequence execution context is not found.", null);
				}
				context = _ExecutionContexts[requestIdentifier] as SequenceContext;
				_ExecutionContexts.Remove(requestIdentifier);
			}

			if (context != null)
			{
				context.Registered = false;
				if (sequenceWasRunning)
				{
					// Domain membership is added only when a sequence starts, so a context that
					// never ran is not removed from a domain.
					SequenceDomains.RemoveSequence(context);
				}
			}
		}
		//-----------------------------------------------------------------------------
		// Runs the sequence function for the first time
		private static bool executeSequence(SequenceContext context)
		{
			bool breakAfterYield = false;

			// reset the execution context (delete all local variables in case if
			// any function remotely is started in a separate thread for the
			// second time with the same sequence context object)
			context.Reset();

			// Use the current context object as a new thread start object. Register it.
			registerExecutionContextInSequenceDomain(context);

			// returns default value if any of parent context
			context.SetSequenceResult(CoDIAException.Success);

			//Execute the sequence
			callSequenceFunction(context);

			//If the current context is a child context, notify the parent context object
			updateParentContext(context, false);

			// Only a suspension at a yield asks the caller, or the parent, to stop; a finished
			// sequence returns false.
			if (context.ExecutionState == SequenceContext.SequenceExecutionState.SuspendedAfterYield)
			{
				breakAfterYield = true;
			}
			return breakAfterYield;
		}
		//-----------------------------------------------------------------------------
		//Check sequence state or parent state
		private static bool isSequenceRunning(SequenceContext context)
		{
			bool isRunning = context.ExecutionState == SequenceContext.SequenceExecutionState.Executing ||
			                 context.ExecutionState == SequenceContext.SequenceExecutionState.Initialized ||
			                 context.ExecutionState == SequenceContext.SequenceExecutionState.SuspendedAfterYield;
			return isRunning;
		}
		//-----------------------------------------------------------------------------
		//Returns execution context if it was still found, otherwise null
		private static SequenceContext getSequenceContext(int requestIdentifier, bool throwException)
		{
			SequenceContext context = null;
			object queryResult;
			lock (_SyncRoot)
			{
				// The Hashtable indexer returns null for a missing key, which is treated the same
				// as a missing context.
				queryResult = _ExecutionContexts[requestIdentifier];
			}
			if (queryResult != null)
			{
				context = queryResult as SequenceContext;
			}
			if (context == null)
			{
				if (throwException)
				{
					DbC.Fail(typeof(CoRoutine), "Unknown Request identifier: " + requestIdentifier, null);
				}
				else
				{	// no assert because in high-level coroutines this can happen under normal operation
					Log.Error(typeof(CoRoutine), "Unknown Request identifier: " + requestIdentifier, null);
				}
			}
			return context;
		}
		//-----------------------------------------------------------------------------
		//Finalizes the sequence and unregisters the context 
		private static void finalizeExecution(SequenceContext context, Exception exception = null)
		{
			bool isCallSequenceFinish = false;
			bool isThrowException = false;

			// A disposed context would be unregistered twice, so disposal must come after this
			// point only.
			DbC.RequireNotDisposed(typeof(CoRoutine), context.IsDisposed());

            // Store the exception of the current context if no exception was raised yet
            if (!context.ExecutionResult.UnhandledExceptions.IsExceptionRaised())
            {
                context.ExecutionResult.UnhandledExceptions.UnhandledException = exception;
            }

            // If exception set in current context
			if (context.ExecutionResult.UnhandledExceptions.IsExceptionRaised())
            {	// for sub-contexts store exception in parent context or throw an exception in current context
				// A root context rethrows after cleanup; a child hands its exception to the
				// parent, which is then finalized by the parent's own run.
				if (!context.ContextInformation.IsChildContext)
				{
					// For parent context throw exceptions
					isCallSequenceFinish = true;
					isThrowException = true;
				}
				else if (!context.ContextInformation.ParentSequenceContext.ExecutionResult.UnhandledExceptions.IsExceptionRaised())
				{	// Overwrite exceptions if parent contexts not yet already raised one
					context.ContextInformation.ParentSequenceContext.ExecutionResult.UnhandledExceptions.UnhandledException = 
                        context.ExecutionResult.UnhandledExceptions.UnhandledException;
					isCallSequenceFinish = true;
				}
				else if (exception != null)
				{
					// a child's own exception that its parent, already failed, does not keep still
					// ends the child (as below): left registered, its domain would never be empty
					isCallSequenceFinish = true;
				}
                // Notice: store exception as variable for diagnostic purpose.
                DbC.Require(typeof(CoRoutine), context.ExecutionResult.UnhandledExceptions.UnhandledException is CoDIAException, "Exception should be wrapped into CoDIAException");
                // The result is set from the stored exception; if it is not a CoDIAException, the
                // cast gives null.
                context.SetSequenceResult(context.ExecutionResult.UnhandledExceptions.UnhandledException as CoDIAException);
            }
            // else, exception is nothing an internal exception (not raised to the user because of programming errors or other front exceptions)
            else if (exception != null)
            {
                // An exception that was not kept, because an earlier one is already stored, still
                // ends the sequence.
                isCallSequenceFinish = true;
            }
			
			if (isCallSequenceFinish || context.IsFinished())
			{
				unregisterExecutionContext(context.RequestIdentifier, true);

				if (context.ContextInformation.IsAutoDispose)
				{
					context.Dispose();
				}
				else
				{
                    context.FinalizeExecution();
                }
				if (isThrowException)
				{
                    // The throw comes after unregistering and disposing, so the context is already
                    // removed when the caller sees the exception.
                    throw new CoRoutineException("Unhandled exception in sequence function", context.ExecutionResult.UnhandledExceptions.UnhandledException);
				}
			}
		}
		//-----------------------------------------------------------------------------
		//Invokes the sequence function and handles exceptions, implements some contract checks
		private static void callSequenceFunction(SequenceContext context)
		{
			Exception exception = null;
			try
			{
				context.ContextInformation.SequenceFunction.Invoke(context);
			}
			catch (Exception ex)
			{
                // Every exception from the sequence body is wrapped, so the stored exception is a
                // CoRoutineException.
                exception = new CoRoutineException("Unhandled exception in sequence function.", ex);
                Log.Warn(typeof(CoRoutine), "Unhandled exception in sequence function", ex);
			}
			finalizeExecution(context, exception);
		}
		//-----------------------------------------------------------------------------
		//Continues a sequence execution and will be called from within an async. callback handler
		private static void continueSequence(int requestIdentifier, SequenceContext context, AsyncResult asyncResult)
		{
			if (context != null)
			{
				// Executing without synchronous continue means ContinueSequence arrived before the
				// function reached Yield.
				if (context.ExecutionState == SequenceContext.SequenceExecutionState.Executing &&
					!context.ContextInformation.IsSynchronousContinueAllowed)
				{
					//If a function calls ContinueSequence() *BEFORE* Yield dosen't use a return value
					//This is a programming error
					string declaringType = "unknown";
					string methodName = "unknown";

					if (context.ContextInformation.SequenceFunction.Method != null)
					{
						methodName = context.ContextInformation.SequenceFunction.Method.Name;
						if (context.ContextInformation.SequenceFunction.Method.DeclaringType != null)
						{
							declaringType = context.ContextInformation.SequenceFunction.Method.DeclaringType.FullName;
						}
					}
					DbC.Fail(typeof(CoRoutine),
						"Execution cannot be continued because the call \"SequenceContext.Yield\" is missing. Please use \"Yield()\" call inside sequence function in case of single asynchronous operation or \".Yield(...)\" in case of multiple asynchronous operations. This error can also appear in multi-threaded environment. In this case use \"[Sequence(SequenceSynchronizationType.Required)]\" attribute to switch on the multi-threading support.\nThe following function that failed to continue: "
						+ declaringType + "." + methodName + "()", null);
				}
				// A different identifier means the completion belongs to a child or another
				// operation, and its result is stored here before the state checks.
				if (requestIdentifier != context.RequestIdentifier)
				{
					context.ExecutionResult.Result = asyncResult;
				}

				if (context.ExecutionState != SequenceContext.SequenceExecutionState.SuspendedAfterYield &&
					!context.ContextInformation.IsSynchronousContinueAllowed)
				{
					//If a function calls ContinueSequence() *BEFORE* Yield dosen't use a return value
					//This is a programming error
					string declaringType = "unknown";
					string methodName = "unknown";

					if (context.ContextInformation.SequenceFunction.Method != null)
					{
						methodName = context.ContextInformation.SequenceFunction.Method.Name;
						if (context.ContextInformation.SequenceFunction.Method.DeclaringType != null)
						{
							declaringType = context.ContextInformation.SequenceFunction.Method.DeclaringType.FullName;
						}
					}
					DbC.Fail(typeof(CoRoutine), 
						"Execution cannot be continued because the call \"SequenceContext.Yield\" is missing. Please use \"Yield()\" call inside sequence function in case of single asynchronous operation or \".Yield(...)\" in case of multiple asynchronous operations. This error can also appear in multi-threaded environment. In this case use \"[Sequence(SequenceSynchronizationType.Required)]\" attribute to switch on the multi-threading support.\nThe following function that failed to continue: "
						+ declaringType + "." + methodName + "(); ExecutionState=" + context.ExecutionState, null);
				}

				if (context.ExecutionState != SequenceContext.SequenceExecutionState.SuspendedAfterYield &&
					context.ContextInformation.IsSynchronousContinueAllowed)
				{
					//A function can call ContinueSequence() before Yield and this is not a programming error 
					//if this is generated and called directly from the inside of function. This function 
					//expects the result of a function in this case.
					DbC.Require(typeof(CoRoutine), context.BreakAfterYield, "Continue was called before.");

					context.SetSequenceResult(asyncResult);

					//Release the stop indicator
					context.BreakAfterYield = false;
				}
				else
				{
					//The execution must be continued if only Yield() method was called before
					//or if the current execution state is not "Executing" state or if Yield
					//was not called before. Set asynchronous result in case if current context
					//and not child context is to continue
					if (requestIdentifier == context.RequestIdentifier)
					{
						context.ExecutionResult.Result = asyncResult;
					}

					// The function is entered again at its stored execution position; finalizing
					// happens inside this call.
					callSequenceFunction(context);

					//If the current context is a child context, notify the
					//parent context object to continue its execution
					updateParentContext(context, true);
				}
			}
		}
		//-----------------------------------------------------------------------------
		private static void updateParentContext(SequenceContext context, bool continueExecution)
		{
			if (context.IsFinished() && context.ContextInformation.IsChildContext)
			{
				SequenceContext parentContext = context.ContextInformation.ParentSequenceContext;
				if (!parentContext.IsFinished())
				{
					AsyncResult result = context.ExecutionResult.Result;
					// A child that finished without an asynchronous result still resumes its
					// parent, with an empty result carrying the child's identifier.
					if (result == null)
					{
						result = new AsyncResult(context.RequestIdentifier);
					}

					if (continueExecution)
					{
						// Called during a resume, the parent is continued; during the first run
						// the parent is still executing and only receives the result.
						ContinueSequence(parentContext.RequestIdentifier, result);
					}
					else
					{
						parentContext.SetSequenceResult(result);
					}
				}
			}
		}
		//-----------------------------------------------------------------------------
		//Cancels the sequence execution
		private static void cancelSequenceExecution(SequenceContext context)
		{
			context.SetSequenceResult(new SequenceCanceledException());
			// A context that was created but never started was never added to a domain, so it is
			// not removed from one.
			unregisterExecutionContext(context.RequestIdentifier, context.ExecutionState != SequenceContext.SequenceExecutionState.Created);
			context.Dispose();
		}
		//-----------------------------------------------------------------------------
		// Sequences written in the CoRoutine Compiler's input form with their frame calls
		// (BeginSequenceImplementation, PersistentVariable, EnterSequence, After, ExitSequence):
		// with no compiler to cut them into steps, such a sequence runs in one piece on the
		// thread that starts it, and waits at each yield (After) until it is continued.
		//-----------------------------------------------------------------------------
		private sealed class InPlaceSequence
		{
			public readonly System.Threading.AutoResetEvent Resumed = new System.Threading.AutoResetEvent(false);
		}

		private static readonly Dictionary<SequenceContext, InPlaceSequence> _InPlaceSequences = new Dictionary<SequenceContext, InPlaceSequence>();

		[ThreadStatic]
		private static Stack<SequenceContext> _InPlaceStack;

		/// <summary>
		/// The lock under which a sequence run in one piece is continued (null for a stepped one);
		/// its own thread takes it where it suspends at its yield, so that no answer is lost meanwhile.
		/// </summary>
		internal static object InPlaceLock(SequenceContext context)
		{
			return getInPlaceSequence(context);
		}

		private static InPlaceSequence getInPlaceSequence(SequenceContext context)
		{
			InPlaceSequence sequence;
			lock (_InPlaceSequences)
			{
				_InPlaceSequences.TryGetValue(context, out sequence);
			}
			return sequence;
		}

		/// <summary>
		/// Starts a sequence written with the frame calls in the context given with its parameters.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void BeginSequenceImplementation(SequenceContext context, params object[] sequenceParameters)
		{
			DbC.RequireParameterNotNull(typeof(CoRoutine), context);
			context.Reset();
			registerExecutionContextInSequenceDomain(context);
			context.SetSequenceResult(CoDIAException.Success);
			context.ContextInformation.SequenceFunction = Sequence_ResumeInPlace;
			context.SequenceParameters = sequenceParameters;
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
			lock (_InPlaceSequences)
			{
				_InPlaceSequences[context] = new InPlaceSequence();
			}
			if (_InPlaceStack == null)
				_InPlaceStack = new Stack<SequenceContext>();
			_InPlaceStack.Push(context);
		}

		/// <summary>
		/// A local the sequence keeps across its yields; run in one piece it keeps them all.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void PersistentVariable<T>(out T variable)
		{
			variable = default(T);
		}

		/// <summary>
		/// Where a sequence cut into steps would go on at its last yield; run in one piece it goes
		/// straight on.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void EnterSequence()
		{
			DbC.Require(typeof(CoRoutine), _InPlaceStack != null && _InPlaceStack.Count > 0, "EnterSequence without BeginSequenceImplementation");
		}

		/// <summary>
		/// The sequence is suspended at its yield: waits until it is continued (the thread's
		/// window messages are handled meanwhile, so that a continuation from them can come), and
		/// until the continuation has left the co-routine. As a sequence at its yield, it holds
		/// no lock of the synchronized sequences meanwhile (a synchronized sequence that started
		/// it on this thread would else keep its continuation, e.g. a timer's, out).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void After(SequenceContext context)
		{
			InPlaceSequence sequence = getInPlaceSequence(context);
			int synchronizedHeld = 0;
			for (; System.Threading.Monitor.IsEntered(_SynchronizedRoot); synchronizedHeld++)
				System.Threading.Monitor.Exit(_SynchronizedRoot);
			try
			{
				if (System.Windows.Forms.Application.MessageLoop)
				{
					while (!sequence.Resumed.WaitOne(20))
						System.Windows.Forms.Application.DoEvents();
				}
				else
				{
					sequence.Resumed.WaitOne();
				}
				lock (sequence)
				{
				}
			}
			finally
			{
				for (; synchronizedHeld > 0; synchronizedHeld--)
					System.Threading.Monitor.Enter(_SynchronizedRoot);
			}
		}

		/// <summary>
		/// Ends the sequence started last on this thread. Its parent, whose step is still running
		/// below it on this thread, takes its result and does not stop at its yield, as after a
		/// child that ended at once.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void ExitSequence()
		{
			ExitSequence(_InPlaceStack.Peek());
		}

		/// <summary>
		/// Starts a sequence of the CoRoutine Compiler's half-woven form ([SequenceDefinition]: each
		/// wait "Yield(); if (WaitForResponse(n)) return; else BreakAfterYield = true;", its end
		/// "ExecutionState = Finished") that its caller calls as a plain method: it runs in one piece
		/// on the calling thread, each wait waiting for the answer, and ends (its parent takes its
		/// result) where it sets Finished.
		/// </summary>
		public static void BeginSequenceDefinition(SequenceContext context)
		{
			BeginSequenceImplementation(context);
			context.RunsDefinitionInPlace = true;
		}

		internal static void ExitSequence(SequenceContext expected)
		{
			SequenceContext context = _InPlaceStack.Pop();
			DbC.Assert(typeof(CoRoutine), ReferenceEquals(context, expected), "ExitSequence of a sequence that is not the last one started on this thread");
			lock (_InPlaceSequences)
			{
				_InPlaceSequences.Remove(context);
			}
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
			SequenceContext parentContext = context.ContextInformation.ParentSequenceContext;
			finalizeExecution(context);
			updateParentContext(context, false);
			if (parentContext != null)
			{
				parentContext.BreakAfterYield = false;
			}
		}

		internal static bool IsInPlace(SequenceContext context)
		{
			return getInPlaceSequence(context) != null;
		}

		/// <summary>
		/// Runs a sequence body of the input form (SequenceFunction) in one piece in the context:
		/// each context.WaitForResponse() in it waits until the answer is there.
		/// </summary>
		public static void ExecuteSequenceFunction(SequenceContext context, Action body)
		{
			BeginSequenceImplementation(context);
			EnterSequence();
			body();
			ExitSequence();
		}

		/// <summary>
		/// Runs a sequence body that yields at each wait (yield return context.WaitForResponse()):
		/// it goes on with its next step when the answer is there.
		/// </summary>
		public static void ExecuteSequenceFunction(SequenceContext context, IEnumerable steps)
		{
			DbC.RequireParameterNotNull(typeof(CoRoutine), context);
			context.ContextInformation.SequenceFunction = new SequenceSteps(steps.GetEnumerator()).Step;
			ExecuteSequence(context);
		}

		/// <summary>
		/// Runs a sequence body of the input form that yields only where it ends (yield return
		/// context.Break()), each wait an if (context.WaitForResponse()): in one piece, as
		/// ExecuteSequenceFunction with an Action body; it ends at its first Break.
		/// </summary>
		public static void ExecuteSequenceFunctionInOnePiece(SequenceContext context, IEnumerable steps)
		{
			ExecuteSequenceFunction(context, delegate
			{
				foreach (object step in steps)
					if (step == SequenceContext.SequenceBreak)
						break;
			});
		}

		private sealed class SequenceSteps
		{
			private readonly IEnumerator _steps;
			private bool _broken;

			public SequenceSteps(IEnumerator steps)
			{
				_steps = steps;
			}

			[SequenceImplementationFound]
			[SynchronousExecutionAllowed]
			public void Step(SequenceContext context)
			{
				context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
				// a Break the sequence yielded ends it once its answer is there
				while (!_broken && _steps.MoveNext())
				{
					_broken = _steps.Current == SequenceContext.SequenceBreak;
					if (context.ExecutionState == SequenceContext.SequenceExecutionState.SuspendedAfterYield)
						return;
				}
				context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
			}
		}

		[SequenceImplementationFound]
		[SynchronousExecutionAllowed]
		private static void Sequence_ResumeInPlace(SequenceContext context)
		{
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
			getInPlaceSequence(context).Resumed.Set();
		}
		//-----------------------------------------------------------------------------
		public static void LateStartDiagThreads()
		{
			if (SequenceDiagnosticThread.AreDiagThreadsEnabled == false)
			{
				// This copy is taken without the registry lock, unlike the other snapshots.
				SequenceContext[] sequenceContextArray = new SequenceContext[_ExecutionContexts.Values.Count];
				_ExecutionContexts.Values.CopyTo(sequenceContextArray, 0);
				SequenceDiagnosticThread.LateStartDiagThreads(sequenceContextArray);
			}
		}
		//-----------------------------------------------------------------------------
	}
	//-----------------------------------------------------------------------------
}
