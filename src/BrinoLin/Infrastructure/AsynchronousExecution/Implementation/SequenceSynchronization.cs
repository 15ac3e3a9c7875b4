using System;
using System.Collections;
using System.Threading;
using PrireLin.Infrastructure.Win32;
using BrinoLin.Infrastructure.DesignByContract;

namespace BrinoLin.Infrastructure.AsynchronousExecution.Implementation
{
    /// <summary>Synchronize asynchronous sequences</summary>
    internal class SequenceSynchronization : IDisposable
    {
        #region Attributes

        /// <summary>Synchronization event. Object is set whether all sequences are finished</summary>
        private ManualResetEvent _SyncEvent;
        /// <summary>
        /// Exposed so a subclass can wait on the event in its own way; it is null after Dispose.
        /// </summary>
        protected ManualResetEvent SyncEvent { get { return _SyncEvent; } }
        
        /// <summary>Number of waiting sequences.</summary>
        private int _WaitingSequencesCounter;

        /// <summary>
        /// Variable to store exception from sequence thread. 
        /// It will be thrown from the current thread after all waited sequences are finished.
        /// </summary>
        private Exception _LastException;

        /// <summary>Flag whether the waiting is started</summary>
        private bool _IsWaitStarted;

        /// <summary>
        /// Security flag whether the synchronization object was suppressed. 
        /// It is necessary because *waitFor*Sequences methods call next in th finalizer and 
        /// another fake DbC check smells wrongly.
        /// </summary>
        private bool _Disposed;

        /// <summary>List of sequence contexts already waited. We need to store them because compiler can optimize garbage collection when method for waiting doesn't have any reference to the variable</summary>
        private ArrayList _Contexts;

        /// <summary>Sequence domain name</summary>
        private string _DomainName;

        /// <summary>Flag whether the OnSequenceContextRegistered event is used - we need it for initialization / deinitialization</summary>
        private bool _IsOnSequenceContextRegisteredEventUsed;
        #endregion

        #region Public methods

        /// <summary> Default constructor</summary>
        internal SequenceSynchronization()
        {
            // Starts unsignaled, so a wait blocks until the last counted sequence finishes and
            // sets it.
            _SyncEvent = new ManualResetEvent(false);
            _WaitingSequencesCounter = 0;
            _IsWaitStarted = false;
            _Contexts = null;
            _DomainName = string.Empty;

            // Created eagerly because BeginWait adds to it before any lock or check is taken.
            _Contexts = new ArrayList();
        }
        
        /// <summary>
        /// Dispose implementation
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose method of the object
        /// </summary>
        /// <param name="disposing">determines whether the method is called from destructor (false) or explicitly (true)</param>
        private void Dispose(bool disposing)
        {
            // Only an explicit Dispose releases the event and detaches handlers; a second call
            // does nothing more because of _Disposed.
            if (disposing && (_Disposed == false))
            {
                // sanity check
                foreach (SequenceContext context in _Contexts)
                {
                    context.OnExecutionFinished -= new 
                        SequenceContext.OnExecutionFinishedEventHandler(this.context_OnExecutionFinished);   
                }
                
                if (_IsOnSequenceContextRegisteredEventUsed)
                {
                    CoRoutine.OnSequenceContextRegistered -= new CoRoutine.RegisterContextEventHandler(CoRoutine_OnSequenceContextRegistered);
                }

                _SyncEvent.Close();
                _SyncEvent = null;   
                _Contexts = null;
            }

            // Set even on the finalizer path, so a later explicit Dispose skips the cleanup.
            _Disposed = true;
        }

        /// <summary>
        /// Begin the waiting procedure for specified sequence contexts
        /// </summary>
        /// <param name="contexts"></param>
        internal void BeginWait(SequenceContext[] contexts)
        {
            DbC.RequireParameterNotNull(this, contexts);

            // Contexts are stored even when the wait is already started, so
            // EndWait detaches every one of them.
            lock (this) // for _IsWaitStarted and  _WaitingSequencesCounter
            {
                _Contexts.AddRange(contexts);

                // An empty array skips the already-started check, but the wait is still marked as
                // started.
                if (contexts.Length > 0)
                {
                    DbC.Assert(this, _IsWaitStarted == false, "Waiting is already started.");
                    
                    for (int i = 0; i < contexts.Length; i++)
                    {
                        var context = contexts[i];
                        DbC.Assert(this, context != null, "Sequence context cannot be null.");

                        // The finish handler is attached even to disposed contexts, but they are
                        // not counted, so their finish event would hit the counter assertion.
                        context.OnExecutionFinished += new 
                            SequenceContext.OnExecutionFinishedEventHandler(this.context_OnExecutionFinished);
                        
                        // Only live contexts are counted and watched for exceptions; EndWait
                        // applies the same test when detaching.
                        if (context.IsDisposed() == false)
                        {
                            _WaitingSequencesCounter++;
                            context.ExecutionResult.UnhandledExceptions.OnUnhandledException +=
                                new SequenceExceptionsHandler.UnhandledExceptionEventHandler(UnhandledExceptions_OnUnhandledException);
                        }
                    }
                }
                
                // Must be true before EndWait, which asserts it under the same lock.
                _IsWaitStarted = true;
            }
        }

        /// <summary>
        /// Native infinite wait on the raw handle; a managed thread interrupt does not break it.
        /// The subclass replaces it with an interruptible wait.
        /// </summary>
        protected virtual void WaitForSingleObject()
        {
            Win32Api.WaitForSingleObject(_SyncEvent.SafeWaitHandle.DangerousGetHandle(), Timeout.Infinite);
        }
        /// <summary>
        /// End waiting procedure.
        /// Throw exception is an exception is catched from sequences
        /// Detach from events.
        /// </summary>
        internal void EndWait()
        {

            // With no counted sequences the event is never set, so waiting would block forever;
            // the wait is skipped instead.
            if (_WaitingSequencesCounter > 0)
            {
                // wait for all sequences are finished
                WaitForSingleObject();
            }

            // Runs after the wait so no finish or registration handler changes the counter or list
            // while they are detached and cleared.
            lock (this) // for _IsWaitStarted and _Contexts.Clear(), CoRoutine_OnSequenceContextRegistered() and _WaitingSequencesCounter
            {
                DbC.Assert(this, _IsWaitStarted, "Waiting is not started.");

                for (int i = 0; i < _Contexts.Count; i++)
                {
                    var context = _Contexts[i] as SequenceContext;
                    DbC.Assert(this, context != null, "Sequence context cannot be null.");   

                    context.OnExecutionFinished -= new 
                        SequenceContext.OnExecutionFinishedEventHandler(this.context_OnExecutionFinished);
                        
                    if (context.IsDisposed() == false)
                    {
                        context.ExecutionResult.UnhandledExceptions.OnUnhandledException -= 
                                new SequenceExceptionsHandler.UnhandledExceptionEventHandler(UnhandledExceptions_OnUnhandledException);
                    }
                }

                _IsWaitStarted = false;
                _Contexts.Clear();

                // Only the domain-based or all-sequence overloads subscribed to the registration
                // event, so only they unsubscribe here.
                if(_IsOnSequenceContextRegisteredEventUsed) 
                {
                    CoRoutine.OnSequenceContextRegistered -= new CoRoutine.RegisterContextEventHandler(CoRoutine_OnSequenceContextRegistered);
                }
                _DomainName = string.Empty;

                _IsOnSequenceContextRegisteredEventUsed = false;
                // Resetting state lets this object be reused for another BeginWait and EndWait
                // pair; the event is reset as well.
                _WaitingSequencesCounter = 0;
                _SyncEvent.Reset();
            }

            // Only the last exception reported by any sequence is rethrown; earlier ones are
            // overwritten.
            if (_LastException != null)
            {
                Exception exceptionToThrow;
                // Rebuilding the same exception type keeps it catchable by type; this needs a
                // (string, Exception) constructor.
                try
                {
                    // try to create the same type of exception as it is in the original sequence function
                    exceptionToThrow = (Exception)Activator.CreateInstance(this._LastException.GetType(),
                        _LastException.Message, _LastException);
                }
                catch (Exception)
                {
                    // if it fails create new CoRoutineException
                    exceptionToThrow = new CoRoutineException("Unhandled exception in sequence function", _LastException);
                }
                _LastException = null;
                // Thrown after all handlers are detached, so an exception leaves no subscriptions
                // behind.
                throw exceptionToThrow;
            }
        }

        /// <summary>
        /// Wait for all sequences in specified domain
        /// </summary>
        /// <param name="sequenceDomainName"></param>
        internal void BeginWait(string sequenceDomainName)
        {
            // Set before subscribing so EndWait unsubscribes even if BeginWait then fails.
            _IsOnSequenceContextRegisteredEventUsed = true;
            // A non-empty name limits later registrations to this domain; empty accepts every
            // domain.
            _DomainName = sequenceDomainName;
            
            //get all already registered sequences
            SequenceContext[] contexts = CoRoutine.SequenceDomains.GetDomainSequences(sequenceDomainName);

            // attach to *register sequence* event - to wait for sequences which are registered later
            CoRoutine.OnSequenceContextRegistered += 
                new CoRoutine.RegisterContextEventHandler(CoRoutine_OnSequenceContextRegistered);
                
            // Already registered sequences go through the normal count-and-attach path.
            BeginWait(contexts);
        }

        /// <summary>
        /// Wait for all sequences - in specified domain or callstack
        /// </summary>
        /// <param name="contexts"></param>
        internal void BeginWaitAllSequences(SequenceContext[] contexts)
        {
            // _DomainName stays empty here, so every later registered sequence in any domain is
            // awaited.
            _IsOnSequenceContextRegisteredEventUsed = true;
            // attach to *register sequence* event - to wait for sequences which are registered later
            CoRoutine.OnSequenceContextRegistered += 
                new CoRoutine.RegisterContextEventHandler(CoRoutine_OnSequenceContextRegistered);
            
            BeginWait(contexts);
        }
        #endregion

        #region Private and protected methods
        
        /// <summary>
        /// Event which is triggered when a sequence is finished
        /// </summary>
        /// <param name="context">the sequence context</param>
        private void context_OnExecutionFinished(SequenceContext context)
        {
            // Checked before taking the lock, so the read can race with a decrement in another
            // thread.
            DbC.Assert(this, _WaitingSequencesCounter > 0, 
                "There are no waiting sequences. Perhaps it is wrong number of OnExecutionFinished events.");

            lock (this) // for _WaitingSequencesCounter
            {
                _WaitingSequencesCounter--;

                // The event is set only when the count reaches exactly zero; with three sequences,
                // the third finish signals it.
                if (_WaitingSequencesCounter == 0)
                {
                    // signal that all sequences are finished
                    _SyncEvent.Set();
                }
            }
        }

        /// <summary>
        /// Event which is trigger whether right sequence function throws an exception
        /// </summary>
        /// <param name="context">the sequence context</param>
        /// <param name="exception">the exception thrown by the sequence</param>
        private void UnhandledExceptions_OnUnhandledException(SequenceContext context, Exception exception)
        {
            lock (this) // to change the _LastException
            {
                _LastException = exception;   
            }
        }

        /// <summary>
        /// Event which is triggered when a new sequence context is registered
        /// </summary>
        /// <param name="context">the sequence context</param>
        private void CoRoutine_OnSequenceContextRegistered(SequenceContext context)
        {
            DbC.RequireParameterNotNull(this, context);

            lock (this) // for UsedDomains.RemoveSeqContext() and _Contexts.Clear() in other thread
            {
                // Empty _DomainName matches every context; otherwise only contexts in the waited
                // domain are added.
                if (_DomainName == string.Empty || context.ContextInformation.SequenceDomainName == _DomainName)
                {
                    _Contexts.Add(context);
                    context.OnExecutionFinished += new 
                        SequenceContext.OnExecutionFinishedEventHandler(this.context_OnExecutionFinished);
                    
                    // Counted like contexts in BeginWait, so a context registered after the count
                    // hit zero raises it again.
                    if (context.IsDisposed() == false)
                    {
                        _WaitingSequencesCounter++;
                        _SyncEvent.Reset();
                        context.ExecutionResult.UnhandledExceptions.OnUnhandledException +=
                            new SequenceExceptionsHandler.UnhandledExceptionEventHandler(UnhandledExceptions_OnUnhandledException);
                    }
                }
            }
        }
        
        #endregion
    }
}
