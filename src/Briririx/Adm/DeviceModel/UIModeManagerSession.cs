/*
 * Tracks whether this session wants the device model's UI mode and which segment it wants, and
 * turns user commands and changes of UIModeRequired and SegmentId into desire, undesire, switch
 * and lock commands on the shared UIModeOnlineSessionContainer. The constructor attaches handlers
 * to container data objects, container commands and the session manager's freeze, apply and revert
 * events, and Release must be called to detach them. RequestDirectCommunication and
 * ReleaseDirectCommunication run as resumable sequences. A request records the UI mode and lock
 * state it found on a stack, sets the requested state and polls until the target segment is
 * reached or the timeout passes. The matching release pops that record and gives back only what
 * the request added. The freeze, apply and revert handlers keep the shared count of relevant
 * modified sessions up to date, and GuiCheckOtherModifiedSessions reads that count to report an
 * error while other sessions hold changes.
 */
namespace Briririx.Adm.DeviceModel
{
    using System;
    using System.Collections;
    using System.Diagnostics;

    using BrinoLin.Infrastructure;
    using BrinoLin.Infrastructure.AsynchronousExecution;
    using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
    using BrinoLin.Infrastructure.DesignByContract;
    using BrinoLin.Infrastructure.Exceptions;
    using BrinoLin.Infrastructure.Logging;

    using PrireLin.DataTypes;
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.DataAccessServiceProvider;
    using PrireLin.Frameworks.DataObjects.Framework;
    using PrireLin.Services.Infrastructure.ModuleTimerService;

    using Briririx.Adm.DeviceModel.Container.DmaSystem;
    using Briririx.Adm.DeviceModel.DataObjects;

    /// <summary>
    /// Implements ISyncSubscriber so that ChangedIndication receives value changes of
    /// UIModeRequired and SegmentId.
    /// </summary>
    public class UIModeManagerSession : ISyncSubscriber
    {
        /// <summary>
        /// Shared container whose data objects and internal commands this class reads and drives;
        /// every UI mode, segment and lock change made here goes through it.
        /// </summary>
        private UIModeOnlineSessionContainer uiMode;

        private IDatasetSessionManager sessionManager;
        /// <summary>
        /// Used only by the request sequence, which calls SynchronizeRequest to schedule its next
        /// poll.
        /// </summary>
        private IModuleTimerServer timerServer;

        /// <summary>
        /// True from the time this instance starts DeviceModelDesire_Internal until it starts
        /// DeviceModelUndesire_Internal; both paths check it so that each command is started once
        /// per transition.
        /// </summary>
        private bool uiModeDesired;

        /// <summary>
        /// Set when a freeze raised the shared relevant-modified-session count and cleared when
        /// apply or revert lowers it again, so the count is lowered only after this instance has
        /// raised it.
        /// </summary>
        private bool sessionRelevantFrozen;

        /// <summary>
        /// This enum is only used internally to model the desired segment.
        /// The element "None" is not avaliable as segment to switch to or to show as select segement in uimode->SelectedSegment.
        /// It is only avaliable with the internal enum.
        /// </summary>
        private SegmentEnum desiredSegment = SegmentEnum.None;

        /// <summary>
        /// Saves whether UIMode and Lock was requested by explicit call to RequestDirectCommunication.
        /// </summary>
        private Stack commRequestStack = new Stack();

        /// <summary>
        /// State found when a direct-communication request was made, so that the matching release
        /// undoes only what that request added.
        /// </summary>
        private struct CommRequestStackItem
        {
            private bool uiModeRequired;
            private bool locked;

            public CommRequestStackItem(bool uiModeRequired, bool locked)
            {
                this.uiModeRequired = uiModeRequired;
                this.locked = locked;
            }

            public bool UIModeRequired
            {
                get
                { return uiModeRequired; }
            }

            public bool Locked
            {
                get
                { return locked; }
            }
        }

        /// <summary>
        /// The handlers and subscriptions made here keep references to this instance in the
        /// container and the session manager until Release removes them.
        /// </summary>
        public UIModeManagerSession(
            UIModeOnlineSessionContainer uiMode,
            IDatasetSessionManager sessionManager,
            IModuleTimerServer timerServer)
        {
            this.uiMode = uiMode;
            this.timerServer = timerServer;

            this.uiMode.UIModeRequired.AddUsingSubscriber(this);
            this.uiMode.SegmentId.AddUsingSubscriber(this);
            this.uiMode.SelectSegment.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(SelectSegment_ExecuteCommandEvent);
            this.uiMode.GuiCheckOtherModifiedSessions.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(GuiCheckOtherModifiedSessions_ExecuteCommandEvent);

            this.sessionManager = sessionManager;
            this.sessionManager.SessionManager.PostFreezeEvent += new DataObjectSessionEventDelegate(SessionManager_PostFreezeEvent);
            this.sessionManager.SessionManager.PostApplyEvent += new DataObjectSessionEventDelegate(SessionManager_PostApplyEvent);
            this.sessionManager.SessionManager.PostRevertEvent += new DataObjectSessionEventDelegate(SessionManager_PostRevertEvent);
        }

        /// <summary>
        /// Undesire runs before detaching so that a UI mode desired by this instance is given back.
        /// Removing handlers with new delegate instances works because delegates compare equal when
        /// their target and method match.
        /// </summary>
        public void Release()
        {
            this.Undesire();

            this.uiMode.SelectSegment.ExecuteCommandEvent -= new EventHandler<CommandExecutionEventArgs>(SelectSegment_ExecuteCommandEvent);
            this.uiMode.GuiCheckOtherModifiedSessions.ExecuteCommandEvent -= new EventHandler<CommandExecutionEventArgs>(GuiCheckOtherModifiedSessions_ExecuteCommandEvent);

            this.sessionManager.SessionManager.PostFreezeEvent -= new DataObjectSessionEventDelegate(SessionManager_PostFreezeEvent);
            this.sessionManager.SessionManager.PostApplyEvent -= new DataObjectSessionEventDelegate(SessionManager_PostApplyEvent);
            this.sessionManager.SessionManager.PostRevertEvent -= new DataObjectSessionEventDelegate(SessionManager_PostRevertEvent);

            this.uiMode.UIModeRequired.RemoveUsingSubscriber(this);
            this.uiMode.SegmentId.RemoveUsingSubscriber(this);
        }

        /// <summary>
        /// Called when command uimode->SelectSegment is called by the user.
        /// The argument of the command is the number of the segment enumeration value.
        /// The desired segment gets stored in "desiredSegment".
        /// </summary>
        private void SelectSegment_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // The argument is the numeric SegmentEnum value; the request sequence passes it as a
            // string such as "3", which Convert.ToInt32 parses.
            int argument = Convert.ToInt32(e.Argument);

            this.desiredSegment = (SegmentEnum)argument;

            Log.Info(this, "DesiredSegment changed to " + desiredSegment.ToString());

            if (this.desiredSegment == SegmentEnum.None)
            {
                // If desired segment is "None" cancel desire of segment.
                this.Undesire();
                uiMode.SelectedSegment.Value = SegmentEnum.None;
            }
            else if (this.desiredSegment == SegmentEnum.DontCare)
            {
                // Set desire of segment.
                this.Desire();
                // DontCare keeps whatever segment is active, so the displayed selection mirrors
                // the current SegmentId.
                uiMode.SelectedSegment.Value = SegmentEnumHelper.ConvertFromSegmentId(uiMode.SegmentId.Value);
            }
            else
            {
                byte desiredSegmentId = SegmentEnumHelper.ConvertToSegmentId(this.desiredSegment);

                // If UI mode is required but not yet desired, the segment id goes to the desire
                // command as its argument and no separate switch is started. The selection is
                // displayed at once instead of waiting for SegmentId to change.
                if (!this.uiModeDesired && uiMode.UIModeRequired.Value)
                {
                    this.uiModeDesired = true;
                    uiMode.DeviceModelDesire_Internal.StartCommand(desiredSegmentId.ToString());
                    uiMode.SelectedSegment.Value = this.desiredSegment;
                }
                else if (desiredSegmentId != uiMode.SegmentId.Value)
                {
                    // change to desired segment if we are currently not in the desired segment
                    uiMode.DeviceModelSwitch_Internal.StartCommand(desiredSegmentId.ToString());
                }
            }

            // This command always succeeds.
            e.Command.ExecutionFinishedWithSuccess();
        }

        /// <summary>
        /// Only value changes are handled. UIModeRequired turning true desires UI mode only if a
        /// segment has been selected, while turning false always undesires.
        /// </summary>
        public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
        {
            if (reason.ValueChanged)
            {
                if (sender == uiMode.UIModeRequired)
                {
                    if (uiMode.UIModeRequired.Value)
                    { // value changed to Desired
                        if (this.desiredSegment != SegmentEnum.None)
                            this.Desire();
                    }
                    else
                    {
                        this.Undesire();
                    }
                }
                // While no segment is desired, the displayed selection stays None whatever the
                // actual segment is.
                if (sender == uiMode.SegmentId)
                {
                    if (this.desiredSegment != SegmentEnum.None)
                        uiMode.SelectedSegment.Value = SegmentEnumHelper.ConvertFromSegmentId(uiMode.SegmentId.Value);
                    else
                        uiMode.SelectedSegment.Value = SegmentEnum.None;

                    Log.Info(this, "Set Segment: " + uiMode.SelectedSegment.Value.ToString());
                }
            }
        }

        /// <summary>
        /// Does nothing if UI mode is already desired or not required. Unlike the segment path in
        /// SelectSegment, it starts the desire command without a segment argument.
        /// </summary>
        private void Desire()
        {
            if (!this.uiModeDesired && uiMode.UIModeRequired.Value)
            {
                this.uiModeDesired = true;
                uiMode.DeviceModelDesire_Internal.StartCommand();
            }
        }

        private void Undesire()
        {
            if (this.uiModeDesired)
            {
                this.uiModeDesired = false;
                uiMode.DeviceModelUndesire_Internal.StartCommand();
            }
        }

        /// <summary>
        /// Resumable sequence. ExecutionPosition 0 is a fresh start, 1 is a resume after a yield,
        /// and any higher value means the sequence has already finished.
        /// </summary>
        private void Sequence_RequestDirectCommunication_Impl_65029D48(
            SequenceContext context,
            SegmentEnum desiredTargetSegment,
            bool uiModeRequired,
            bool lockRequired,
            int timeout)
        {
            CoDIAException error = null;
            int targetSegmentId = 0;
            CommRequestStackItem commRequestStackItem = new CommRequestStackItem();
            DateTime startTime = DateTime.MinValue;
            TimeSpan span = TimeSpan.Zero;
            string[] selectArguments = null;

            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            // Locals are restored in the reverse of the order in which they are pushed before
            // yielding, because the context stores them as a stack.
            if (context.ExecutionPosition != 0)
            {
                selectArguments = (string[])context.PopObject();
                span = (TimeSpan)context.PopObject();
                startTime = (DateTime)context.PopObject();
                commRequestStackItem = (CommRequestStackItem)context.PopObject();
                targetSegmentId = (int)context.PopObject();
                error = (CoDIAException)context.PopObject();
            }

            if (context.ExecutionPosition > 1)
                throw new ExecutionFinishedException();

            bool waitForSwitch = true;
            bool resumed = context.ExecutionPosition == 1;

            if (!resumed)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    Debugger.Break();

                error = CoDIAException.Success;

                // The default target is the current segment, so with None or DontCare the loop
                // only waits for UI mode to become enabled, if UI mode was required.
                targetSegmentId = uiMode.SegmentId.Value;

                if (desiredTargetSegment != SegmentEnum.None && desiredTargetSegment != SegmentEnum.DontCare)
                    targetSegmentId = SegmentEnumHelper.ConvertToSegmentId(desiredTargetSegment);

                // Can not change segment if segment is locked.
                // Could be done by unlock - switch segment - lock, but who wants this?
                if (targetSegmentId != uiMode.SegmentId.Value && uiMode.Locked.Value)
                {
                    // The sequence ends at once with this error and nothing is pushed on
                    // commRequestStack.
                    error = new CoDIAException("Can not change segment while it is locked!");
                    waitForSwitch = false;
                }
                else
                {
                    // remind if UIMode and Lock was already desired
                    // so that DirectMode can request only parts of UIMode and/or Lock
                    commRequestStackItem = new CommRequestStackItem(this.uiModeDesired, uiMode.IsLockOwner.Value);
                    // Each request that gets this far pushes one item and each release pops one,
                    // so calls must be paired and nested in last-in, first-out order.
                    this.commRequestStack.Push(commRequestStackItem);

                    // ChangedIndication sees this change and desires UI mode only if a segment has
                    // already been selected.
                    if (uiModeRequired)
                        uiMode.UIModeRequired.Value = true;

                    if (desiredTargetSegment != SegmentEnum.None && desiredTargetSegment != SegmentEnum.DontCare)
                    {
                        selectArguments = new string[] { ((int)desiredTargetSegment).ToString() };
                        // Runs the same SelectSegment command the user runs, whose handler stores
                        // desiredSegment and starts a desire or a switch.
                        uiMode.SelectSegment.StartCommand(selectArguments);
                    }

                    if (lockRequired && !uiMode.IsLockOwner.Value)
                    {
                        // IsLockOwner is set before the lock command starts, and the assertion
                        // expects the command to have finished by the time StartCommand returns.
                        uiMode.IsLockOwner.Value = true;
                        uiMode.DeviceModelLock_Internal.StartCommand();

                        DbC.Assert(this, uiMode.DeviceModelLock_Internal.State == ECommandState.Finished, "Lock command not finished");
                    }

                    // Wait for switch to be finished
                    startTime = DateTime.Now;
                    // The timeout is in milliseconds and counts from here; for example, 5000 gives
                    // a span of 5 seconds.
                    span = TimeSpan.FromMilliseconds(timeout);
                }
            }

            // The first pass skips the timeout check, and each resumed pass checks the elapsed
            // time before checking the segment. For example, with a 2000 ms timeout, a resume 2.1
            // s after the start ends with "Setting of UIMode failed!" even if the segment has just
            // been reached.
            while (waitForSwitch)
            {
                if (resumed)
                {
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        Debugger.Break();

                    if (DateTime.Now - startTime > span)
                    {
                        error = new CoDIAException("Setting of UIMode failed!");
                        break;
                    }
                }

                // Done when the target segment is active and, if UI mode was requested, the
                // container reports it as enabled.
                if (uiMode.SegmentId.Value == targetSegmentId && !(uiModeRequired && !uiMode.Enabled.Value))
                    break;

                // Requests a timer synchronization for this context and then yields. When
                // WaitForResponse returns true, the state is saved and the method returns;
                // otherwise the loop runs again at once as a resumed pass.
                timerServer.SynchronizeRequest(context.RequestIdentifier);
                context.Yield();

                if (context.WaitForResponse(1))
                {
                    context.PushObject(error);
                    context.PushObject(targetSegmentId);
                    context.PushObject(commRequestStackItem);
                    context.PushObject(startTime);
                    context.PushObject(span);
                    context.PushObject(selectArguments);

                    // The arguments are written back so the proxy passes the same values again
                    // when the sequence is re-entered.
                    object[] parameters = context.SequenceParameters;
                    parameters[0] = desiredTargetSegment;
                    parameters[1] = uiModeRequired;
                    parameters[2] = lockRequired;
                    parameters[3] = timeout;
                    return;
                }

                context.BreakAfterYield = true;
                resumed = true;
            }

            // The error is Success unless the locked-segment path or the timeout path replaced it.
            context.SetSequenceResult(error, new object[0]);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Unpacks the four parameters in the order set by the public entry point and by the resume
        /// path.
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_RequestDirectCommunication_Proxy_65029D48(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_RequestDirectCommunication_Impl_65029D48(
                context,
                (SegmentEnum)parameters[0],
                (bool)parameters[1],
                (bool)parameters[2],
                (int)parameters[3]);
        }

        public void Sequence_RequestDirectCommunication(
            SequenceContext context,
            SegmentEnum desiredTargetSegment,
            bool uiModeRequired,
            bool lockRequired,
            int timeout)
        {
            // A null context starts a new sequence and a disposed one throws; the parameter order
            // here must match the proxy's casts.
            SequenceFunction sequenceFunction = new SequenceFunction(Sequence_RequestDirectCommunication_Proxy_65029D48);

            if (context == null)
                context = new SequenceContext();

            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            context.ContextInformation.SequenceFunction = sequenceFunction;

            object[] parameters = new object[] { desiredTargetSegment, uiModeRequired, lockRequired, timeout };
            CoRoutine.ExecuteSequence(context, parameters);
        }

        /// <summary>
        /// Runs in one step without yielding, so any ExecutionPosition above 0 means the release
        /// has already run.
        /// </summary>
        private void Sequence_ReleaseDirectCommunication_Impl_96EA7E1E(SequenceContext context)
        {
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            if (context.ExecutionPosition != 0)
                context.PopObject();

            if (context.ExecutionPosition > 0)
                throw new ExecutionFinishedException();

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                Debugger.Break();

            // A release without a pending request fails this precondition.
            DbC.Require(this, this.commRequestStack.Count > 0, "'ReleaseDirectCommunication()' called without prior call to 'RequestDirectCommunication()'!");

            CommRequestStackItem commRequestStackItem =
                (CommRequestStackItem)this.commRequestStack.Pop();

            // unlock UIMode if lock was requested by direct com
            if (uiMode.IsLockOwner.Value && !commRequestStackItem.Locked)
            {
                // Unlocks only if the lock was not held before the matching request, so a lock
                // that was already held stays. The assertion expects the unlock command to have
                // finished by the time StartCommand returns.
                uiMode.IsLockOwner.Value = false;
                uiMode.DeviceModelUnlock_Internal.StartCommand();

                DbC.Assert(this, uiMode.DeviceModelUnlock_Internal.State == ECommandState.Finished, "Unlock command not finished");
            }

            // Resets UIModeRequired only if this instance had not desired UI mode when the request
            // was made; ChangedIndication then undesires.
            if (!commRequestStackItem.UIModeRequired)
                uiMode.UIModeRequired.Value = false;

            context.SetSequenceResult(CoDIAException.Success, new object[0]);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        [SequenceImplementationFound]
        private void Sequence_ReleaseDirectCommunication_Proxy_96EA7E1E(SequenceContext context)
        {
            Sequence_ReleaseDirectCommunication_Impl_96EA7E1E(context);
        }

        /// <summary>
        /// Entry point for the release; it takes no sequence parameters, and it must follow a
        /// successful RequestDirectCommunication.
        /// </summary>
        public void Sequence_ReleaseDirectCommunication(SequenceContext context)
        {
            SequenceFunction sequenceFunction = new SequenceFunction(Sequence_ReleaseDirectCommunication_Proxy_96EA7E1E);

            if (context == null)
                context = new SequenceContext();

            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            context.ContextInformation.SequenceFunction = sequenceFunction;

            CoRoutine.ExecuteSequence(context, new object[0]);
        }

        /// <summary>
        /// This callback method is called *direct* after a context has been frozen
        /// by this instance of the container. It provides the opportunity to execute
        /// code directly after the frozen snapshot was established.
        /// </summary>
        /// <param name="sender">The instance of the <see cref="DataObjectContext"/>
        /// issuing the freeze event.</param>
        private void SessionManager_PostFreezeEvent(IDataObjectSession sender)
        {
            // if uimode switching is required, increase counter of modified session
            if (uiMode.EnsureUnmodifiedSessionOnSwitch.Value && (uiMode.SelectedSegment.Value != SegmentEnum.None))
            {
                // Counted only when segment switching requires unmodified sessions and a segment
                // is selected; the flag makes sure the decrement happens once.
                sessionRelevantFrozen = true;
                uiMode.DeviceModelIncreaseRelevantModifiedSessionCount_Internal.StartCommand();
            }
        }

        /// <summary>
        /// This callback method is called *direct* after the frozen context
        /// has been applied to its base.
        /// </summary>
        /// <param name="sender">The instance of the <see cref="DataObjectContext"/>
        /// issuing the apply event.</param>
        private void SessionManager_PostApplyEvent(IDataObjectSession sender)
        {
            // Lowers the count only if this instance raised it on freeze.
            if (sessionRelevantFrozen)
            {
                uiMode.DeviceModelDecreaseRelevantModifiedSessionCount_Internal.StartCommand();
                sessionRelevantFrozen = false;
            }
        }

        /// <summary>
        /// Handle revert - decrease modified session count if appropriate
        /// </summary>
        private void SessionManager_PostRevertEvent(IDataObjectSession sender)
        {
            // A revert ends the modification the same way an apply does, so the count is lowered
            // on the same terms.
            if (sessionRelevantFrozen)
            {
                uiMode.DeviceModelDecreaseRelevantModifiedSessionCount_Internal.StartCommand();
                sessionRelevantFrozen = false;
            }
        }

        private void GuiCheckOtherModifiedSessions_ExecuteCommandEvent(object sender, PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs e)
        {
            // An argument of -1, or the id of the current segment, succeeds whatever the count is.
            int guiPresentationIndex = Convert.ToInt32(e.Argument);

            uint modifiedSessionCount = uiMode.RelevantModifiedSessionCount.Value;

            // substract this session from counter if it was counted
            if (this.sessionRelevantFrozen)
            {
                // Leaves this session out so the check reflects only other sessions. For example,
                // a count of 1 with this flag set gives 0 and the check succeeds, while a count of
                // 2 gives 1 and the check fails unless the index allows it.
                modifiedSessionCount--;
            }

            if (modifiedSessionCount == 0 || guiPresentationIndex == -1 || guiPresentationIndex == uiMode.SegmentId.Value)
            {
                // execution finished without error
                e.Command.ExecutionFinishedWithSuccess();
            }
            else
            {
                // execution finished with error because of modified session
                e.Command.ExecutionFinishedWithError();
            }
        }
	}
}
