/*
 * Runs a step-by-step commissioning workflow for one fieldbus segment, driven by command data
 * objects. Each command handler either does its work straight away or starts a resumable sequence
 * that pauses while child sequences run, such as node-tag monitoring, snapshot creation and
 * communication switching. Selecting a segment loads the original baseline snapshot, setting the
 * topology swaps in an empty monitoring baseline, a snapshot run stores a logging report, and
 * report generation analyses that report to choose the result and which baseline stays. Shared
 * flags let the cancel sequence work together with a snapshot that is still running. Initialize
 * and Activate must both run before any command, because the handlers use the objects they store.
 */
using Briririx.Adm.DeviceModel.Container.Commissioning;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.DataTypes;
using Briririx.DataTypes.Fdh1;
using Briririx.DataTypes.Snapshot;
using Briririx.DataTypes.Snapshot.DataStore;
using Briririx.Fdh1.DeviceModel.Snapshot;
using Briririx.Services;
using Briririx.Services.Snapshot;
using CoDIA;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using System;
using System.Collections;
using System.Diagnostics;

namespace Briririx.Fdh1.DeviceModel.Commissioning
{
    public class CommissioningContainer : ProgessStatusCommandContainer // -CommissioningContainerDeclaration-
    {
        /// <summary>
        /// Reads the shared breakpoint setting on every access. Each sequence marker asks it
        /// whether to stop the debugger at that point.
        /// </summary>
        private static AutomaticSequenceBreakpoints AutomaticBreakpoints { get { return CoRoutine.Diagnostic.AutomaticBreakpoints; } }
        public CommissioningNodeTaggingContainer NodeTagging; // -NodeTaggingDeclaration-

        /// <summary>
        /// The attribute sizes the container array to 32 node containers.
        /// </summary>
        [DataObjectContainerArray(32)]
        public CommissioningNodeContainer[] Node; // -NodeDeclaration-

        /// <summary>
        /// Only declared here. No method in this class reads or writes it.
        /// </summary>
        [NoConstraints]
        public ByteArrayDataObject ConfiguredNodesIndexList; // -ConfiguredNodesIndexListDeclaration-

        [NoConstraints]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Commissioning.SegmentTag.Label", "f133b04c-21a5-4cf2-bdf7-0b56914362fa", "Tag", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "Commissioning.SegmentTag.Help", "85edd6f7-4393-4a4d-bef1-7de035a99d9b", "Segment Tag", "Device Model Parameter")]
        public StringDataObject TAG; // -TAGDeclaration-

        [NoConstraints]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Commissioning.NodeTagSelection.Label", "bf8359ac-1905-4508-8bc3-bb18545e6428", "Shown Node Tag", "Device Model Parameter")]
        [DAWritable(FreezeSessionBeforeWrite = false)]
        [Dependency(typeof(ApplicableIfFieldbusTypeIsFFRule), "$.Management.C_FIELDBUS_TYPE")]
        public GenericNonExtendableEnumerationDataObject<NodeTagSelectionEnumList.NodeTagSelectionEnum> NodeTagSelection; // -NodeTagSelectionDeclaration-

        [NoConstraints]
        [ConstantStringValidationRegex("(.|\\n)*")]
        [DAWritable]
        public StringDataObject SnapshotReportDescription; // -SnapshotReportDescriptionDeclaration-

        [NoConstraints]
        [FireEventOnEveryWriteAccess]
        public StringDataObject SnapshotReport; // -SnapshotReportDeclaration-

        [NoConstraints]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Commissioning.IgnoreAllReportWarnings.Label", "35a735cc-b2a9-4be8-88e3-4278f863ade0", "Ignore all report warnings", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "Commissioning.IgnoreAllReportWarnings.Help", "d31d4b67-2c74-428f-af15-25eae730e036", "Ignore all report warnings.", "Device Model Parameter")]
        [DAWritable]
        [IsNotApplicable]
        public BooleanDataObject IgnoreAllReportWarnings; // -IgnoreAllReportWarningsDeclaration-

        [NoConstraints]
        public DiagnosisAnalysisResultArrayDataObject ReportMessages; // -ReportMessagesDeclaration-

        [NoConstraints]
        [ConstantEnumerationDefault(0)]
        public GenericNonExtendableEnumerationDataObject<CommissioningResultEnumList.CommissioningResultEnum> CommissioningResult; // -CommissioningResultDeclaration-

        [NoConstraints]
        public BooleanDataObject DoOsciRecords; // -DoOsciRecordsDeclaration-

        [NoConstraints]
        public BooleanDataObject IsConnected; // -IsConnectedDeclaration-

        /// <summary>
        /// Writability depends on IsConnected through DAWritableIfTrueRule. The same dependency is
        /// on every command except CancelCommissioning, so a cancel can still be issued without a
        /// connection, and the cancel sequence then reports NoDevice.
        /// </summary>
        [NoConstraints]
        [DAWritable]
        [Dependency(typeof(DAWritableIfTrueRule), "IsConnected")]
        public CommandDataObject StartCommissioning; // -StartCommissioningDeclaration-

        [NoConstraints]
        [DAWritable]
        [Dependency(typeof(DAWritableIfTrueRule), "IsConnected")]
        public CommandDataObject SelectSegment; // -SelectSegmentDeclaration-

        [NoConstraints]
        [DAWritable]
        public CommandDataObject CancelCommissioning; // -CancelCommissioningDeclaration-

        [NoConstraints]
        [DAWritable]
        [Dependency(typeof(DAWritableIfTrueRule), "IsConnected")]
        public CommandDataObject SetTopology; // -SetTopologyDeclaration-

        [NoConstraints]
        [DAWritable]
        [Dependency(typeof(DAWritableIfTrueRule), "IsConnected")]
        public CommandDataObject StartMonitoring; // -StartMonitoringDeclaration-

        [NoConstraints]
        [DAWritable]
        [Dependency(typeof(DAWritableIfTrueRule), "IsConnected")]
        public CommandDataObject StartSnapshot; // -StartSnapshotDeclaration-

        [NoConstraints]
        [DAWritable]
        [Dependency(typeof(DAWritableIfTrueRule), "IsConnected")]
        public CommandDataObject GenerateSnapshotReport; // -GenerateSnapshotReportDeclaration-

        [NoConstraints]
        [DAWritable]
        [Dependency(typeof(DAWritableIfTrueRule), "IsConnected")]
        public CommandDataObject RestartCommissioning; // -RestartCommissioningDeclaration-

        /// <summary>
        /// Holds the request identifier of a cancel sequence that is waiting for a running snapshot
        /// sequence to finish; -1 means none is waiting. The cancel sequence sets it, and the
        /// snapshot sequence resumes that request and puts the value back to -1.
        /// </summary>
        private int _requestIdentifierCanceled = -1;
        private string _sequenceDomain;
        private IModuleTimerServer _moduleTimerServer;
        private IResourceManager _resourceManager;
        /// <summary>
        /// Default snapshot description. It is resolved through the resource manager each time a
        /// snapshot succeeds.
        /// </summary>
        private readonly LocalizedStringValue _snapshotReportDescription = // -SnapshotReportDescriptionDefault-
            new LocalizedStringValue("Briririx.Adm.DeviceModel", "Commissioning.SnapshotReportDescription", "c4decd39-9370-4188-a267-21a56e9ae0af", "Automatically recorded Snapshot from Commissioning Wizard.", "Default description of the automatically recorded Snapshot from FDH-1 Commissioning Wizard."); // -SnapshotReportDescriptionDefaultEnd-

        private StaticMainPort _staticMainPort;
        private CommissioningSession _session;

        /// <summary>
        /// Baseline deserialized from the command argument when a segment is selected. It is
        /// written back on restart, on cancel and when a report fails or the segment is not a user
        /// segment. ResetMembers sets it to null.
        /// </summary>
        private SnapshotDataStore _originalBaseSnapshot;
        /// <summary>
        /// Empty baseline built by SetTopology for the monitoring phase. For user segments it also
        /// carries the session topology.
        /// </summary>
        private SnapshotDataStore _monitoringBaseSnapshot;

        /// <summary>
        /// Set only by a successful, uncancelled snapshot sequence. GenerateSnapshotReport requires
        /// it to be non-null.
        /// </summary>
        private Fdh1LoggingReport _loggingReport;

        /// <summary>
        /// Guards against starting twice. Cleared at the end of report generation or of a cancel.
        /// </summary>
        private bool _commissioningRunning;
        /// <summary>
        /// Communication master state captured at start. Both the snapshot and cancel sequences
        /// switch communication back to this value.
        /// </summary>
        private bool _initialMasterEnabled;
        /// <summary>
        /// True only while the snapshot sequence is between its start and its result handling. The
        /// cancel sequence reads it to decide whether snapshot creation must be cancelled and
        /// waited for.
        /// </summary>
        private bool _activeStartSnapshot;
        /// <summary>
        /// Set by the cancel sequence before it cancels the running work, so a snapshot that
        /// finishes later is treated as interrupted instead of as a success or an error.
        /// </summary>
        private bool _canceled;

        // -CommissioningContainerDecorateMethod-

        // -DependencyRulesMembersEnd-
        // -CommissioningContainerAfterDecorate-
        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            // The base call must come first: the command data objects are subscribed to right
            // after it, and they are expected to exist by then.
            base.Decorate(name, forceInternal, initializationFinished, isSession);

            // -ActionsDefinitionBegin-
            StartCommissioning.ExecuteCommandEvent += (object sender, CommandExecutionEventArgs e) => StartCommissioningExecuteCommandEvent(sender, e);

            SelectSegment.ExecuteCommandEvent += (object sender, CommandExecutionEventArgs e) => SelectSegmentExecuteCommandEvent(sender, e);

            CancelCommissioning.ExecuteCommandEvent += (object sender, CommandExecutionEventArgs e) => CancelCommissioningExecuteCommandEvent(sender, e);

            SetTopology.ExecuteCommandEvent += (object sender, CommandExecutionEventArgs e) => SetTopologyExecuteCommandEvent(sender, e);

            StartMonitoring.ExecuteCommandEvent += (object sender, CommandExecutionEventArgs e) => StartMonitoringExecuteCommandEvent(sender, e);

            StartSnapshot.ExecuteCommandEvent += (object sender, CommandExecutionEventArgs e) => StartSnapshotExecuteCommandEvent(sender, e);

            GenerateSnapshotReport.ExecuteCommandEvent += (object sender, CommandExecutionEventArgs e) => GenerateSnapshotReportExecuteCommandEvent(sender, e);

            RestartCommissioning.ExecuteCommandEvent += (object sender, CommandExecutionEventArgs e) => RestartCommissioningExecuteCommandEvent(sender, e);
            // -ActionsDefinitionEnd-

            DoOsciRecords.IsNotApplicable = true;

            // -CommissioningContainerAfterDecorateImplementation-
            ResetProgressBar(true);
        }
        // -CommissioningContainerDecorateMethodEnd-

        // -CommissioningContainerInitializeMethod-
        public override void Initialize(IDictionary initData)
        {
            // Reads the three entries a caller must provide. Because of the "as" casts, an entry
            // of the wrong type becomes null and then fails the non-null contract check just like
            // a missing entry would.
            base.Initialize(initData);

            // -CommissioningContainerBeforeInitialize-

            _sequenceDomain = initData["SequenceDomain"] as string;
            _moduleTimerServer = initData["ModuleTimerServer"] as IModuleTimerServer;
            _resourceManager = initData["ResourceManager"] as IResourceManager;
            DbC.RequireMemberNotNull(this, _sequenceDomain, _moduleTimerServer, _resourceManager);
            // -CommissioningContainerAfterInitialize-
        }
        // -CommissioningContainerInitializeMethodEnd-

        // -ChangedIndicationMethod-
        public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
        {
            // -ChangedIndicationImplementation-
            if (reason.ValueChanged && sender is ProgressDataObject)
            {
                // Copies value, maximum, marquee mode and label from whichever ProgressDataObject
                // raised the change into this container's own Progress and Status. Changes from
                // other senders, or changes that are not value changes, are ignored.
                Progress.Value = (sender as ProgressDataObject).Value;
                Progress.Max = (sender as ProgressDataObject).Max;
                Progress.IsMarquee = (sender as ProgressDataObject).IsMarquee;
                Status.Value = (sender as ProgressDataObject).Label;
            }
        }

        /// <summary>
        /// Stores the main port and session that every command handler uses. It must be called
        /// before any command executes, and both arguments must be non-null.
        /// </summary>
        public void Activate(StaticMainPort mainPort, CommissioningSession session)
        {
            DbC.RequireParameterNotNull(this, mainPort, session);

            _staticMainPort = mainPort;
            _session = session;
        }
        // -CommissioningContainerIndividualMethod-
        // -StartCommissioningExecuteCommandEventMethod-
        private void StartCommissioningExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // The argument carries the serialized snapshot that SelectSegmentExecuteCommandEvent
            // deserializes. Only one commissioning may run at a time.
            DbC.RequireMemberNotNull(this, e.Argument);
            DbC.Require(this, !_commissioningRunning, "Commissioning already started");

            _commissioningRunning = true;

            // Clears the results of the previous run. This also nulls the original baseline, which
            // the following select step sets again.
            ResetMembers();

            // Captured before anything else changes communication, so that later sequences can
            // restore this exact master state.
            _initialMasterEnabled = _session.Information.InternalMasterEnabled.Value;

            // Reuses the select handler with the same arguments, so the command is finished by
            // that handler's ExecutionFinishedWithSuccess call.
            SelectSegmentExecuteCommandEvent(sender, e);
        }
        // -StartCommissioningExecuteCommandEventMethodEnd-

        // -SelectSegmentExecuteCommandEventMethod-
        private void SelectSegmentExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // The deserialized store becomes the reference baseline that restart, cancel and
            // failed reports return to. It is also the source of the fieldbus type, tag and
            // segment id that SetTopology uses.
            _originalBaseSnapshot = Fdh1SnapshotHelper.DeserializeSnapshotStore(e.Argument);

            TAG.SetVariantValueAndFlags(new StringValue(_originalBaseSnapshot.Segment.TAG));
            SetBaseSnapshot(_originalBaseSnapshot);

            // Copies the stored topology into the session's topology tree. It then clears the
            // session-modified flags on that tree, so the loaded values are not marked as changed
            // within the session.
            Briririx.Adm.DeviceModel.Snapshot.SnapshotSystemHelper.SetTopologyData(_session.SnapshotTopology, _originalBaseSnapshot.TopologyInfo);
            ResetSessionModified(_session.SnapshotTopology.Treenode);

            e.Command.ExecutionFinishedWithSuccess();
        }
        // -SelectSegmentExecuteCommandEventMethodEnd-

        // -CancelCommissioningExecuteCommandEventMethod-
        private void CancelCommissioningExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // Each execution gets a new context in the configured sequence domain, so a new cancel
            // never resumes an earlier context.
            var context = new SequenceContext(_sequenceDomain); // -Sequence_CancelCommissioningSequenceContextCreation-
            Sequence_CancelCommissioning(context, e.Command);
        }
        // -CancelCommissioningExecuteCommandEventMethodEnd-

        // -SetTopologyExecuteCommandEventMethod-
        private void SetTopologyExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // Needs a selected segment: it reads the fieldbus type, tag and id from
            // _originalBaseSnapshot and throws if that is null. The new store starts empty apart
            // from those values.
            _monitoringBaseSnapshot = Fdh1SnapshotHelper.CreateEmptyDatastore(_originalBaseSnapshot.System.C_FIELDBUS_TYPE, _originalBaseSnapshot.Segment.TAG, _originalBaseSnapshot.Segment.Id);
            // Only user segments take the topology currently edited in the session. Other segments
            // keep the empty topology of the new store.
            if (Fdh1Const.IsUserSegment(_originalBaseSnapshot.Segment.Id))
                _monitoringBaseSnapshot.TopologyInfo = Briririx.Adm.DeviceModel.Snapshot.SnapshotSystemHelper.GetTopologyData(_session.SnapshotTopology);

            // From here on the online device model compares against the monitoring baseline until
            // report generation, restart or cancel puts the original back.
            SetBaseSnapshot(_monitoringBaseSnapshot);
            e.Command.ExecutionFinishedWithSuccess();
        }
        // -SetTopologyExecuteCommandEventMethodEnd-

        // -StartMonitoringExecuteCommandEventMethod-
        private void StartMonitoringExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            var context = new SequenceContext(_sequenceDomain); // -Sequence_StartMonitoringSequenceContextCreation-
            Sequence_StartMonitoring(context, e.Command);
        }
        // -StartMonitoringExecuteCommandEventMethodEnd-

        // -StartSnapshotExecuteCommandEventMethod-
        private void StartSnapshotExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            var context = new SequenceContext(_sequenceDomain); // -Sequence_StartSnapshotSequenceContextCreation-
            Sequence_StartSnapshot(context, e.Command);
        }
        // -StartSnapshotExecuteCommandEventMethodEnd-

        // -GenerateSnapshotReportExecuteCommandEventMethod-
        private void GenerateSnapshotReportExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // A report exists only after a successful, uncancelled snapshot sequence.
            DbC.RequireMemberNotNull(this, _loggingReport);

            // Analysis depends on the user's IgnoreAllReportWarnings choice and uses the resource
            // manager. The description is set afterwards and is written into the serialized
            // report.
            _loggingReport.Analyse(IgnoreAllReportWarnings.Value, _resourceManager);

            _loggingReport.Snapshot.Description = SnapshotReportDescription.Value;

            SnapshotReport.Value = SnapshotReader.Serialize(_loggingReport.Snapshot.SerializableReport);
            // The result is chosen like this. If the report is baseline-capable and the segment is
            // a user segment, the result is Success and the monitoring baseline stays. If it is
            // baseline-capable on any other segment, the original baseline is restored and the
            // result is CommunicationNIdle; the command still succeeds. If it is not
            // baseline-capable, the original is restored, the result is CriticalError and the
            // command is cancelled.
            if (_loggingReport.Snapshot.IsBaselineCapable)
            {
                if (Fdh1Const.IsUserSegment(_loggingReport.Snapshot.Segment.Id))
                    CommissioningResult.Value = CommissioningResultEnumList.CommissioningResultEnum.Success;
                else
                {
                    SetBaseSnapshot(_originalBaseSnapshot);
                    CommissioningResult.Value = CommissioningResultEnumList.CommissioningResultEnum.CommunicationNIdle;
                }
                e.Command.ExecutionFinishedWithSuccess();
            }
            else
            {
                SetBaseSnapshot(_originalBaseSnapshot);
                CommissioningResult.Value = CommissioningResultEnumList.CommissioningResultEnum.CriticalError;
                e.Command.ExecutionCanceled();
            }

            // The commissioning ends here in every branch: the progress bar is reset and a new
            // start becomes possible.
            ResetProgressBar(true);

            _commissioningRunning = false;
        }
        // -GenerateSnapshotReportExecuteCommandEventMethodEnd-

        // -RestartCommissioningExecuteCommandEventMethod-
        private void RestartCommissioningExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // Writes the original baseline back before ResetMembers nulls it. With the calls in
            // the other order, SetBaseSnapshot would dereference null. The running flag is left
            // set, so the workflow continues without a new start.
            SetBaseSnapshot(_originalBaseSnapshot);
            ResetMembers();

            e.Command.ExecutionFinishedWithSuccess();
        }
        // -RestartCommissioningExecuteCommandEventMethodEnd-
        // -Sequence_CancelCommissioningSequenceMethod-
        private void Sequence_CancelCommissioning_Impl_81192770(SequenceContext context, CommandDataObject sender)
        {
            // A sequence is entered both at its start and at each resume. The context's position
            // chooses the marker to jump to, and a position past the last marker means the
            // sequence has already finished.
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();

            // Marks the sequence as active. Only the ends of the sequence set the state back to
            // NoSequence.
            context.ExecutionState = SequenceContext.SequenceExecutionState.Active;

            // Sequence markers can be as follows

            switch (context.ExecutionPosition)
            {
                case 0: // C81192770W0 -- 
                    goto SequenceMarker0;

                case 1: // C81192770W0
                    goto SequenceMarker1;

                case 2: // C81192770W1
                    goto SequenceMarker2;

                case 3: // C81192770W2
                    goto SequenceMarker3;

                case 4: // C81192770W3
                    goto SequenceMarker4;

                case 5: // C81192770W3E0
                    goto SequenceMarker5;

            }

            if (context.ExecutionPosition > 5)
            {
                throw new ExecutionFinishedException();
            }

            // Sequence statements

            SequenceMarker0: // C81192770W0 -- 
            if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

            // Nothing to cancel when no commissioning is running. The sequence ends without
            // touching the result and only finishes the sender.
            if (!_commissioningRunning)
            {
                // The sender is null when another sequence calls this cancel, so it is finished
                // only when present.
                if (sender != null)
                    sender.ExecutionFinishedWithSuccess();
                goto SequenceEnd;
            }

            ResetProgressBar(true);

            // Each pause follows the same pattern. After starting a request or a child sequence,
            // the code yields. If WaitForResponse reports a wait, it saves the sender into the
            // sequence parameters and returns, and a later resume with position 1 jumps to
            // SequenceMarker1. Otherwise execution falls through to the next marker in the same
            // call.
            _moduleTimerServer.SynchronizeRequest(context.RequestIdentifier);

            context.Yield();
            if (context.WaitForResponse(1))
            {
                // The proxy reads the sender back from slot 0 when the sequence resumes, which is
                // why the sender is saved here before returning.
                context.SequenceParameters[0] = sender;

                return;
            }

            context.BreakAfterYield = true;

            SequenceMarker1: // C81192770W0
            if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

            // Set before any cancellation is requested, so that a snapshot sequence reaching its
            // result after this point reports Interrupted instead of Success or Error.
            _canceled = true;

            // Node-tag monitoring is cancelled as a child sequence with no command of its own, and
            // this sequence waits for it at position 2.
            _session.Commissioning.NodeTagging.Sequence_CancelNodeTagMonitoring(context.NewChild(), null);

            context.Yield();
            if (context.WaitForResponse(2))
            {
                context.SequenceParameters[0] = sender;

                return;
            }

            context.BreakAfterYield = true;

            SequenceMarker2: // C81192770W1
            if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

            // When no snapshot is running, there is nothing to cancel or wait for, so the code
            // goes straight to restoring the baseline.
            if (!_activeStartSnapshot)
            {
                goto RestoreBaseSnapshot;
            }

            // Asks the running snapshot creation to cancel, then waits at position 3 for that
            // child to finish.
            _session.Segment.SnapshotCreation.Sequence_Cancel(context.NewChild(), null);

            context.Yield();
            if (context.WaitForResponse(3))
            {
                context.SequenceParameters[0] = sender;

                return;
            }

            context.BreakAfterYield = true;

            SequenceMarker3: // C81192770W2
            if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

            // Publishes this sequence's request identifier and then waits at position 4. The
            // snapshot sequence ends by calling CoRoutine.ContinueSequence with this identifier,
            // so the cancel resumes only after the snapshot sequence has switched communication
            // back.
            _requestIdentifierCanceled = context.RequestIdentifier;

            context.Yield();
            if (context.WaitForResponse(4))
            {
                context.SequenceParameters[0] = sender;

                return;
            }

            context.BreakAfterYield = true;

            SequenceMarker4: // C81192770W3
            if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

            // Jump target for both paths, whether or not a snapshot was running.
            RestoreBaseSnapshot:
            // -Sequence_CancelCommissioningImplementationPart2-

            // After a restart the original baseline has already been written back and cleared.
            if (_originalBaseSnapshot != null)
                SetBaseSnapshot(_originalBaseSnapshot);

            // Restores the master state captured at start, then waits at position 5.
            _session.Segment.SnapshotCreation.Sequence_SwitchCommunication(context.NewChild(), _initialMasterEnabled);

            context.Yield();
            if (context.WaitForResponse(5))
            {
                context.SequenceParameters[0] = sender;

                return;
            }

            context.BreakAfterYield = true;

            SequenceMarker5: // C81192770W3E0
            if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

            // -Sequence_CancelCommissioningImplementationPart3-

            _commissioningRunning = false;

            // The flag is cleared only now, after every child has stopped, so no snapshot result
            // in between is taken as a success.
            _canceled = false;

            // A missing connection always sets NoDevice. With a connection, Interrupted is set
            // only if no result exists yet, so a result such as Error or Interrupted set by the
            // snapshot sequence is kept.
            if (!IsConnected.Value)
                CommissioningResult.Value = CommissioningResultEnumList.CommissioningResultEnum.NoDevice;
            else
            if (CommissioningResult.Value == CommissioningResultEnumList.CommissioningResultEnum.None)
                CommissioningResult.Value = CommissioningResultEnumList.CommissioningResultEnum.Interrupted;
            
            if (sender != null)
                sender.ExecutionFinishedWithSuccess();

            ResetProgressBar(true);

            SequenceEnd:
            context.ExecutionState = SequenceContext.SequenceExecutionState.NoSequence;
        }

        [SequenceImplementationFound]
        private void Sequence_CancelCommissioning_Proxy_81192770(SequenceContext context)
        {
            // The coroutine runtime calls this with only the context. The sender comes from
            // parameter slot 0, filled when the sequence starts or saved before each pause.
            object[] args = context.SequenceParameters;
            Sequence_CancelCommissioning_Impl_81192770(context, (CommandDataObject)args[0]);
        }

        /// <summary>
        /// Public, so other code can cancel with a null sender. A null context is replaced by a new
        /// one. A disposed context throws, because a finished sequence cannot be restarted on it.
        /// </summary>
        public void Sequence_CancelCommissioning(SequenceContext context, CommandDataObject sender)
        {
            SequenceFunction sequenceFunction = Sequence_CancelCommissioning_Proxy_81192770;

            if (context == null)
                context = new SequenceContext();

            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            context.ContextInformation.SequenceFunction = sequenceFunction;
            // Registers the implementation through the proxy and hands the sender to
            // CoRoutine.ExecuteSequence.
            CoRoutine.ExecuteSequence(context, sender);
        }
        // -Sequence_CancelCommissioningSequenceMethodEnd-

        // -Sequence_StartMonitoringSequenceMethod-
        private void Sequence_StartMonitoring_Impl_33DFF123(SequenceContext context, CommandDataObject sender)
        {
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Active;

            // Sequence markers can be as follows

            switch (context.ExecutionPosition)
            {
                case 0: // C33DFF123W0 -- 
                    goto SequenceMarker0;

                case 1: // C33DFF123W0
                    goto SequenceMarker1;

                case 2: // C33DFF123W1
                    goto SequenceMarker2;
            }

            if (context.ExecutionPosition > 2)
            {
                throw new ExecutionFinishedException();
            }

            // Sequence statements

            SequenceMarker0: // C33DFF123W0 -- 
            if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

            ResetProgressBar(true);

            // Same synchronize-then-wait step as in the cancel sequence, at position 1, before
            // node-tag monitoring is cancelled at position 2.
            _moduleTimerServer.SynchronizeRequest(context.RequestIdentifier);

            context.Yield();
            if (context.WaitForResponse(1))
            {
                context.SequenceParameters[0] = sender;

                return;
            }

            context.BreakAfterYield = true;

            SequenceMarker1: // C33DFF123W0
            if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

            _session.Commissioning.NodeTagging.Sequence_CancelNodeTagMonitoring(context.NewChild(), null);

            context.Yield();
            if (context.WaitForResponse(2))
            {
                context.SequenceParameters[0] = sender;

                return;
            }

            context.BreakAfterYield = true;

            SequenceMarker2: // C33DFF123W1
            if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

            // -Sequence_StartMonitoringImplementationPart2-

            _session.Snapshot.NodesTagList = _session.Commissioning.NodeTagging.FieldDeviceTagInfoList;

            // Publishes the collected field device tags to the session snapshot only after
            // monitoring has stopped, so the list is final when it is passed on. The sender is
            // finished without a null check, so this sequence needs a command.
            sender.ExecutionFinishedWithSuccess();

            context.ExecutionState = SequenceContext.SequenceExecutionState.NoSequence;
        }

        [SequenceImplementationFound]
        private void Sequence_StartMonitoring_Proxy_33DFF123(SequenceContext context)
        {
            object[] args = context.SequenceParameters;
            Sequence_StartMonitoring_Impl_33DFF123(context, (CommandDataObject)args[0]);
        }

        /// <summary>
        /// Private wrapper with the same null-context and disposed-context handling as
        /// Sequence_CancelCommissioning.
        /// </summary>
        private void Sequence_StartMonitoring(SequenceContext context, CommandDataObject sender)
        {
            SequenceFunction sequenceFunction = Sequence_StartMonitoring_Proxy_33DFF123;

            if (context == null)
                context = new SequenceContext();

            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            context.ContextInformation.SequenceFunction = sequenceFunction;
            CoRoutine.ExecuteSequence(context, sender);
        }
        // -Sequence_StartMonitoringSequenceMethodEnd-

        // -Sequence_StartSnapshotSequenceMethod-
        private void Sequence_StartSnapshot_Impl_6CAF561C(SequenceContext context, CommandDataObject sender)
        {
            // These locals must survive pauses. They are pushed before each return and popped on
            // every resume, in reverse order because the context works as a stack:
            // dataObjectReference is pushed first and requestIdentifierSender second, so
            // requestIdentifierSender is popped first.
            string dataObjectReference = null;
            int requestIdentifierSender = 0;

            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Active;

            // Position 0 is a fresh start with nothing pushed yet, so popping happens only on
            // resumes.
            if (context.ExecutionPosition != 0)
            {
                requestIdentifierSender = (int)context.PopObject();
                dataObjectReference = (string)context.PopObject();
            }

            // Sequence markers can be as follows

            switch (context.ExecutionPosition)
            {
                case 0: // C6CAF561CW0 -- 
                    goto SequenceMarker0;

                case 1: // C6CAF561CW0
                    goto SequenceMarker1;

                case 2: // C6CAF561CW1
                    goto SequenceMarker2;
            }

            if (context.ExecutionPosition > 2)
            {
                throw new ExecutionFinishedException();
            }

            // Sequence statements

            SequenceMarker0: // C6CAF561CW0 -- 
            if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

            // -Sequence_StartSnapshotImplementationPart1-

            _activeStartSnapshot = true;

            ResetProgressBar(true);

            // The snapshot creation runs as a child sequence. Its outcome is read from
            // context.ExecutionResult at SequenceMarker1.
            _session.Segment.SnapshotCreation.Sequence_CreateSnapshot(context.NewChild(), true);

            // -Sequence_StartSnapshotImplementationPart2-

            context.Yield();
            if (context.WaitForResponse(1))
            {
                context.PushObject(dataObjectReference);
                context.PushObject(requestIdentifierSender);
                context.SequenceParameters[0] = sender;

                return;
            }

            context.BreakAfterYield = true;

            SequenceMarker1: // C6CAF561CW0
            if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

            // A successful child result is still discarded if a cancel has set _canceled in the
            // meantime.
            if (context.ExecutionResult.IsSuccessful() && !_canceled)
            {
                // -Sequence_StartSnapshotImplementationPart3-

                _loggingReport = context.ExecutionResult.Result.ToObject() as Fdh1LoggingReport;
                DbC.RequireMemberNotNull(this, _loggingReport);

                // Overwrites the field device data in the snapshot with the tags collected by node
                // tagging.
                DataStoreHelper.ReplaceFieldDeviceInfo(_loggingReport.Snapshot, NodeTagging.FieldDeviceTagInfoList);

                // The local is reused to hold the localized default description, which then
                // becomes the editable description shown for the report.
                dataObjectReference = _resourceManager.GetString(_snapshotReportDescription.Value);
                SnapshotReportDescription.SetVariantValueAndFlags(new StringValue(dataObjectReference));

                // Clears the previous report state before the new expert-system messages are
                // loaded. A later GenerateSnapshotReport serializes the report again.
                IgnoreAllReportWarnings.ResetToDefault();

                ReportMessages.ResetToDefault();
                SnapshotReport.ResetToDefault();

                ReportMessages.SetExpertSystemMessages(_loggingReport.ExpertSystemResult);

                // The warning override is offered only when the snapshot is not baseline-capable.
                // For a capable snapshot it is hidden.
                IgnoreAllReportWarnings.IsNotApplicable = _loggingReport.Snapshot.IsBaselineCapable;

                sender.ExecutionFinishedWithSuccess();
            }
            else
            {
                // A cancel takes priority over an error: the result is Interrupted and the command
                // is cancelled. Otherwise the result is Error and the command finishes with an
                // error.
                if (_canceled)
                {
                    CommissioningResult.Value = CommissioningResultEnumList.CommissioningResultEnum.Interrupted;
                    sender.ExecutionCanceled();
                }
                else
                {
                    CommissioningResult.Value = CommissioningResultEnumList.CommissioningResultEnum.Error;
                    sender.ExecutionFinishedWithError();
                }
            }

            // Cleared before switching communication, so a cancel arriving after this point goes
            // straight to restoring the baseline and does not try to cancel a snapshot that has
            // already finished.
            _activeStartSnapshot = false;

            _session.Segment.SnapshotCreation.Sequence_SwitchCommunication(context.NewChild(), _initialMasterEnabled);

            context.Yield();
            if (context.WaitForResponse(2))
            {
                context.PushObject(dataObjectReference);
                context.PushObject(requestIdentifierSender);
                context.SequenceParameters[0] = sender;

                return;
            }

            context.BreakAfterYield = true;

            SequenceMarker2: // C6CAF561CW1
            if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

            // -Sequence_StartSnapshotImplementationPart4-
            ResetProgressBar(false);

            // Resumes a cancel sequence that stopped at position 4 to wait for this snapshot. The
            // field is set back to -1 first, so the same request is never resumed twice.
            if (_requestIdentifierCanceled != -1)
            {
                requestIdentifierSender = _requestIdentifierCanceled;
                _requestIdentifierCanceled = -1;

                CoRoutine.ContinueSequence(requestIdentifierSender);
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.NoSequence;
        }

        [SequenceImplementationFound]
        private void Sequence_StartSnapshot_Proxy_6CAF561C(SequenceContext context)
        {
            object[] args = context.SequenceParameters;
            Sequence_StartSnapshot_Impl_6CAF561C(context, (CommandDataObject)args[0]);
        }

        private void Sequence_StartSnapshot(SequenceContext context, CommandDataObject sender)
        {
            SequenceFunction sequenceFunction = Sequence_StartSnapshot_Proxy_6CAF561C;

            if (context == null)
                context = new SequenceContext();

            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            context.ContextInformation.SequenceFunction = sequenceFunction;
            CoRoutine.ExecuteSequence(context, sender);
        }
        // -Sequence_StartSnapshotSequenceMethodEnd-
        // -CommissioningContainerIndividualMethodsEnd-

        // -AddImplementationRegion-
        private void ResetProgressBar(bool isMarquee)
        {
            Progress.IsMarquee = isMarquee;

            if (isMarquee)
                Progress.Value = 50;
            else
                Progress.Value = 0;

            Progress.Max = 100;
            Progress.Label = LocalizedStringValue.Empty;
            Status.Value = LocalizedStringValue.Empty;
        }

        /// <summary>
        /// Clears node tagging, report text, report messages, result and the session's node tag
        /// list. Because this also nulls the original baseline, callers that need it must use it
        /// before calling this.
        /// </summary>
        private void ResetMembers()
        {
            NodeTagging.ResetSegmentNodeTaggingValues();

            SnapshotReport.Value = string.Empty;

            ReportMessages.ResetToDefault();

            CommissioningResult.Value = CommissioningResultEnumList.CommissioningResultEnum.None;

            _session.Snapshot.NodesTagList = null;
            _originalBaseSnapshot = null;
        }

        /// <summary>
        /// Keeps the current revision of the online BaseSnapshot and replaces only the serialized
        /// content. The snapshot passed in must not be null, because its SerializableReport is read
        /// directly.
        /// </summary>
        private void SetBaseSnapshot(SnapshotDataStore snapshot)
        {
            _staticMainPort.OnlineDeviceModel.BaseSnapshot.Value = new Fdh1BaseSnapshotValue(SnapshotReader.Serialize(snapshot.SerializableReport), _staticMainPort.OnlineDeviceModel.BaseSnapshot.Value.Revision);
        }

        public static void ResetSessionModified(IDataObjectTreeNode treeNode)
        {
            // Collects every data object under the given node across all dimensions and clears
            // each one's session-modified flag. Records are skipped.
            DbC.RequireParameterNotNull(typeof(CommissioningContainer), treeNode);

            DataObjectCollectorVisitor treeCollector = new DataObjectCollectorVisitor(EDataObjectFlags.AccessAllDimensions, EDataObjectFlags.None);

            treeNode.VisitHierarchy(treeCollector);

            foreach (IDataObjectBase dobj in treeCollector.GetDataObjects())
            {
                if (dobj.IsRecord) continue;

                (dobj as IDataObjectStateWritable).IsSessionModified = false;
            }
        }
        // -AddImplementationRegionEnd-
    } // -CommissioningContainerEnd-
}
