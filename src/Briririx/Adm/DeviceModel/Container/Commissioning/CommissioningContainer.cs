/*
 * Models the session-only state of a device commissioning run and turns two writable commands into
 * coroutine sequences. Decorate wires the command events and sets start time and a marquee
 * progress, and Initialize must then supply the sequence domain and timer server. A cancel request
 * runs a three-step kill sequence: the system cancel, then the segment cancel, then recording the
 * result and finishing the command. A restart request runs the segment restart and then finishes
 * the command. Each sequence is split into numbered positions, so it can return while a child
 * sequence is pending and be re-entered at the saved position.
 */
using System;
using System.Collections;
using System.Diagnostics;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using GenericType = PrireLin.Frameworks.DataObjects.GenericNonExtendableEnumerationDataObject<Briririx.Adm.DeviceModel.DataObjects.CommissioningResultEnumList.CommissioningResultEnum>;
using GenericType1 = System.EventHandler<PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs>;
using GenericType19 = PrireLin.Frameworks.DataObjects.Framework.ISyncSubscriber;
using GenericType20 = Briririx.Adm.DeviceModel.Snapshot.SnapshotSystem;

namespace Briririx.Adm.DeviceModel.Container.Commissioning
{
    [SessionOnlyContainerAttribute()]
    public class CommissioningContainer : PrireLin.Frameworks.DataObjects.DefaultTrees.ProgessStatusCommandContainer
    {
        public CommissioningSystemContainer System;

        public CommissioningSegmentContainer Segment;

        public CommissioningNodeTaggingContainer NodeTagging;

        public CommissioningNodeTagRepositoryContainer NodeTagRepository;

        public CommissioningFieldbusMonitorContainer FieldbusMonitor;

        /// <summary>
        /// Read once at the start of the kill sequence; if it is false there, the commissioning
        /// result becomes ConnectionBreak.
        /// </summary>
        [NoConstraintsAttribute()]
        public BooleanDataObject IsConnected;

        /// <summary>
        /// Set to the local clock time in Decorate, not when a sequence starts.
        /// </summary>
        [NoConstraintsAttribute()]
        public DateTimeDataObject StartTime;

        [NoConstraintsAttribute(), ConstantEnumerationDefaultAttribute(DataObjects.CommissioningResultEnumList.CommissioningResultEnum.Undefined)]
        public GenericType CommissioningResult;

        [NoConstraintsAttribute(), DAWritableAttribute()]
        public CommandDataObject CancelCommissioning;

        [NoConstraintsAttribute(), DAWritableAttribute()]
        public CommandDataObject RestartCommissioning;

        /// <summary>
        /// Taken from the init data in Initialize; each command handler builds a new
        /// SequenceContext in this domain.
        /// </summary>
        private string _sequenceDomain;

        private IModuleTimerServer _moduleTimerServer;

        /// <summary>
        /// Base decoration must run first, because it sets up the command and progress objects used
        /// below. The progress is shown as a marquee, so the fixed value of 50 does not report real
        /// completion.
        /// </summary>
        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            base.Decorate(name, forceInternal, initializationFinished, isSession);
            CancelCommissioning.ExecuteCommandEvent += (GenericType1)CancelCommissioningExecuteCommandEvent;
            RestartCommissioning.ExecuteCommandEvent += (GenericType1)RestartCommissioningExecuteCommandEvent;
            StartTime.Value = DateTime.Now;
            Progress.IsMarquee = true;
            Progress.Value = 50;
        }
        
        /// <summary>
        /// A value of the wrong type becomes null through the as casts, and the DbC checks then
        /// reject it, so both keys must hold usable values before any command handler runs.
        /// </summary>
        public override void Initialize(IDictionary initData)
        {
            base.Initialize(initData);
            _sequenceDomain = initData["SequenceDomain"] as string;
            _moduleTimerServer = initData["ModuleTimerServer"] as IModuleTimerServer;
            DbC.RequireMemberNotNull(this, _sequenceDomain);
            DbC.RequireMemberNotNull(this, _moduleTimerServer);
        }
        /// <summary>
        /// Uses a fresh context per request, so a finished or disposed context is never reused.
        /// </summary>
        private void CancelCommissioningExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            SequenceContext context = new SequenceContext(_sequenceDomain);
            Sequence_KillCommissioning(context);
        }
        /// <summary>
        /// Passes the triggering command into the sequence so it can be marked as successful when
        /// the restart completes.
        /// </summary>
        private void RestartCommissioningExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            SequenceContext context = new SequenceContext(_sequenceDomain);
            Sequence_RestartCommissioning(context, e.Command);
        }
        #region [--- Local sequences ---]

        /// <summary>
        /// Sequence to kill commissioning
        /// </summary>
        public void Sequence_KillCommissioning(SequenceContext context)
        {
            // The proxy is stored in the context so the coroutine engine can re-enter the sequence
            // at its saved position. A null context is replaced with a new one, a disposed one is
            // rejected, and the parameter array is empty.
            SequenceFunction sequenceFunction = Sequence_KillCommissioning_Proxy_8B61B343;
            if (context == null)
                context = new SequenceContext();

            if (context.IsDisposed())
            {
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            }
            context.ContextInformation.SequenceFunction = sequenceFunction;
            object[] parameters = new object[] {};
            CoRoutine.ExecuteSequence(context, parameters);
        }

        [SequenceImplementationFound()]
        private void Sequence_KillCommissioning_Proxy_8B61B343(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_KillCommissioning_Impl_8B61B343(context);
        }

        /// <summary>
        /// Re-entered once per step: position 0 runs the system cancel, position 1 the segment
        /// cancel, position 2 the final bookkeeping. For example, if both children suspend, the
        /// calls run at positions 0, 1 and 2. Any position above 2 throws, and a negative one means
        /// the sequence was never started.
        /// </summary>
        private void Sequence_KillCommissioning_Impl_8B61B343(SequenceContext context)
        {
            bool wasDisconnected = false;
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.sesExecuting;
            // Restore local variables from stack, if needed
            if (context.ExecutionPosition != 0)
            {
                // On every re-entry wasDisconnected is popped back, matching the push made just
                // before each suspending return.
                wasDisconnected = ((bool)(context.PopObject()));
            }
            int position = context.ExecutionPosition;
            if (position > 2)
                throw new ExecutionFinishedException();

            if (position < 2)
            {
                if (position == 0)
                {
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                    // Captured before the system cancel starts, so later steps use the connection
                    // state as it was at the start.
                    wasDisconnected = (!IsConnected.Value);
                    this.System.Sequence_SystemCancelCommissioning(context.NewChild()); context.Yield();
                    // A true result means the child is still pending. The local is saved and the
                    // method returns, to resume at position 1. Otherwise execution falls through
                    // to the next step in the same call.
                    if (context.WaitForResponse(1))
                    {
                        context.PushObject(wasDisconnected);
                        return;
                    }
                    context.BreakAfterYield = true;
                }

                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                // Shared by a fresh run from position 0 and a resumed run at position 1; a pending
                // result resumes at position 2.
                this.Segment.Sequence_SegmentCancelCommissioning(context.NewChild()); context.Yield();
                if (context.WaitForResponse(2))
                {
                    context.PushObject(wasDisconnected);
                    return;
                }
                context.BreakAfterYield = true;
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            // The result is changed only for a lost connection; otherwise it keeps its current
            // value.
            if (wasDisconnected)
                CommissioningResult.Value = DataObjects.CommissioningResultEnumList.CommissioningResultEnum.ConnectionBreak;
            // The command is completed only while it is still in the requested state, so other
            // command states stay as they are.
            if (this.CancelCommissioning.State == PrireLin.DataTypes.ECommandState.cmdsCommandRequested)
                this.CancelCommissioning.ExecutionFinishedWithSuccess();
            context.ExecutionState = SequenceContext.SequenceExecutionState.sesFinished;
        }

        /// <summary>
        /// Resumes a suspended sequence when the snapshot system's ShowSpinner value turns false,
        /// using the request id handed to WaitForInit.
        /// </summary>
        public class MonitoringInitializedSubscriber : GenericType19
        {
            public MonitoringInitializedSubscriber(GenericType20 snapshotSystem)
            {
                _snapshotSystem = snapshotSystem;
            }

            private bool _started;
            private int _requestId;
            private readonly GenericType20 _snapshotSystem;

            public void WaitForInit(int requestId)
            {
                // Only one wait may be active at a time; a second call before Cancel fails the
                // contract.
                DbC.Require(this, !_started, "Subscriber already waiting!");
                _started = true;
                _requestId = requestId;
                // Subscribes before starting monitoring, so a spinner change caused by the start
                // still reaches this subscriber.
                _snapshotSystem.ShowSpinner.AddListeningSubscriber(this);
                _snapshotSystem.StartMonitoringSequence();
            }

            public void Cancel()
            {
                // Guarded by _started, so repeated calls unsubscribe and continue the sequence
                // only once per wait.
                if (_started)
                {
                    _started = false;
                    _snapshotSystem.ShowSpinner.RemoveListeningSubscriber(this);
                    CoRoutine.ContinueSequence(_requestId);
                }
            }

            #region ISyncSubscriber Members
            
            /// <summary>
            /// Every notification is accepted, but the wait ends only when ShowSpinner reads false.
            /// </summary>
            public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
            {
                if (!(_snapshotSystem.ShowSpinner.Value))
                    this.Cancel();
            }
            #endregion
        }

        /// <summary>
        /// Called from command, just calling other sequence
        /// </summary>
        private void Sequence_RestartCommissioning_Impl_2A3ABC5C(SequenceContext context, CommandDataObject sender)
        {
            // Has two positions: 0 starts the segment restart and 1 completes the command. Any
            // position above 1 throws.
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.sesExecuting;
            int position = context.ExecutionPosition;
            if (position > 1)
                throw new ExecutionFinishedException();

            if (position == 0)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                this.Segment.Sequence_RestartCommissioning(context.NewChild()); context.Yield();
                if (context.WaitForResponse(1))
                {
                    // The command is written back into the parameters so the proxy can hand it in
                    // again when the sequence resumes at position 1.
                    context.SequenceParameters[0] = sender;
                    return;
                }
                context.BreakAfterYield = true;
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            // Reached either directly when the segment restart completes at once, or on resumption
            // at position 1.
            sender.ExecutionFinishedWithSuccess();
            context.ExecutionState = SequenceContext.SequenceExecutionState.sesFinished;
        }

        [SequenceImplementationFound()]
        private void Sequence_RestartCommissioning_Proxy_2A3ABC5C(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_RestartCommissioning_Impl_2A3ABC5C(context, ((CommandDataObject)(parameters[0])));
        }

        /// <summary>
        /// Called from command, just calling other sequence
        /// </summary>
        private void Sequence_RestartCommissioning(SequenceContext context, CommandDataObject sender)
        {
            // Same start-up checks as the kill sequence, but the triggering command is passed as
            // the single parameter.
            SequenceFunction sequenceFunction = Sequence_RestartCommissioning_Proxy_2A3ABC5C;
            if (context == null)
                context = new SequenceContext();

            if (context.IsDisposed())
            {
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            }
            context.ContextInformation.SequenceFunction = sequenceFunction;
            object[] parameters = new object[] { sender };
            CoRoutine.ExecuteSequence(context, parameters);
        }
        #endregion
    }
}
