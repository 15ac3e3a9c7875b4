/*
 * Drives a device's UI-mode parameter block over a direct communication channel, using resumable
 * coroutine sequences that save their locals on the SequenceContext whenever they wait. Calls to
 * Sequence_RequestDirectCommunication and Sequence_ReleaseDirectCommunication come in pairs: a
 * request made while offline takes the communication lock and opens the channel, each request
 * pushes a snapshot that its release restores, and the last release drains pending writes and
 * closes the channel. Segment changes, UI-mode switches and keep-alives all go into one queue,
 * which WriteParams drains by writing C_UI_MODE and resuming whichever sequence queued each item.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Container.UIMode
{
    using System.Collections;

    using Briririx.Adm.DeviceModel.DataObjects;

    using BrinoLin.Infrastructure.AsynchronousExecution;
    using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
    using BrinoLin.Infrastructure.DesignByContract;
    using BrinoLin.Infrastructure.Exceptions;

    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Services.Infrastructure.ModuleTimerService;

    public class UIModeManagerSession
    {
        private readonly IModuleTimerServer _timerServer;
        private readonly AdmEthernetDirectCommunicationServer _explicitMainPortADMCommServer;
        /// <summary>
        /// Domain for the sequence contexts this class creates itself for WriteParams and
        /// TriggerUiMode runs.
        /// </summary>
        private readonly string _sequenceDomain;
        private readonly UIModeOnlineSessionContainer _uiMode;

        /// <summary>
        /// Holds one CommRequestStackItem per request not yet released. A release pops the latest
        /// one, so requests and releases must nest, and only an empty stack lets a release take the
        /// channel offline.
        /// </summary>
        private readonly Stack _commRequestStack = new Stack();
        /// <summary>
        /// Pending CommQueueItem writes to C_UI_MODE, in arrival order; only WriteParams dequeues
        /// them.
        /// </summary>
        private readonly Queue _commQueue = new Queue();
        /// <summary>
        /// Offline and GoingOffline keep SelectSegment from queuing writes and end the keep-alive
        /// loop. Online means a WriteParams run is already draining the queue, while OnlineIdle
        /// means a newly queued item needs a new WriteParams run.
        /// </summary>
        private ConnectionState _connectionState = ConnectionState.Offline;

        /// <summary>
        /// True while some unreleased request needs UI mode on. It keeps TriggerUiMode looping, and
        /// each release compares it against its snapshot.
        /// </summary>
        private bool _uiModeDesired;
        /// <summary>
        /// Time of the last completed C_UI_MODE write, from which TriggerUiMode measures its
        /// 60-second keep-alive interval.
        /// </summary>
        private System.DateTime _lastTriggerTime;

        public UIModeManagerSession(UIModeOnlineSessionContainer uiMode, IModuleTimerServer timerServer,
            AdmEthernetDirectCommunicationServer explicitMainPortCommServer, string sequenceDomain)
        {
            this._uiMode = uiMode;
            this._timerServer = timerServer;
            this._explicitMainPortADMCommServer = explicitMainPortCommServer;
            this._sequenceDomain = sequenceDomain;

            // Release removes this subscription; until then the command's event holds a reference
            // to this object.
            _uiMode.SelectSegment.ExecuteCommandEvent += SelectSegment_ExecuteCommandEvent;
        }

        public void Release()
        {
            _uiMode.SelectSegment.ExecuteCommandEvent -= this.SelectSegment_ExecuteCommandEvent;
        }

        private void SelectSegment_ExecuteCommandEvent(object sender,
                                                   CommandExecutionEventArgs e)
        {
            // The command argument is a segment id as a string; ModeBlock resolves to the
            // currently selected segment.
            var newSegment = GetTargetSegment(e.Argument);
            // While the lock is held, only reselecting the current segment passes; the check runs
            // before any state changes.
            DbC.Assert(this, !_uiMode.Locked.Value || newSegment == _uiMode.SelectedSegment.Value,
                "Can not switch while being locked!");

            // Selecting None, or selecting while not Online or OnlineIdle, writes nothing to the
            // device and only updates SelectedSegment.
            if (newSegment != SegmentEnum.None)
            {
                // The queued item names no waiting sequence, so WriteParams may drop it when
                // another item is queued behind it.
                if (_connectionState == ConnectionState.Online ||
                _connectionState == ConnectionState.OnlineIdle)
                {
                    // enqueue the action request
                    _commQueue.Enqueue(new CommQueueItem(SegmentEnumHelper.ConvertToSegmentId(newSegment)));
                    // In Online a WriteParams run is already draining and picks up the new item,
                    // so a run is started only from the idle state.
                    if (_connectionState == ConnectionState.OnlineIdle)
                        Sequence_WriteParams(new SequenceContext(this._sequenceDomain));
                }
            }

            _uiMode.SelectedSegment.Value = newSegment;
            // The command completes at once, without waiting for the device write.
            e.Command.ExecutionFinishedWithSuccess(new string[0]);
        }

        /// <summary>
        /// The four arguments travel as the sequence parameters, so the proxy can unpack them on
        /// the first start and on every resume.
        /// </summary>
        public void Sequence_RequestDirectCommunication(SequenceContext context,
            SegmentEnum desiredSegment,
            bool uiModeRequired, bool lockRequired, int timeout)
        {
            StartSequence(context, this.RequestDirectCommunicationProxy,
                new object[] { desiredSegment, uiModeRequired, lockRequired, timeout });
        }

        /// <summary>
        /// Entry point for the start and for each resume. The casts must match the order of the
        /// array built by Sequence_RequestDirectCommunication and written back before each
        /// suspension.
        /// </summary>
        [SequenceImplementationFound]
        private void RequestDirectCommunicationProxy(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            RequestDirectCommunication(context, (SegmentEnum)parameters[0], (bool)parameters[1],
                (bool)parameters[2], (int)parameters[3]);
        }

        /// <summary>
        /// Resume points: 0 is a fresh start, 1 follows the child sequence that opens the channel,
        /// and 2 follows WriteParams writing this request's queue item. Locals are restored from
        /// the context at positions above 0 and pushed back before each suspension.
        /// </summary>
        private void RequestDirectCommunication(SequenceContext context,
            SegmentEnum desiredSegment,
            bool uiModeRequired, bool lockRequired, int timeout)
        {
            // stack items
            CoDIAException result = null;
            // Placeholder values; the real ones are set at position 0 or restored from the context
            // below.
            CommRequestStackItem cri = new CommRequestStackItem();
            SegmentEnum targetSegment = default(SegmentEnum);
            int segmentId = 0;
            CommQueueItem qi = new CommQueueItem();
            bool suspended = false;
            
            // implementation
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
            int position = context.ExecutionPosition;
            if (position > 0)
            {
                // The pops run in the reverse order of the pushes at the end of this method, so
                // adding a saved local means changing both lists.
                qi = (CommQueueItem) context.PopObject();
                segmentId = (int) context.PopObject();
                targetSegment = (SegmentEnum) context.PopObject();
                cri = (CommRequestStackItem)context.PopObject();
                result = (CoDIAException)context.PopObject();
            }
            // No resume point beyond 2 exists, so a later position means the sequence has already
            // finished.
            if (position > 2) throw new ExecutionFinishedException();

            // The do-while(false) lets each failure or suspension break out to the shared exit
            // code below.
            do
            {
                if (position == 0)
                {
                    BreakIfRequested(context);
                    result = CoDIAException.Success;
                    // Snapshot of the UI-mode wish and lock ownership from before this request
                    // changes them. The matching release pops it and undoes only what this request
                    // added.
                    cri = new CommRequestStackItem(_uiModeDesired, _uiMode.IsLockOwner.Value);
                    _commRequestStack.Push(cri);

                    // Only an offline manager takes the lock and opens the channel. In any other
                    // state, the request goes straight to segment selection while position is
                    // still 0.
                    if (_connectionState == ConnectionState.Offline)
                    {
                        // we need to lock the communication
                        _connectionState = ConnectionState.GoingOnline;
                        // The lock command must finish synchronously; any other state right after
                        // StartCommand counts as failure, and the sequence ends with an error
                        // result.
                        _uiMode.DeviceModelRequestCommunication_Internal.StartCommand();
                        if (_uiMode.DeviceModelRequestCommunication_Internal.State != PrireLin.DataTypes.ECommandState.Finished)
                        {
                            _connectionState = ConnectionState.Offline;
                            result = new CoDIAException("Could not get communication lock!");
                            context.SetSequenceResult(result);
                            break;
                        }
                        _uiMode.IsCommLockOwner.Value = true;
                        // The open runs as a child sequence. If WaitForResponse(1) returns true,
                        // the child has not completed and this sequence suspends, to resume at
                        // position 1. If it returns false, the child is done and execution falls
                        // through with position set to 1.
                        _explicitMainPortADMCommServer.Sequence_OpenDirectCommunication(context.NewChild());
                        context.Yield();
                        if (context.WaitForResponse(1))
                        {
                            suspended = true;
                            break;
                        }
                        context.BreakAfterYield = true;
                        position = 1;
                    }
                }

                if (position == 1)
                {
                    BreakIfRequested(context);
                    // ExecutionResult holds the outcome of the child open. On failure, the lock
                    // taken at position 0 is given back and the lock-owner flag is cleared.
                    if (!context.ExecutionResult.IsSuccessful())
                    {
                        _connectionState = ConnectionState.Offline;
                        _uiMode.DeviceModelReleaseCommunication_Internal.StartCommand();
                        _uiMode.IsCommLockOwner.Value = false;
                        result = new CoDIAException(
                            "Could not open direct communication!");
                        context.SetSequenceResult(result);
                        break;
                    }
                    // Idle means no WriteParams run is active yet, so the enqueue below starts
                    // one.
                    _connectionState = ConnectionState.OnlineIdle;
                }

                if (position < 2)
                {
                    // resolve target segment 
                    targetSegment = GetTargetSegment(desiredSegment);

                    DbC.Assert(this, !_uiMode.Locked.Value || targetSegment == _uiMode.SelectedSegment.Value,
                        "Can not switch while being locked!");
                    // None keeps the segment id last written to the device instead of converting
                    // an enum value.
                    if (targetSegment == SegmentEnum.None)
                        segmentId = _uiMode.SegmentId.Value;
                    else segmentId = SegmentEnumHelper.ConvertToSegmentId(targetSegment);

                    // set the selected segment (will be used for the next access of a variable)
                    _uiMode.SelectedSegment.Value = targetSegment;
            
                    // update lock state if necessary
                    if (lockRequired && !_uiMode.IsLockOwner.Value)
                    {
                        // The lock is taken only here. The snapshot in cri recorded that this
                        // request did not own it, so the matching release gives it up again.
                        _uiMode.IsLockOwner.Value = true;
                        _uiMode.Locked.Value = true;
                    }

                    if (uiModeRequired && !_uiModeDesired)
                    {
                        // Only the first request that needs UI mode starts TriggerUiMode. Because
                        // Now minus MaxValue is negative, the keep-alive does not fire until the
                        // first real write sets the trigger time.
                        _uiModeDesired = true;
                        _lastTriggerTime = System.DateTime.MaxValue;
                        // Runs in its own context, independent of this request. It ends once UI
                        // mode is no longer desired or the connection leaves Online and
                        // OnlineIdle.
                        Sequence_TriggerUiMode(new SequenceContext(this._sequenceDomain));
                    }

                    // add a segment selection request to the queue
                    qi = new CommQueueItem(segmentId, _uiModeDesired, context.RequestIdentifier);
                    // The item carries this request's id, so WriteParams resumes this sequence at
                    // position 2 after writing it. Its enabled flag is always applied: if UI mode
                    // is desired, Enabled is written as true even when this request did not ask
                    // for it.
                    _commQueue.Enqueue(qi);
                    if (_connectionState == ConnectionState.OnlineIdle)
                        Sequence_WriteParams(new SequenceContext(_sequenceDomain));

                    context.Yield();
                    // Suspends until WriteParams continues this request through its request
                    // identifier, not through a child result.
                    if (context.WaitForResponse(2))
                    {
                        suspended = true;
                        break;
                    }
                    context.BreakAfterYield = true;
                }

                BreakIfRequested(context);
                // At position 2, result was restored from the context; it still holds the success
                // value set at position 0.
                context.SetSequenceResult(result);
            }
            while (false);

            // Saves state for the resume. The pushes must mirror the pops above, and the
            // parameters are written back because the proxy reads them again on resume.
            if (suspended)
            {
                context.PushObject(result);
                context.PushObject(cri);
                context.PushObject(targetSegment);
                context.PushObject(segmentId);
                context.PushObject(qi);
                context.SequenceParameters[0] = desiredSegment;
                context.SequenceParameters[1] = uiModeRequired;
                context.SequenceParameters[2] = lockRequired;
                context.SequenceParameters[3] = timeout;
                return;
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        public void Sequence_ReleaseDirectCommunication(SequenceContext context)
        {
            // Takes no parameters; the state to undo comes from the request stack.
            StartSequence(context, this.ReleaseDirectCommunication, new object[0]);
        }

        /// <summary>
        /// Resume points: 1 follows WriteParams writing the UI-mode-off item, 2 follows each wait
        /// while the queue drains, and 3 follows the child sequence that closes the channel.
        /// </summary>
        [SequenceImplementationFound]
        private void ReleaseDirectCommunication(SequenceContext context)
        {
            CommRequestStackItem cri = new CommRequestStackItem();
            CommQueueItem qi = new CommQueueItem();
            bool suspended = false;

            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
            int position = context.ExecutionPosition;
            if (position > 0)
            {
                // The pops mirror the pushes at the end of this method, in reverse order.
                qi = (CommQueueItem) context.PopObject();
                cri = (CommRequestStackItem) context.PopObject();
            }
            if (position > 3) throw new ExecutionFinishedException();

            // implementation
            do
            {
                if (position == 0)
                {
                    BreakIfRequested(context);
                    // Requests and releases must pair up; a release with no pending request fails
                    // this contract.
                    DbC.Require(this, _commRequestStack.Count > 0, 
                        "'ReleaseDirectCommunication()' called without prior call to 'RequestDirectCommunication()'!");
            
                    // The snapshot is popped even when offline, so the stack stays matched to the
                    // requests.
                    cri = (CommRequestStackItem)_commRequestStack.Pop();

                    // Offline means no channel is open, so the release ends here with a success
                    // result.
                    if (_connectionState == ConnectionState.Offline)
                        break;

                    // The lock is given back only if this request took it; if an outer request
                    // already held it, the lock stays.
                    if (_uiMode.IsLockOwner.Value && !cri.Locked)
                    {
                        _uiMode.IsLockOwner.Value = false;
                        _uiMode.Locked.Value = false;
                    }

                    // turn UI mode off if appropriate
                    if (_uiModeDesired && !cri.UIModeRequired)
                    {
                        // Segment -1 leaves the device segment as it is, so only Enabled = false
                        // is written. The item carries this request's id, so WriteParams resumes
                        // this sequence at position 1.
                        _uiModeDesired = false;
                        qi = new CommQueueItem(-1, _uiModeDesired, context.RequestIdentifier);
                        _commQueue.Enqueue(qi);
                        // WriteParams is started before the state may switch to GoingOffline
                        // below, because only the idle state starts a drain.
                        if (_connectionState == ConnectionState.OnlineIdle)
                            Sequence_WriteParams(new SequenceContext(_sequenceDomain));

                        // Once the last request is released, GoingOffline keeps SelectSegment from
                        // queuing more writes and keeps WriteParams from setting the state back to
                        // idle.
                        if (_commRequestStack.Count == 0)
                            _connectionState = ConnectionState.GoingOffline;
                    
                        context.Yield();
                        if (context.WaitForResponse(1))
                        {
                            suspended = true;
                            break;
                        }
                        context.BreakAfterYield = true;
                        position = 1;
                    }
                }

                if (position == 1)
                    BreakIfRequested(context);

                // While other requests are outstanding, the channel stays open and the release
                // ends here with a success result.
                if (position < 2)
                {
                    // if other requests are still in the stack stay online
                    if (_commRequestStack.Count != 0)
                        break;
                    _connectionState = ConnectionState.GoingOffline;
                }

                if (position < 3)
                {
                    if (position == 2)
                        BreakIfRequested(context);

                    // wait until all requests are processed
                    while (_commQueue.Count > 0)
                    {
                        // Waits until every queued item, keep-alives included, is written. Each
                        // pass hands the request id to the timer server's SynchronizeRequest and
                        // suspends at position 2 before checking the count again.
                        _timerServer.SynchronizeRequest(context.RequestIdentifier);
                        context.Yield();
                        if (context.WaitForResponse(2))
                        {
                            suspended = true;
                            break;
                        }
                        context.BreakAfterYield = true;
                        BreakIfRequested(context);
                    }
                    // A suspension inside the while loop only leaves that loop, so it must be
                    // passed on out of the do-while.
                    if (suspended)
                        break;

                    // The channel is closed only after the queue is empty, so no queued write is
                    // cut off.
                    _explicitMainPortADMCommServer.Sequence_CloseDirectCommunication(context.NewChild());
                    context.Yield();
                    if (context.WaitForResponse(3))
                    {
                        suspended = true;
                        break;
                    }
                    context.BreakAfterYield = true;
                }

                BreakIfRequested(context);
                // Returns the communication lock taken when going online; the contract check
                // expects that command to finish synchronously.
                _uiMode.DeviceModelReleaseCommunication_Internal.StartCommand();
                DbC.Assert(this,
                    _uiMode.DeviceModelReleaseCommunication_Internal.State ==
                    PrireLin.DataTypes.ECommandState.Finished, "Failed to release direct comm.!");
                _uiMode.IsCommLockOwner.Value = false;
                _connectionState = ConnectionState.Offline;
            }
            while (false);

            if (suspended)
            {
                context.PushObject(cri);
                context.PushObject(qi);
                return;
            }

            context.SetSequenceResult(CoDIAException.Success);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Starts the keep-alive loop; only RequestDirectCommunication calls it, when UI mode first
        /// becomes desired.
        /// </summary>
        private void Sequence_TriggerUiMode(SequenceContext context)
        {
            StartSequence(context, this.TriggerUiMode, new object[0]);
        }

        /// <summary>
        /// Keep-alive loop that checks every 500 ms whether the last C_UI_MODE write is at least 60
        /// seconds old. Resume point 1 follows a keep-alive write and 2 follows each delay.
        /// </summary>
        [SequenceImplementationFound]
        private void TriggerUiMode(SequenceContext context)
        {
            System.TimeSpan timeOut = System.TimeSpan.Zero;
            bool suspended = false;
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
            int position = context.ExecutionPosition;
            if (position > 0)
            {
                timeOut = (System.TimeSpan) context.PopObject();
            }
            if (position > 2) throw new ExecutionFinishedException();

            // implementation
            if (position == 0)
            {
                BreakIfRequested(context);
                // The interval is set only on a fresh start; on resume it is restored from the
                // context.
                timeOut = System.TimeSpan.FromSeconds(60);
            }
            
            while (true)
            {
                if (position == 0)
                {
                    // The loop and the sequence end once the connection is neither Online nor
                    // OnlineIdle, or UI mode is no longer desired.
                    if (!((_connectionState == ConnectionState.Online
                           || _connectionState == ConnectionState.OnlineIdle)
                          && _uiModeDesired))
                        break;

                    // After a write at t = 0 s, the checks at 0.5 s through 59.5 s do nothing, and
                    // the check at 60 s queues an item. That item has segment -1 and no enabled
                    // flag, so it rewrites C_UI_MODE unchanged and names this sequence for
                    // WriteParams to resume at position 1.
                    if (System.DateTime.Now - _lastTriggerTime >= timeOut)
                    {
                        // we need to re-trigger the ui-mode
                        _commQueue.Enqueue(new CommQueueItem(-1, context.RequestIdentifier));
                        if (_connectionState == ConnectionState.OnlineIdle)
                            Sequence_WriteParams(new SequenceContext(_sequenceDomain));
                        context.Yield();
                        if (context.WaitForResponse(1))
                        {
                            suspended = true;
                            break;
                        }
                        context.BreakAfterYield = true;
                        position = 1;
                    }
                }

                if (position == 1)
                    BreakIfRequested(context);

                // Position 2 means the delay has just ended, so the delay is skipped and the loop
                // restarts at position 0.
                if (position != 2)
                {
                    // Pauses 500 ms between checks; the sequence suspends at position 2 until the
                    // timer server answers.
                    _timerServer.DelayRequest(context.RequestIdentifier, System.TimeSpan.FromMilliseconds(500));
                    context.Yield();
                    if (context.WaitForResponse(2))
                    {
                        suspended = true;
                        break;
                    }
                    context.BreakAfterYield = true;
                }

                BreakIfRequested(context);
                // Every further pass starts from the connection and age check.
                position = 0;
            }

            if (suspended)
            {
                context.PushObject(timeOut);
                return;
            }
            
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        private void Sequence_WriteParams(SequenceContext context)
        {
            StartSequence(context, this.WriteParams, new object[0]);
        }

        /// <summary>
        /// Drains the queue with one C_UI_MODE write per item; resume point 1 follows each write.
        /// Setting Online on entry tells enqueuers that a drain is active, so they do not start a
        /// second run.
        /// </summary>
        [SequenceImplementationFound]
        private void WriteParams(SequenceContext context)
        {
            CommQueueItem qi = new CommQueueItem();
            bool suspended = false;
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
            int position = context.ExecutionPosition;
            if (position > 0)
            {
                qi = (CommQueueItem) context.PopObject();
            }
            if (position > 1) throw new ExecutionFinishedException();

            if (position == 0)
            {
                BreakIfRequested(context);
                if (_connectionState == ConnectionState.OnlineIdle)
                {
                    _connectionState = ConnectionState.Online;
                }
            }

            // position == 1 keeps the loop running for the item just written, even if the queue is
            // now empty.
            while (position == 1 || _commQueue.Count > 0)
            {
                if (position == 0)
                {
                    qi = (CommQueueItem) _commQueue.Dequeue();
                    // An item that no sequence waits on is dropped when more items follow, since a
                    // later write sends C_UI_MODE again. For example, if two SelectSegment
                    // commands queue segments 3 and 5 with no waiter, segment 3 is skipped and
                    // only 5 is written.
                    if (_commQueue.Count > 0 && qi.AsyncRequestId == -1) // ignore "first-time only back-to-back changes"
                        continue;
                
                    // Segment -1 keeps the current value; Enabled changes only for items built
                    // with the three-argument constructor.
                    if (qi.UiModeSegment >= 0) this._uiMode.C_UI_MODE.Segment.Value = (byte) qi.UiModeSegment;
                    if (qi.UiModeEnabledApplicable) this._uiMode.C_UI_MODE.Enabled.Value = qi.UiModeEnabled;
                    // Sent as a child sequence; the loop suspends at position 1 if the write has
                    // not completed yet.
                    _explicitMainPortADMCommServer.Sequence_WriteDataObjectRequest(context.NewChild(),
                        _uiMode.C_UI_MODE);
                    context.Yield();
                    if (context.WaitForResponse(1))
                    {
                        suspended = true;
                        break;
                    }
                    context.BreakAfterYield = true;
                }

                BreakIfRequested(context);

                // Mirrors the written values into SegmentId and Enabled and restarts the 60-second
                // keep-alive interval.
                this._uiMode.SegmentId.Value = this._uiMode.C_UI_MODE.Segment.Value;
                this._uiMode.Enabled.Value = this._uiMode.C_UI_MODE.Enabled.Value;
                this._lastTriggerTime = System.DateTime.Now;

                // Resumes the sequence that queued this item, for example a request waiting at its
                // position 2.
                if (qi.AsyncRequestId != -1)
                    CoRoutine.ContinueSequence(qi.AsyncRequestId);

                position = 0;
            }

            if (suspended)
            {
                context.PushObject(qi);
                return;
            }

            // Only a drain that still sees Online goes idle; if a release set GoingOffline in the
            // meantime, that state is kept.
            if (_connectionState == ConnectionState.Online)
                _connectionState = ConnectionState.OnlineIdle;

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Shared launcher: a null context is replaced by a new one and a disposed one is rejected.
        /// The parameters array is what RequestDirectCommunicationProxy later reads as
        /// SequenceParameters.
        /// </summary>
        private static void StartSequence(SequenceContext context, SequenceFunction function, object[] parameters)
        {
            if (context == null) context = new SequenceContext();
            if (context.IsDisposed())
                throw new System.ObjectDisposedException("SequenceContext",
                    "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = function;
            CoRoutine.ExecuteSequence(context, parameters);
        }

        /// <summary>
        /// Breaks into the debugger when the coroutine diagnostics report an automatic breakpoint
        /// for this context; it is called at each step and at each resume point.
        /// </summary>
        private static void BreakIfRequested(SequenceContext context)
        {
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
        }

        /// <summary>
        /// Resolves the target segment.
        /// </summary>
        /// <param name="requestedSegmentString">
        /// The requested segment as string (either segment ID or meta-segment like ModeBlock).
        /// </param>
        private SegmentEnum GetTargetSegment(string requestedSegmentString)
        {
            // Convert.ToInt32 throws FormatException for a non-numeric string and returns 0 for
            // null.
            SegmentEnum requestedSegment = SegmentEnumHelper.ConvertFromSegmentId(System.Convert.ToInt32(requestedSegmentString));
            return GetTargetSegment(requestedSegment);
        }

        /// <summary>
        /// Resolves the target segment.
        /// </summary>
        /// <param name="requestedSegment">
        /// The requested segment (either segment ID or meta-segment like ModeBlock).
        /// </param>
        private SegmentEnum GetTargetSegment(SegmentEnum requestedSegment)
        {
            // ModeBlock follows the currently selected segment. If that is ModeBlock too, the
            // segment id last written to the device decides, for example SegmentId 2 maps through
            // ConvertFromSegmentId(2). Any other value is returned unchanged.
            SegmentEnum targetSegment = requestedSegment;
            if (requestedSegment == SegmentEnum.ModeBlock)
                if (_uiMode.SelectedSegment.Value == SegmentEnum.ModeBlock)
                    targetSegment = SegmentEnumHelper.ConvertFromSegmentId(_uiMode.SegmentId.Value);
                else
                    targetSegment = _uiMode.SelectedSegment.Value;
            return targetSegment;
        }

        /// <summary>
        /// Snapshot taken by each request of the UI-mode wish and lock ownership before it changed
        /// them; the matching release restores from it.
        /// </summary>
        private struct CommRequestStackItem
        {
            readonly bool _uiModeRequired;
            readonly bool _locked;

            public CommRequestStackItem(bool uiModeRequired, bool locked)
            {
                this._uiModeRequired = uiModeRequired;
                this._locked = locked;
            }

            public bool UIModeRequired
            {
                get { return _uiModeRequired; }
            }

            public bool Locked
            {
                get { return _locked; }
            }
        }

        /// <summary>
        /// One pending C_UI_MODE write. A UiModeSegment of -1 leaves the segment as it is,
        /// UiModeEnabledApplicable says whether Enabled is written, and AsyncRequestId names the
        /// sequence to resume afterwards. An AsyncRequestId of -1 means no sequence waits, which
        /// lets WriteParams drop the item when others follow.
        /// </summary>
        struct CommQueueItem
        {
            readonly bool _uiModeEnabledApplicable;
            readonly bool _uiModeEnabled;
            readonly int _uiModeSegment;
            readonly int _asyncRequestId;

            /// <summary>
            /// Segment-only item with no waiter, as queued by SelectSegment.
            /// </summary>
            public CommQueueItem(int uiModeSegment)
            {
                this._uiModeSegment = uiModeSegment;
                this._uiModeEnabled = false;
                this._uiModeEnabledApplicable = false;
                this._asyncRequestId = -1;
            }
            /// <summary>
            /// Also sets Enabled and names a waiter; used by requests and releases.
            /// </summary>
            public CommQueueItem(int uiModeSegment, bool uiModeEnabled, int asyncRequestId)
            {
                this._uiModeSegment = uiModeSegment;
                this._uiModeEnabled = uiModeEnabled;
                this._uiModeEnabledApplicable = true;
                this._asyncRequestId = asyncRequestId;
            }
            /// <summary>
            /// Names a waiter but leaves Enabled alone; used for keep-alive writes.
            /// </summary>
            public CommQueueItem(int uiModeSegment, int asyncRequestId)
            {
                this._uiModeSegment = uiModeSegment;
                this._uiModeEnabled = false;
                this._uiModeEnabledApplicable = false;
                this._asyncRequestId = asyncRequestId;
            }

            public bool UiModeEnabledApplicable
            {
                get { return _uiModeEnabledApplicable; }
            }

            public bool UiModeEnabled
            {
                get { return _uiModeEnabled; }
            }

            public int UiModeSegment
            {
                get { return _uiModeSegment; }
            }

            public int AsyncRequestId
            {
                get { return _asyncRequestId; }
            }
        }

        /// <summary>
        /// The state goes from Offline to GoingOnline while taking the lock, then to OnlineIdle. It
        /// is Online while WriteParams drains, and GoingOffline from the last release until the
        /// channel is closed.
        /// </summary>
        private enum ConnectionState
        {
            Offline,
            GoingOnline,
            Online,
            OnlineIdle,
            GoingOffline
        }
    }
}
