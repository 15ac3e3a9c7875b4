/*
 * Runs a commissioning wizard for one segment of one ADM transducer block, as resumable sequences
 * that command data objects start and the coroutine runner advances. A run goes through
 * StartCommissioning, StartMonitoring, StartSnapshot, GenerateSnapshotReport and then
 * StartConfiguration or StopConfiguration. StartCommissioning puts the block out of service and
 * switches the ADM and segment to commissioning mode. StartSnapshot monitors, commissions, reads
 * and analyses the raw snapshot into _loggingReport. The configuration steps store the report and
 * set segment and block back to operation. The sequences share the selected ADM and segment, the
 * logging report and the _active flags. CancelCommissioning sets _canceled, which the others poll,
 * and parks under _requestIdentifierCanceled until the running sequence resumes it when it ends.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.DataAccessServiceProvider;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using PrireLin.Services.ProtocolSpecific.FF;
using Briririx.DataTypes;
using Briririx.DataTypes.ZenraFen;
using Briririx.DataTypes.Snapshot;
using Briririx.ZenraFen.DeviceModel.Structure;
using Briririx.ZenraFen.DeviceModel.Structure.Algorithm;
using Briririx.ZenraFen.DeviceModel.Structure.Container;
using Briririx.Adm.DeviceModel.Algorithms.Snapshot;
using Briririx.Adm.DeviceModel.Container.Commissioning;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.Snapshot;
using Briririx.Services.Snapshot.Converter;
namespace Briririx.ZenraFen.DeviceModel.Structure
{
    #region Class generation
    /// <summary>
    /// Command container with progress and status; while StartSnapshot runs the ADM commissioning
    /// it is subscribed to that child's progress, which arrives through ChangedIndication and is
    /// copied into this container's bar.
    /// </summary>
    public class CommissioningContainer : ProgessStatusCommandContainer, ISyncSubscriber
    {
        
        #region Instance Definitions
        
        /// <summary>
        /// Node tagging child; ResetMembers clears its per-segment node tagging values at the end
        /// of every run and on every reset.
        /// </summary>
        public CommissioningNodeTaggingContainer NodeTagging;
        
        public CommissioningFieldbusMonitorContainer FieldbusMonitor;
        
        /// <summary>
        /// Description written into the snapshot when the report is generated; StartSnapshot fills
        /// it with a localized default, and the pattern accepts any text, including line breaks.
        /// </summary>
        [DAWritableAttribute]
        [ConstantStringValidationRegexAttribute("(.|\\n)*")]
        [NoConstraintsAttribute]
        public StringDataObject SnapshotReportDescription;
        
        /// <summary>
        /// Serialized snapshot report text, written by GenerateSnapshotReport and StopConfiguration
        /// and read back by both configuration sequences to build store items; ResetMembers empties
        /// it.
        /// </summary>
        [FireEventOnEveryWriteAccessAttribute]
        [NoConstraintsAttribute]
        public StringDataObject SnapshotReport;
        
        /// <summary>
        /// Declared not applicable; after each analysed snapshot its IsNotApplicable is set to
        /// whether the snapshot is baseline capable, and GenerateSnapshotReport passes its value to
        /// Analyse.
        /// </summary>
        [IsNotApplicableAttribute]
        [DAWritableAttribute]
        [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "Commissioning.IgnoreAllReportWarnings.Label", "ec2eb8d7-7f94-450f-a449-2feed23d2b76", "Ignore all report warnings", "Device Model Parameter")]
        [ConstantHelpAttribute("Briririx.Adm.DeviceModel", "Commissioning.IgnoreAllReportWarnings.Help", "14cab8f7-d1e6-4885-ba72-674ecf61abca", "Ignore all report warnings.", "Device Model Parameter")]
        [NoConstraintsAttribute]
        public BooleanDataObject IgnoreAllReportWarnings;
        
        /// <summary>
        /// Expert system messages of the last analysed snapshot; reset before each ADM
        /// commissioning run and by ResetMembers.
        /// </summary>
        [NoConstraintsAttribute]
        public DiagnosisAnalysisResultArrayDataObject ReportMessages;
        
        /// <summary>
        /// Overall outcome: Idle at start, Unsuccessful on failed steps, Canceled only if still
        /// Idle when a cancel ends, CanceledWithWarnings from StartConfiguration and Successful
        /// from StopConfiguration.
        /// </summary>
        [ConstantEnumerationDefaultAttribute(0)]
        [NoConstraintsAttribute]
        public GenericNonExtendableEnumerationDataObject<CommissioningResultEnumList.CommissioningResultEnum> CommissioningResult;
        
        /// <summary>
        /// When true, GenerateSnapshotReport selects the oscilloscope on this ADM and records the
        /// nodes of the snapshot segment; its applicability is recomputed after each analysed
        /// snapshot.
        /// </summary>
        [DAWritableAttribute]
        [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "Commissioning.RecordOsciShots.Label", "e6bfeffa-c7a7-48d4-ab1d-4fc480cefa71", "Create oscilloscope recordings", "Device Model Parameter")]
        [ConstantHelpAttribute("Briririx.Adm.DeviceModel", "Commissioning.RecordOsciShots.Help", "b1e63f4c-0f4d-450e-851a-a44489ec7c7e", "Performs oscilloscope recordings for all detected field devices.", "Device Model Parameter")]
        [NoConstraintsAttribute]
        public BooleanDataObject DoOsciRecords;
        
        /// <summary>
        /// Decorate wires each command below to a handler that starts the matching sequence with a
        /// fresh context in _sequenceDomain.
        /// </summary>
        [DAWritableAttribute]
        [NoConstraintsAttribute]
        public CommandDataObject CancelCommissioning;
        
        [DAWritableAttribute]
        [NoConstraintsAttribute]
        public CommandDataObject StartMonitoring;
        
        [DAWritableAttribute]
        [NoConstraintsAttribute]
        public CommandDataObject StartSnapshot;

        /// <summary>
        /// Whether this command is writable depends on the rule fed by the oscilloscope recording
        /// lock and DoOsciRecords.
        /// </summary>
        [DAWritableAttribute]
        [Dependency(typeof(CommissioningSegmentContainer.GenerateSnapshotReportDAWritableRule), "$.Oscilloscope.Recording.RecordingLocked", "DoOsciRecords")]
        [NoConstraintsAttribute]
        public CommandDataObject GenerateSnapshotReport;

        [DAWritableAttribute]
        [NoConstraintsAttribute]
        public CommandDataObject StartConfiguration;
        
        [DAWritableAttribute]
        [NoConstraintsAttribute]
        public CommandDataObject StopConfiguration;

        /// <summary>
        /// Handled directly in its event handler rather than as a sequence.
        /// </summary>
        [DAWritableAttribute]
        [NoConstraintsAttribute]
        public CommandDataObject RestartCommissioning;

        #endregion

        #region Private Members

        /// <summary>
        /// Domain name given to every SequenceContext the command handlers create.
        /// </summary>
        private string _sequenceDomain;
        
        private IExplicitDataObjectCommunicationServer _explicitCommServer;

        private ExplicitDataObjectCommunicationClient _explicitCommClient;

        private IModuleTimerServer _moduleTimerServer;
        
        private IDatasetSessionManager _sessionManager;
        
        private IResourceManager _resourceManager;

        private IMessagingServer _messagingServer;

        /// <summary>
        /// Wizard session holding the ADM blocks, resource block, oscilloscope and monitoring;
        /// resolved once in Initialize and required to be non-null.
        /// </summary>
        private CommissioningWizardSession _session;
        
        private SnapshotStoreDeviceModel _snapshotStore;

        private TBAdmOnlineSessionContainer _selectedAdm;

        private TBAdmSegmentOnlineSessionContainer _selectedSegment;

        /// <summary>
        /// Parsed and analysed snapshot of the current run, built in StartSnapshot, used by report
        /// generation and configuration, and dropped by ResetMembers.
        /// </summary>
        private AdmRawLoggingReport _loggingReport;

        /// <summary>
        /// -1 means nothing selected; StartCommissioning sets 0 to 15 and ResetMembers restores -1.
        /// </summary>
        private int _selectedAdmIndex = -1;

        /// <summary>
        /// -1 when nothing is selected, otherwise 0 to 3.
        /// </summary>
        private int _selectedSegmentIndex = -1;
        
        /// <summary>
        /// Request identifier of the child context reading the raw snapshot; progress notifications
        /// from the shared client are shown only when their client reference matches it.
        /// </summary>
        private int _requestIdentifierReadSnapshot = -1;

        /// <summary>
        /// Request identifier of a cancel sequence parked while another sequence finishes; that
        /// sequence resets it to -1 and resumes the identifier as its last step. -1 means no cancel
        /// is waiting.
        /// </summary>
        private int _requestIdentifierCanceled = -1;

        /// <summary>
        /// Each _active flag is true while its sequence runs; CancelCommissioning reads them to
        /// decide which step to abort or wait for.
        /// </summary>
        private bool _activeStartCommissioning;
        
        private bool _activeStartMonitoring;

        private bool _activeStartSnapshot;

        private bool _activeSegmentGenerateSnapshotReport;

        /// <summary>
        /// True from StartCommissioning until Cancel, Stop or Restart clears it; StartCommissioning
        /// refuses to run while it is set, also after a failed start.
        /// </summary>
        private bool _commissioningRunning;

        /// <summary>
        /// Set by CancelCommissioning once a run is active and cleared at its last step; the other
        /// sequences test it after resuming and skip the remaining device work.
        /// </summary>
        private bool _canceled;

        /// <summary>
        /// Set once StartConfiguration has stored a report that is not baseline capable; a repeated
        /// StartConfiguration then skips storing, and StopConfiguration gives the snapshot a new id
        /// before storing again.
        /// </summary>
        private bool _reportWarningsNotIgnored;

        /// <summary>
        /// Localized default for SnapshotReportDescription, resolved through the resource manager
        /// in StartSnapshot.
        /// </summary>
        private readonly LocalizedStringValue _snapshotReportDescription =
                                                    new LocalizedStringValue("Briririx.Adm.DeviceModel",
                                                                             "Commissioning.SnapshotReportDescription",
                                                                             "853306f6-a105-4d6a-aa22-2fa460a3941c",
                                                                             "Automatically recorded Snapshot from Commissioning Wizard.",
                                                                             "Default description of the automatically recorded Snapshot from Commissioning Wizard.");

        /// <summary>
        /// Status text shown while the raw snapshot is read.
        /// </summary>
        private readonly LocalizedStringValue _msgReadingSnapshot =
                                                    new LocalizedStringValue("Briririx.ZenraFen.DeviceModel.Strings",
                                                                             "Monitoring.ReadingSnapshot",
                                                                             "6b55c2bc-eec6-4df5-9ff3-757dd917acfe", "Reading Snapshot",
                                                                             "Progress bar status message");


        /// <summary>
        /// Title of the error message shown when any snapshot step fails without a cancel.
        /// </summary>
        private readonly LocalizedStringValue _snapshotRecordingErrorDescription =
                                                    new LocalizedStringValue("Briririx.ZenraFen.DeviceModel.Strings",
                                                                             "Monitoring.SnapshotErrorDescription",
                                                                             "7690a373-308b-487a-9de5-9c4ffa4c4758", "Snapshot Recording Error",
                                                                             "An error occurred during snapshot recording.");
        #endregion
        
        #region Initialization

        /// <summary>
        /// Subscribes each command handler after base decoration and leaves the bar in its idle
        /// marquee state.
        /// </summary>
        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished,
                                      bool isSession)
        {
            base.Decorate(name, forceInternal, initializationFinished, isSession);

            // Add eventhandlers
            CancelCommissioning.ExecuteCommandEvent += CancelCommissioning_ExecuteCommandEvent;
            StartMonitoring.ExecuteCommandEvent += StartMonitoring_ExecuteCommandEvent;
            StartSnapshot.ExecuteCommandEvent += StartSnapshot_ExecuteCommandEvent;
            GenerateSnapshotReport.ExecuteCommandEvent += GenerateSnapshotReport_ExecuteCommandEvent;
            StartConfiguration.ExecuteCommandEvent += StartConfiguration_ExecuteCommandEvent;
            StopConfiguration.ExecuteCommandEvent += StopConfiguration_ExecuteCommandEvent;
            RestartCommissioning.ExecuteCommandEvent += RestartCommissioning_ExecuteCommandEvent;

            ResetProgressBar(true);
        }
        #endregion

        /// <summary>
        /// Initializes the container with the specified init data.
        /// </summary>
        /// <param name="initData">The initData.</param>
        public override void Initialize(IDictionary initData)
        {
            base.Initialize(initData);

            // Each service is looked up by key; an entry of the wrong type becomes null through as
            // and is rejected by the member checks below.
            _sequenceDomain = initData["SequenceDomain"] as string;
            _explicitCommServer = initData["ExplicitDataObjectCommunicationServer"] as IExplicitDataObjectCommunicationServer;
            _explicitCommClient = initData["ExplicitDataObjectCommunicationClient"] as ExplicitDataObjectCommunicationClient;
            _moduleTimerServer = initData["ModuleTimerServer"] as IModuleTimerServer;
            _sessionManager = initData["SessionManager"] as IDatasetSessionManager;
            _resourceManager = initData["ResourceManager"] as IResourceManager;
            _messagingServer = initData["MessagingService"] as IMessagingServer;

            DbC.RequireMemberNotNull(this, _sequenceDomain);
            DbC.RequireMemberNotNull(this, _explicitCommServer);
            DbC.RequireMemberNotNull(this, _explicitCommClient);
            DbC.RequireMemberNotNull(this, _moduleTimerServer);
            DbC.RequireMemberNotNull(this, _sessionManager);
            DbC.RequireMemberNotNull(this, _resourceManager);
            DbC.RequireMemberNotNull(this, _messagingServer);
            
            // The snapshot store receives the report items in both configuration sequences.
            _snapshotStore = initData["SnapshotDataStore"] as SnapshotStoreDeviceModel;
            DbC.RequireMemberNotNull(this, _snapshotStore);

            // The session is the container behind the session manager's current session tree node
            // and must be a CommissioningWizardSession.
            _session = ((IDataObjectTreeNode) _sessionManager.SessionManager.Session).Container as CommissioningWizardSession;
            DbC.RequireMemberNotNull(this, _session);
        }

        /// <summary>
        /// Copies value, maximum, marquee mode and label of a ProgressDataObject into this
        /// container's Progress and Status when its value changes; other senders and reasons are
        /// ignored.
        /// </summary>
        public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
        {
            if (reason.ValueChanged && sender is ProgressDataObject)
            {
                Progress.Value = (sender as ProgressDataObject).Value;
                Progress.Max = (sender as ProgressDataObject).Max;
                Progress.IsMarquee = (sender as ProgressDataObject).IsMarquee;
                Status.Value = (sender as ProgressDataObject).Label;
            }
        }
        
        void CancelCommissioning_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // Each command run gets its own new context, so a disposed context from an earlier run
            // is never passed in.
            SequenceContext context = new SequenceContext(_sequenceDomain);
            Sequence_CancelCommissioning(context, e.Command);
        }

        void StartMonitoring_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            SequenceContext context = new SequenceContext(_sequenceDomain);
            Sequence_StartMonitoring(context, e.Command);
        }

        void StartSnapshot_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            SequenceContext context = new SequenceContext(_sequenceDomain);
            Sequence_StartSnapshot(context, e.Command);
        }

        void GenerateSnapshotReport_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            SequenceContext context = new SequenceContext(_sequenceDomain);
            Sequence_SegmentGenerateSnapshotReport(context, e.Command);
        }

        void StartConfiguration_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            SequenceContext context = new SequenceContext(_sequenceDomain);
            Sequence_StartConfiguration(context, e.Command);
        }

        void StopConfiguration_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            SequenceContext context = new SequenceContext(_sequenceDomain);
            Sequence_StopConfiguration(context, e.Command);
        }

        /// <summary>
        /// Restart clears selection and report state only while a run is active, writes nothing to
        /// the device and always reports success, after which StartCommissioning may run again.
        /// </summary>
        void RestartCommissioning_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            if (_commissioningRunning)
            {
                ResetMembers();
                _commissioningRunning = false;
            }
            e.Command.ExecutionFinishedWithSuccess();
        }

        /// <summary>
        /// Public entry point; a null context is replaced, a disposed one is rejected, and the
        /// function registered here later receives sender as parameter 0.
        /// </summary>
        public void Sequence_StartCommissioning(SequenceContext context, CommandDataObject sender)
        {
            if (context == null)
                context = new SequenceContext();
            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = Sequence_StartCommissioning_Proxy_F46D0747;
            CoRoutine.ExecuteSequence(context, sender);
        }

        [SequenceImplementationFoundAttribute]
        private void Sequence_StartCommissioning_Proxy_F46D0747(SequenceContext context)
        {
            // The command comes back from the sequence parameters, which ExecuteSequence fills and
            // each suspension rewrites.
            object[] parameters = context.SequenceParameters;
            Sequence_StartCommissioning_Impl_F46D0747(context, (CommandDataObject) parameters[0]);
        }

        /// <summary>
        /// Resumable state machine: ExecutionPosition selects the case to continue from, and each
        /// case number equals the argument of the WaitForResponse call before it. Steps are module
        /// timer sync, ADM block out of service, then ADM and segment into commissioning mode.
        /// </summary>
        private void Sequence_StartCommissioning_Impl_F46D0747(SequenceContext context, CommandDataObject sender)
        {
            bool successful = default;
            int restoredRequestIdentifier = default;
            object[] restoredDbCParams = default;
            IDataObjectBase[] restoredWaitForDataObjects = default;
            bool suspended = false;
            // A negative position means the runner never started this context.
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionStarted;
            // On resume the saved locals come back in reverse order of the pushes at suspension;
            // both lists have to change together.
            if (context.ExecutionPosition != 0)
            {
                restoredWaitForDataObjects = (IDataObjectBase[])context.PopObject();
                restoredDbCParams = (object[])context.PopObject();
                restoredRequestIdentifier = (int)context.PopObject();
                successful = (bool)context.PopObject();
            }
            // A position above the last case, 3, means the sequence has already ended.
            if (context.ExecutionPosition > 3) throw new ExecutionFinishedException();
            if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
            switch (context.ExecutionPosition)
            {
                case 0:
                    {
                        DbC.RequireMemberNotNull(this, context, sender);
                        // A second start is refused until the previous run is cleared by Cancel,
                        // Stop or Restart.
                        DbC.Require(this, _commissioningRunning == false, "Segment Commissioning already started");
                        successful = false;
                        CommissioningResult.Value = CommissioningResultEnumList.CommissioningResultEnum.Idle;
                        ResetMembers();
                        _commissioningRunning = true;
                        _activeStartCommissioning = true;
                        // The indices come from the command's context as U32Value; the cast to int
                        // turns values above int.MaxValue negative, which the range check then
                        // rejects. Example: TransducerBlockAdm 5 and Segment 2 select
                        // TransducerBlockAdm[5].Segment[2].
                        _selectedAdmIndex = (int) (sender.Context["TransducerBlockAdm"] as U32Value).Value;
                        // Valid ADM indices are 0 to 15; a value of 16 fails here before the array
                        // access.
                        DbC.Require(this, _selectedAdmIndex >= 0 && _selectedAdmIndex < 16, "ADM index out of range!");
                        _selectedAdm = _session.TransducerBlockAdm[_selectedAdmIndex];
                        _selectedSegmentIndex = (int)(sender.Context["Segment"] as U32Value).Value;
                        // This condition accepts exactly 0 to 3.
                        DbC.Require(this, (_selectedSegmentIndex +1) >= 1 && _selectedSegmentIndex < 4, "Segment index out of range!");
                        _selectedSegment = _selectedAdm.Segment[_selectedSegmentIndex];
                        ResetProgressBar(true);
                        // The first device work waits for a module timer synchronization response.
                        _moduleTimerServer.SynchronizeRequest(context.RequestIdentifier);
                        context.Yield();
                        // If a response is outstanding the locals are saved and the method returns
                        // so the runner can re-enter at case 1; otherwise execution continues into
                        // case 1 at once.
                        if (context.WaitForResponse(1)) {
                            suspended = true;
                            break;
                        }
                        context.BreakAfterYield = true;
                        if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
                        goto case 1;
                    }
                case 1: // came back from yield
                    {
                        // A cancel during the timer sync ends the start here with successful still
                        // false.
                        if (_canceled)
                            break;
                        // The ADM block is set out of service with its default permitted modes
                        // before the mode parameters change.
                        _selectedAdm.MODE_BLK.TARGET.Value = (uint) (EBlockMode.OOS);
                        _selectedAdm.MODE_BLK.PERMITTED.Value = _selectedAdm.MODE_BLK.PERMITTED.Default;
                        _explicitCommServer.Sequence_WriteDataObjectRequest(context.NewChild(), _selectedAdm.MODE_BLK);
                        context.Yield();
                        if (context.WaitForResponse(2)) {
                            suspended = true;
                            break;
                        }
                        context.BreakAfterYield = true;
                        if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
                        goto case 2;
                    }
                case 2: // came back from yield
                    {
                        // A failed block write or a cancel stops before any mode change and leaves
                        // the start unsuccessful.
                        if (!context.ExecutionResult.IsSuccessful() || _canceled)
                            break;
                        _session.ResourceBlock.DgwResourceBlockParameters.ADM_MODE.Value = AdmModeEnum.Commissioning;
                        _selectedSegment.H1_MODE.Value = SegmentModeEnum.Commissioning;
                        // ADM_MODE and H1_MODE are both set to commissioning and sent in one
                        // multi-object write request.
                        _explicitCommServer.Sequence_WriteMultipleDataObjectsRequest(context.NewChild(), context.RequestIdentifier,
                                                                                     _session.ResourceBlock.DgwResourceBlockParameters.ADM_MODE,
                                                                                     _selectedSegment.H1_MODE);
                        context.Yield();
                        if (context.WaitForResponse(3)) {
                            suspended = true;
                            break;
                        }
                        context.BreakAfterYield = true;
                        if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
                        goto case 3;
                    }
                case 3: // came back from yield
                    {
                        // Only a successful multi-write marks the start successful.
                        if (context.ExecutionResult.IsSuccessful())
                            successful = true;
                        break;
                    }
            }
            // Suspension: the locals are saved for the resume, sender goes back into parameter 0,
            // and the method returns without completing the command.
            if (suspended)
            {
                context.PushObject(successful);
                context.PushObject(restoredRequestIdentifier);
                context.PushObject(restoredDbCParams);
                context.PushObject(restoredWaitForDataObjects);
                ((object[])context.SequenceParameters)[0] = sender;
                return;
            }
            // A failed or canceled start sets Unsuccessful; _commissioningRunning stays true, so
            // Cancel, Stop or Restart must come before another start.
            if (successful)
                sender.ExecutionFinishedWithSuccess();
            else
            {
                this.CommissioningResult.Value = CommissioningResultEnumList.CommissioningResultEnum.Unsuccessful;
                sender.ExecutionFinishedWithError();
            }
            _activeStartCommissioning = false;
            // A cancel parked while this start ran is resumed here, after its slot has been reset
            // to -1.
            if (_requestIdentifierCanceled != -1)
            {
                restoredRequestIdentifier = _requestIdentifierCanceled;
                _requestIdentifierCanceled = -1;
                CoRoutine.ContinueSequence(restoredRequestIdentifier);
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionFinished;
        }

        public void Sequence_CancelCommissioning(SequenceContext context, CommandDataObject sender)
        {
            if (context == null)
                context = new SequenceContext();
            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = Sequence_CancelCommissioning_Proxy_8663F951;
            CoRoutine.ExecuteSequence(context, sender);
        }

        [SequenceImplementationFoundAttribute]
        private void Sequence_CancelCommissioning_Proxy_8663F951(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_CancelCommissioning_Impl_8663F951(context, (CommandDataObject) parameters[0]);
        }

        /// <summary>
        /// Cancel handles the active steps in order: set _canceled, wait for a running start, stop
        /// node tagging, wait for monitoring startup, kill monitoring, cancel and wait for the
        /// snapshot, cancel recording and wait for report generation, then clear _canceled. Each
        /// wait stores this request identifier and yields until the finishing sequence resumes it.
        /// </summary>
        private void Sequence_CancelCommissioning_Impl_8663F951(SequenceContext context, CommandDataObject sender)
        {
            CoroutineCommandWaiter waiterCancelRecording = default;
            bool suspended = false;
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionStarted;
            if (context.ExecutionPosition != 0)
                waiterCancelRecording = (CoroutineCommandWaiter)context.PopObject();
            // Positions above 9 mean the cancel has already ended.
            if (context.ExecutionPosition > 9) throw new ExecutionFinishedException();
            if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
            switch (context.ExecutionPosition)
            {
                case 0:
                    {
                        // The bar returns to its idle marquee state and the module timer is
                        // synchronized before shared state is read.
                        ResetProgressBar(true);
                        _moduleTimerServer.SynchronizeRequest(context.RequestIdentifier);
                        context.Yield();
                        if (context.WaitForResponse(1)) {
                            suspended = true;
                            break;
                        }
                        context.BreakAfterYield = true;
                        if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
                        goto case 1;
                    }
                case 1: // came back from yield
                    {
                        // Without a running commission there is nothing to abort; the cleanup
                        // below still reports Canceled if the result was Idle and completes the
                        // command.
                        if (!_commissioningRunning)
                            break;
                        _canceled = true;
                        // If StartCommissioning is not running there is nothing to wait for.
                        if (!_activeStartCommissioning)
                            goto case 2;
                        // Parks this cancel until StartCommissioning ends; that sequence tests
                        // _canceled at each step and resumes this identifier as its last step.
                        _requestIdentifierCanceled = context.RequestIdentifier;
                        context.Yield();
                        if (context.WaitForResponse(2)) {
                            suspended = true;
                            break;
                        }
                        context.BreakAfterYield = true;
                        if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
                        goto case 2;
                    }
                case 2: // came back from yield
                    {
                        // Abort all node tagging procedures
                        this._session.Commissioning.NodeTagging.Sequence_CancelNodeTagMonitoring(context.NewChild(), null);
                        context.Yield();
                        if (context.WaitForResponse(3)) {
                            suspended = true;
                            break;
                        }
                        context.BreakAfterYield = true;
                        if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
                        goto case 3;
                    }
                case 3: // came back from yield
                    {
                        // If StartMonitoring is still waiting for the snapshot command to become
                        // writable, park until it sees _canceled and resumes this sequence.
                        if (!_activeStartMonitoring)
                            goto case 4;
                        _requestIdentifierCanceled = context.RequestIdentifier;
                        context.Yield();
                        if (context.WaitForResponse(4)) {
                            suspended = true;
                            break;
                        }
                        context.BreakAfterYield = true;
                        if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
                        goto case 4;
                    }
                case 4: // came back from yield
                    {
                        // Monitoring is killed whether or not StartMonitoring was still running.
                        _session.Sequence_KillMonitoring(context.NewChild());
                        context.Yield();
                        if (context.WaitForResponse(5)) {
                            suspended = true;
                            break;
                        }
                        context.BreakAfterYield = true;
                        if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
                        goto case 5;
                    }
                case 5: // came back from yield
                    {
                        // No snapshot running: skip the ADM cancel and its wait.
                        if (!_activeStartSnapshot)
                            goto case 7;
                        // Cancelling the ADM's commissioning lets StartSnapshot's child step
                        // return; case 6 then parks until StartSnapshot ends and resumes this
                        // sequence.
                        _selectedAdm.Commissioning.Sequence_Cancel(context.NewChild());
                        context.Yield();
                        if (context.WaitForResponse(6)) {
                            suspended = true;
                            break;
                        }
                        context.BreakAfterYield = true;
                        if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
                        goto case 6;
                    }
                case 6: // came back from yield
                    {
                        _requestIdentifierCanceled = context.RequestIdentifier;
                        context.Yield();
                        if (context.WaitForResponse(7)) {
                            suspended = true;
                            break;
                        }
                        context.BreakAfterYield = true;
                        if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
                        goto case 7;
                    }
                case 7: // came back from yield
                    {
                        // No report generation running: go straight to clearing _canceled.
                        if (!_activeSegmentGenerateSnapshotReport)
                            goto case 9;
                        // A CancelRecording command that has already succeeded is not started
                        // again.
                        if (_session.Oscilloscope.Recording.CancelRecording.State == ECommandState.Success)
                            goto case 8;
                        // Starts the session's CancelRecording command and waits until it
                        // finishes; case 8 then parks until report generation resumes this
                        // sequence.
                        waiterCancelRecording = new CoroutineCommandWaiter();
                        waiterCancelRecording.StartCommandAndWaitFinishedRequest(
                            context.RequestIdentifier,
                            _session.Oscilloscope.Recording.CancelRecording);
                        context.Yield();
                        if (context.WaitForResponse(8)) {
                            suspended = true;
                            break;
                        }
                        context.BreakAfterYield = true;
                        if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
                        goto case 8;
                    }
                case 8: // came back from yield
                    {
                        _requestIdentifierCanceled = context.RequestIdentifier;
                        context.Yield();
                        if (context.WaitForResponse(9)) {
                            suspended = true;
                            break;
                        }
                        context.BreakAfterYield = true;
                        if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
                        goto case 9;
                    }
                case 9: // came back from yield
                    {
                        // Clearing the flag lets a later run start uncanceled; the cleanup below
                        // resets selection, bar and running state.
                        _canceled = false;
                        break;
                    }
            }
            if (suspended)
            {
                // The waiter is the only local restored on resume, so it is the only one saved.
                context.PushObject(waiterCancelRecording);
                ((object[])context.SequenceParameters)[0] = sender;
                return;
            }
            // Cleanup runs both after a full cancel and when no commission was running.
            ResetMembers();
            // A result already set, such as Unsuccessful, is kept; only an untouched Idle result
            // becomes Canceled.
            if (this.CommissioningResult.Value == CommissioningResultEnumList.CommissioningResultEnum.Idle)
                this.CommissioningResult.Value = CommissioningResultEnumList.CommissioningResultEnum.Canceled;
            // The sender may be null when the cancel is started directly; the command is completed
            // only when present.
            if(sender != null)
                sender.ExecutionFinishedWithSuccess();
            ResetProgressBar(true);
            _commissioningRunning = false;
            context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionFinished;
        }

        private void Sequence_StartMonitoring(SequenceContext context, CommandDataObject sender)
        {
            if (context == null)
                context = new SequenceContext();
            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = Sequence_StartMonitoring_Proxy_07CA2FF7;
            CoRoutine.ExecuteSequence(context, sender);
        }

        [SequenceImplementationFoundAttribute]
        private void Sequence_StartMonitoring_Proxy_07CA2FF7(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_StartMonitoring_Impl_07CA2FF7(context, (CommandDataObject) parameters[0]);
        }

        /// <summary>
        /// Stops node tag monitoring, sets node tags, selects and starts monitoring for the
        /// segment, then polls every 100 ms until the session's StartSnapshot command is writable
        /// or the run is canceled.
        /// </summary>
        private void Sequence_StartMonitoring_Impl_07CA2FF7(SequenceContext context, CommandDataObject sender)
        {
            int restoredWaitForTimeoutTimerId = default;
            bool suspended = false;
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionStarted;
            if (context.ExecutionPosition != 0)
                restoredWaitForTimeoutTimerId = (int)context.PopObject();
            if (context.ExecutionPosition > 4) throw new ExecutionFinishedException();
            if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
            switch (context.ExecutionPosition)
            {
                case 0:
                    {
                        // Marked active before the first yield, so a cancel arriving during the
                        // timer sync waits for this sequence.
                        _activeStartMonitoring = true;
                        ResetProgressBar(true);
                        _moduleTimerServer.SynchronizeRequest(context.RequestIdentifier);
                        context.Yield();
                        if (context.WaitForResponse(1)) {
                            suspended = true;
                            break;
                        }
                        context.BreakAfterYield = true;
                        if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
                        goto case 1;
                    }
                case 1: // came back from yield
                    {
                        // A cancel during the sync finishes at once; the command still ends with
                        // success.
                        if (_canceled)
                            break;
                        // Abort all node tagging procedures
                        _session.Commissioning.NodeTagging.Sequence_CancelNodeTagMonitoring(context.NewChild(), null);
                        context.Yield();
                        if (context.WaitForResponse(2)) {
                            suspended = true;
                            break;
                        }
                        context.BreakAfterYield = true;
                        if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
                        goto case 2;
                    }
                case 2: // came back from yield
                    {
                        // Node tags are written only after the running node tag monitoring was
                        // cancelled.
                        _session.Commissioning.NodeTagging.Sequence_SetNodeTags(context.NewChild());
                        context.Yield();
                        if (context.WaitForResponse(3)) {
                            suspended = true;
                            break;
                        }
                        context.BreakAfterYield = true;
                        if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
                        goto case 3;
                    }
                case 3: // came back from yield
                    {
                        // A cancel after node tagging skips starting monitoring.
                        if (_canceled)
                            break;
                        // Segments are numbered flat with four per ADM: ADM index 2 and segment 3
                        // give 2 * 4 + 3 = 11.
                        this._session.SelectedSegment.Value = _selectedAdmIndex * 4 + _selectedSegmentIndex;
                        // Monitoring is started without a child context, so case 4 follows
                        // directly without a yield.
                        _session.StartMonitoringSequence();
                        goto case 4;
                    }
                case 4: // came back from yield
                    {
                        // After each 100 ms delay the condition is checked again, so either a
                        // writable StartSnapshot or a cancel ends the wait.
                        while (!_session.Snapshot.StartSnapshot.IsDAWritable && !_canceled)
                        {
                            _session.ModuleTimerServer.DelayRequest(context.RequestIdentifier, TimeSpan.FromMilliseconds(100));
                            context.Yield();
                            if (context.WaitForResponse(4)) {
                                suspended = true;
                                break;
                            }
                            context.BreakAfterYield = true;
                            if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
                        }
                        break;
                    }
            }
            if (suspended)
            {
                context.PushObject(restoredWaitForTimeoutTimerId);
                ((object[])context.SequenceParameters)[0] = sender;
                return;
            }
            // The command ends with success on every path, including a cancel, before a parked
            // cancel is resumed.
            sender.ExecutionFinishedWithSuccess();
            _activeStartMonitoring = false;
            if (this._requestIdentifierCanceled != -1)
            {
                restoredWaitForTimeoutTimerId = _requestIdentifierCanceled;
                _requestIdentifierCanceled = -1;
                CoRoutine.ContinueSequence(restoredWaitForTimeoutTimerId);
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionFinished;
        }

        private void Sequence_StartSnapshot(SequenceContext context, CommandDataObject sender)
        {
            if (context == null)
                context = new SequenceContext();
            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = Sequence_StartSnapshot_Proxy_A1C77AA8;
            CoRoutine.ExecuteSequence(context, sender);
        }

        [SequenceImplementationFoundAttribute]
        [SynchronousExecutionAllowed] // the FDT host answers a message or question before the yield
        private void Sequence_StartSnapshot_Proxy_A1C77AA8(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_StartSnapshot_Impl_A1C77AA8(context, (CommandDataObject) parameters[0]);
        }

        /// <summary>
        /// Kills monitoring, collects a monitoring snapshot entry, runs the ADM commissioning for
        /// the segment while copying its progress, and reads the segment's one-shot objects. It
        /// then sets H1_MODE to commissioning, reads the raw snapshot and analyses it into
        /// _loggingReport. A failed device step jumps to case 7, which shows the error and ends
        /// with an error.
        /// </summary>
        private void Sequence_StartSnapshot_Impl_A1C77AA8(SequenceContext context, CommandDataObject sender)
        {
            SnapshotEntry restoredSnapshotEntry = default;
            TopologyInformation restoredSnapshotTopolInfo = default;
            SnapshotMonitoringFiller restoredMonitoringFiller = default;
            string restoredSnapshotReportDescription = default;
            CollectOneshotRefreshObjectsVisitor restoredVisitor = default;
            DgwSnapshotRawData.Header restoredDgwRawDataHeader = default;
            SnapshotRawData.Lengths restoredSnapshotRawDataLengths = default;
            byte[] restoredSnapshotRawDatarawData = default;
            SnapshotRawData restoredSnapshotData = default;
            byte[] restoredExpertMessageRawData = default;
            SnapshotRawData restoredExpertMessages = default;
            AdmCapabilities restoredAdmCaps = default;
            int restoredRequestIdentifier = default;
            bool suspended = false;
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionStarted;
            // Thirteen locals are restored in reverse order of the pushes at suspension; a new
            // local must be added to both lists in mirrored order.
            if (context.ExecutionPosition != 0)
            {
                restoredRequestIdentifier = (int)context.PopObject();
                restoredAdmCaps = (AdmCapabilities)context.PopObject();
                restoredExpertMessages = (SnapshotRawData)context.PopObject();
                restoredExpertMessageRawData = (byte[])context.PopObject();
                restoredSnapshotData = (SnapshotRawData)context.PopObject();
                restoredSnapshotRawDatarawData = (byte[])context.PopObject();
                restoredSnapshotRawDataLengths = (SnapshotRawData.Lengths)context.PopObject();
                restoredDgwRawDataHeader = (DgwSnapshotRawData.Header)context.PopObject();
                restoredVisitor = (CollectOneshotRefreshObjectsVisitor)context.PopObject();
                restoredSnapshotReportDescription = (string)context.PopObject();
                restoredMonitoringFiller = (SnapshotMonitoringFiller)context.PopObject();
                restoredSnapshotTopolInfo = (TopologyInformation)context.PopObject();
                restoredSnapshotEntry = (SnapshotEntry)context.PopObject();
            }
            // Positions above 8 mean the sequence has already ended.
            if (context.ExecutionPosition > 8) throw new ExecutionFinishedException();
            if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
            switch (context.ExecutionPosition)
            {
                case 0:
                    {
                        // Marked active before the first yield so a cancel knows to cancel the ADM
                        // commissioning and wait.
                        _activeStartSnapshot = true;
                        ResetProgressBar(true);
                        Status.Value = new LocalizedStringValue("Briririx.ZenraFen.DeviceModel.Strings", "CommissioningCommand.Initialize",
                                                                "e5094e68-343f-448c-8f7a-2e0ab39b58a3", "Initializing", "Progress bar status message");
                        // Live monitoring is stopped before the filler starts its own monitoring
                        // for the selected ADM and segment.
                        _session.Sequence_KillMonitoring(context.NewChild());
                        context.Yield();
                        if (context.WaitForResponse(1)) {
                            suspended = true;
                            break;
                        }
                        context.BreakAfterYield = true;
                        if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
                        goto case 1;
                    }
                case 1: // came back from yield
                    {
                        // Results of an earlier pass are cleared before the filler for the
                        // selected ADM and segment is created.
                        restoredSnapshotEntry = null;
                        restoredSnapshotTopolInfo = null;
                        restoredMonitoringFiller = new SnapshotMonitoringFiller(this._session, _selectedAdmIndex, _selectedSegmentIndex);
                        restoredMonitoringFiller.BeginMonitoring(false);
                        // Skips case 2 so the first pass calls Sequence_DoMonitoring.
                        goto case 3;
                    }
                case 2: // came back from yield
                case 3: // came back from yield
                    {
                        // Resuming at 2 means Sequence_DoMonitoring has just answered, so its
                        // result is checked without calling it again; entering at 3, fresh or
                        // after a delay, starts a new monitoring step.
                        bool monitoringStepDone = context.ExecutionPosition == 2;
                        // The loop ends on a successful monitoring step, a cancel or a suspension;
                        // a result pending at position 2 is still evaluated even if a cancel came
                        // in meanwhile.
                        while (monitoringStepDone || !_canceled)
                        {
                            if (!monitoringStepDone)
                            {
                                restoredMonitoringFiller.Sequence_DoMonitoring(context.NewChild());
                                context.Yield();
                                if (context.WaitForResponse(2)) {
                                    suspended = true;
                                    break;
                                }
                                context.BreakAfterYield = true;
                                if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
                            }
                            monitoringStepDone = false;
                            if (context.ExecutionResult.IsSuccessful())
                            {
                                // The monitoring response carries the SnapshotEntry as parameter
                                // 0; the segment topology is taken at the same point.
                                restoredSnapshotEntry = ((object[])context.ExecutionResult.Result.ResponseParameters)[0] as SnapshotEntry;
                                restoredSnapshotTopolInfo = SnapshotSystemHelper.GetTopologyData(_selectedSegment.Topology);
                                break;
                            }
                            // A failed monitoring step is retried after a 100 ms delay.
                            _session.ModuleTimerServer.DelayRequest(context.RequestIdentifier, TimeSpan.FromMilliseconds(100));
                            context.Yield();
                            if (context.WaitForResponse(3)) {
                                suspended = true;
                                break;
                            }
                            context.BreakAfterYield = true;
                            if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
                        }
                        // A suspension inside the loop only left the while loop; this leaves the
                        // case too.
                        if (suspended)
                            break;
                        // EndMonitoring runs before the cancel check, so the filler is ended on
                        // both paths.
                        restoredMonitoringFiller.EndMonitoring();
                        // A cancel skips ADM commissioning; case 7 then completes the command with
                        // success, since its error branch excludes canceled runs.
                        if (_canceled)
                            goto case 7;
                        // The report fields are reset for the new snapshot and the description
                        // gets the localized default text.
                        restoredSnapshotReportDescription = _resourceManager.GetString(_snapshotReportDescription.Value);
                        this.SnapshotReportDescription.SetVariantValueAndFlags(new StringValue(restoredSnapshotReportDescription),
                                                                               EDataObjectFlags.NONE,
                                                                               EDataObjectFlags.AUTO_SYNCHRONIZED);
                        this.IgnoreAllReportWarnings.ResetToDefault();
                        this.ReportMessages.ResetToDefault();
                        this.SnapshotReport.ResetToDefault();
                        this.DoOsciRecords.ResetToDefault();
                        // The progress subscription lasts only for the ADM commissioning child;
                        // case 4 removes it first, whatever the result.
                        _selectedAdm.Commissioning.Progress.AddListeningSubscriber(this);
                        _selectedAdm.Commissioning.Sequence_StartCommissioning(context.NewChild(), _selectedSegmentIndex);
                        context.Yield();
                        if (context.WaitForResponse(4)) {
                            suspended = true;
                            break;
                        }
                        context.BreakAfterYield = true;
                        if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
                        goto case 4;
                    }
                case 4: // came back from yield
                    {
                        // Unsubscribed before the result is checked, so a failed commissioning
                        // does not keep copying progress.
                        _selectedAdm.Commissioning.Progress.RemoveListeningSubscriber(this);
                        if (!context.ExecutionResult.IsSuccessful() || _canceled)
                            goto case 7;
                        // Every one-shot refresh object in the segment's tree is collected and
                        // read in one multi-object request.
                        restoredVisitor = new CollectOneshotRefreshObjectsVisitor();
                        _selectedSegment.Treenode.VisitHierarchy(restoredVisitor);
                        _explicitCommServer.Sequence_ReadMultipleDataObjectsRequest(context.NewChild(), context.RequestIdentifier,
                                                                                    restoredVisitor.OneshotRefreshObjects);
                        context.Yield();
                        if (context.WaitForResponse(5)) {
                            suspended = true;
                            break;
                        }
                        context.BreakAfterYield = true;
                        if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
                        goto case 5;
                    }
                case 5: // came back from yield
                    {
                        if (!context.ExecutionResult.IsSuccessful() || _canceled)
                            goto case 7;
                        // H1_MODE is written as commissioning again before the raw snapshot is
                        // read.
                        _selectedSegment.H1_MODE.Value = SegmentModeEnum.Commissioning;
                        _explicitCommServer.Sequence_WriteDataObjectRequest(context.NewChild(), _selectedSegment.H1_MODE);
                        context.Yield();
                        if (context.WaitForResponse(6)) {
                            suspended = true;
                            break;
                        }
                        context.BreakAfterYield = true;
                        if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
                        goto case 6;
                    }
                case 6: // came back from yield
                    {
                        // A failed segment write or a cancel skips the snapshot read.
                        if (!context.ExecutionResult.IsSuccessful() || _canceled)
                            goto case 7;
                        // read snapshot
                        Sequence_ReadSnapshot(context.NewChild());
                        context.Yield();
                        if (context.WaitForResponse(7)) {
                            suspended = true;
                            break;
                        }
                        context.BreakAfterYield = true;
                        if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
                        goto case 7;
                    }
                case 7: // came back from yield
                    {
                        // ReadSnapshot's response parameters are the header at 0, the snapshot
                        // bytes at 1 and the expert message bytes at 2.
                        if (context.ExecutionResult.IsSuccessful() && !_canceled)
                        {
                            restoredDgwRawDataHeader = ((object[])context.ExecutionResult.Result.ResponseParameters)[0] as DgwSnapshotRawData.Header;
                            // The header holds a 1-based ADM address and a 0-based segment: ADM
                            // index 0 with segment 2 must read AdmAddress 1 and Segment 2,
                            // otherwise the data belongs to another segment.
                            if (restoredDgwRawDataHeader.AdmAddress == this._selectedAdmIndex + 1 &&
                                restoredDgwRawDataHeader.Segment == _selectedSegmentIndex)
                            {
                                // One length set describes both buffers, built from the header's
                                // system, segment, expert message and node sizes and counts.
                                restoredSnapshotRawDataLengths = new SnapshotRawData.Lengths(restoredDgwRawDataHeader.SnapshotSystemLength,
                                                                                             restoredDgwRawDataHeader.SnapshotSegmentLength,
                                                                                             restoredDgwRawDataHeader.ExpertMessageLength,
                                                                                             restoredDgwRawDataHeader.ExpertMessageNumber,
                                                                                             restoredDgwRawDataHeader.NodeDataLength,
                                                                                             restoredDgwRawDataHeader.NodeNumber);
                                restoredSnapshotRawDatarawData = ((object[])context.ExecutionResult.Result.ResponseParameters)[1] as byte[];
                                restoredSnapshotData = new SnapshotRawData(restoredSnapshotRawDataLengths, restoredSnapshotRawDatarawData);
                                restoredExpertMessageRawData = ((object[])context.ExecutionResult.Result.ResponseParameters)[2] as byte[];
                                restoredExpertMessages = new SnapshotRawData(restoredSnapshotRawDataLengths, restoredExpertMessageRawData);
                                // Capabilities come from the ADM protocol revision; the report
                                // also records serial number, software revision, block tag, DTM
                                // version and the topology.
                                restoredAdmCaps = AdmCapabilitiesHelper.GetFromAdm(false,
                                                                                   (uint)
                                                                                   _selectedAdm.System.ADM_PROTOCOL_REVISION.Value);
                                _loggingReport = new AdmRawLoggingReport(false,
                                                                         STEFieldbusModuleType.ZenraFenStandard,
                                                                         _selectedAdm.System.ADM_SERIAL_NUMBER.Value,
                                                                         _selectedAdm.System.ADM_SOFTWARE_REVISION.Value,
                                                                         _selectedAdm.BLOCK_TAG.Value,
                                                                         this._session.DtmInformation.Version.Value,
                                                                         restoredSnapshotTopolInfo,
                                                                         (uint) _selectedAdm.System.ADM_PROTOCOL_REVISION.Value, restoredAdmCaps);
                                // Fill loads the monitoring entry and both buffers; Analyse gets
                                // false for the flag that GenerateSnapshotReport later sets from
                                // IgnoreAllReportWarnings.
                                _loggingReport.Fill(restoredSnapshotEntry, restoredSnapshotData, restoredExpertMessages);
                                _loggingReport.Analyse(false, this._resourceManager);

                                ReportMessages.SetExpertSystemMessages(_loggingReport.ExpertSystemResult);
                                // Baseline capable snapshots hide the ignore option; oscilloscope
                                // records are offered only when the nodes allow it and an
                                // oscilloscope is available.
                                this.IgnoreAllReportWarnings.IsNotApplicable = _loggingReport.Snapshot.IsBaselineCapable;                                                                                 
                                this.DoOsciRecords.IsApplicable = SnapshotOscilloscopeContainer.OsciRecordingPossible(_loggingReport.Snapshot.Segment.Nodes) && this._session.OscilloscopeAvailable.Value;
                            }
                            else
                                context.SetSequenceResult(new CoDIAException("Read snapshot is not the requested one:\n" + restoredDgwRawDataHeader));
                        }
                        // A failed step, or a header mismatch recorded just above, shows an error
                        // message unless the run was canceled; after that request answers, case 8
                        // records the failure.
                        if (!context.ExecutionResult.IsSuccessful() && !_canceled)
                        {
                            _messagingServer.ShowErrorMessageRequest(context.RequestIdentifier, _snapshotRecordingErrorDescription,
                                                                     new LocalizedStringValue(
                                                                         new UnlocalizedString(
                                                                             context.ExecutionResult.Result.ResponseCode.Message)));
                            context.Yield();
                            if (context.WaitForResponse(8)) {
                                suspended = true;
                                break;
                            }
                            context.BreakAfterYield = true;
                            if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
                            goto case 8;
                        }
                        else
                            sender.ExecutionFinishedWithSuccess();
                        break;
                    }
                case 8: // came back from yield
                    {
                        // Error path: the run becomes Unsuccessful and the command ends with an
                        // error.
                        this.CommissioningResult.Value = CommissioningResultEnumList.CommissioningResultEnum.Unsuccessful;
                        sender.ExecutionFinishedWithError();
                        break;
                    }
            }
            if (suspended)
            {
                context.PushObject(restoredSnapshotEntry);
                context.PushObject(restoredSnapshotTopolInfo);
                context.PushObject(restoredMonitoringFiller);
                context.PushObject(restoredSnapshotReportDescription);
                context.PushObject(restoredVisitor);
                context.PushObject(restoredDgwRawDataHeader);
                context.PushObject(restoredSnapshotRawDataLengths);
                context.PushObject(restoredSnapshotRawDatarawData);
                context.PushObject(restoredSnapshotData);
                context.PushObject(restoredExpertMessageRawData);
                context.PushObject(restoredExpertMessages);
                context.PushObject(restoredAdmCaps);
                context.PushObject(restoredRequestIdentifier);
                ((object[])context.SequenceParameters)[0] = sender;
                return;
            }
            // The bar is left determinate at 0, and a parked cancel is resumed.
            _activeStartSnapshot = false;
            ResetProgressBar(false);
            if (this._requestIdentifierCanceled != -1)
            {
                restoredRequestIdentifier = _requestIdentifierCanceled;
                _requestIdentifierCanceled = -1;
                CoRoutine.ContinueSequence(restoredRequestIdentifier);
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionFinished;
        }

        /// <summary>
        /// Synchronizes with the module timer, reads the raw snapshot data through the resource
        /// block while showing its progress, and passes the child's result on as its own.
        /// </summary>
        private void Sequence_ReadSnapshot_Impl_9DF7FC13(SequenceContext context)
        {
            SequenceContext restoredReadSeqCtx = default;
            bool suspended = false;
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionStarted;
            if (context.ExecutionPosition != 0)
                restoredReadSeqCtx = (SequenceContext)context.PopObject();
            if (context.ExecutionPosition > 2) throw new ExecutionFinishedException();
            if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
            switch (context.ExecutionPosition)
            {
                case 0:
                    {
                        // A determinate bar at 0 with the reading status, advanced by the progress
                        // handler.
                        ResetProgressBar(false);
                        Status.Value = _msgReadingSnapshot;
                        _moduleTimerServer.SynchronizeRequest(context.RequestIdentifier);
                        context.Yield();
                        if (context.WaitForResponse(1)) {
                            suspended = true;
                            break;
                        }
                        context.BreakAfterYield = true;
                        if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
                        goto case 1;
                    }
                case 1: // came back from yield
                    {
                        // The handler is attached before the read starts, and the child's request
                        // identifier is what it compares against client references.
                        this._explicitCommClient.ReadMultipleProgressNotification += SnapshotReadWriteMultipleProgressNotification;
                        restoredReadSeqCtx = context.NewChild();
                        _requestIdentifierReadSnapshot = restoredReadSeqCtx.RequestIdentifier;
                        _session.ResourceBlock.DgwResourceBlockParameters.Sequence_ReadSnapshotRawData(restoredReadSeqCtx);
                        context.Yield();
                        if (context.WaitForResponse(2)) {
                            suspended = true;
                            break;
                        }
                        context.BreakAfterYield = true;
                        if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
                        goto case 2;
                    }
                case 2: // came back from yield
                    {
                        // The child's result, with its response parameters, becomes this
                        // sequence's result, so StartSnapshot reads header and buffers from it.
                        context.SetSequenceResult(context.ExecutionResult.Result);
                        // Detached whenever the read completes, whatever its result.
                        this._explicitCommClient.ReadMultipleProgressNotification -= SnapshotReadWriteMultipleProgressNotification;
                    }
                    break;
            }
            if (suspended)
            {
                context.PushObject(restoredReadSeqCtx);
                return;
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionFinished;
        }

        [SequenceImplementationFoundAttribute]
        private void Sequence_ReadSnapshot_Proxy_9DF7FC13(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_ReadSnapshot_Impl_9DF7FC13(context);
        }

        private void Sequence_ReadSnapshot(SequenceContext context)
        {
            if (context == null)
                context = new SequenceContext();
            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = Sequence_ReadSnapshot_Proxy_9DF7FC13;
            // This sequence takes no parameters, so an empty array is passed.
            CoRoutine.ExecuteSequence(context, new object[] {});
        }

        /// <summary>
        /// Analyses the stored report again with the user's ignore flag and description, can record
        /// oscilloscope shots for the segment nodes, and serializes the report into SnapshotReport
        /// unless canceled.
        /// </summary>
        private void Sequence_SegmentGenerateSnapshotReport_Impl_3F359703(SequenceContext context, CommandDataObject sender)
        {
            int restoredRequestIdentifier = default;
            object[] restoredDbCParams = default;
            bool suspended = false;
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionStarted;
            if (context.ExecutionPosition != 0)
            {
                restoredDbCParams = (object[])context.PopObject();
                restoredRequestIdentifier = (int)context.PopObject();
            }
            if (context.ExecutionPosition > 2) throw new ExecutionFinishedException();
            if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
            switch (context.ExecutionPosition)
            {
                case 0:
                    {
                        // A report is required, so a successful StartSnapshot must come first in
                        // the same run.
                        DbC.RequireMemberNotNull(this, context, _loggingReport);
                        // Marked active before any yield so a cancel cancels recording and waits
                        // for this sequence.
                        _activeSegmentGenerateSnapshotReport = true;
                        _loggingReport.Analyse(IgnoreAllReportWarnings.Value, _resourceManager);
                        _loggingReport.Snapshot.Description = SnapshotReportDescription.Value;
                        _loggingReport.Snapshot.IsCommissioningRun = true;
                        // Without oscilloscope recording go straight to serialization.
                        if (!DoOsciRecords.Value)
                            goto case 2;
                        // The oscilloscope ADM is addressed 1-based: index 0 becomes byte 1.
                        this._session.Sequence_SelectOscilloscopeAdm(context.NewChild(), (byte)(this._selectedAdmIndex + 1));
                        context.Yield();
                        if (context.WaitForResponse(1)) {
                            suspended = true;
                            break;
                        }
                        context.BreakAfterYield = true;
                        if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
                        goto case 1;
                    }
                case 1: // came back from yield
                    {
                        // If selecting the ADM failed, recording is skipped but the report is
                        // still serialized.
                        if (!context.ExecutionResult.IsSuccessful())
                            goto case 2;
                        // The segment index is passed as invariant-culture text, for example "2".
                        this._session.SnapshotOscilloscope.Sequence_GenerateOsciRecords(context.NewChild(), _session.Oscilloscope.RecordSettings,
                                                                                   _session.Oscilloscope.Recording,
                                                                                   this,
                                                                                   this._loggingReport.Snapshot.Segment.Nodes,
                                                                                   _selectedSegmentIndex.ToString(CultureInfo.InvariantCulture),
                                                                                   this._session.Management.D_FIELDBUS_TYPE.Value);
                        context.Yield();
                        if (context.WaitForResponse(2)) {
                            suspended = true;
                            break;
                        }
                        context.BreakAfterYield = true;
                        if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
                        goto case 2;
                    }
                case 2: // came back from yield
                    {
                        // A canceled run leaves SnapshotReport unchanged; the command still ends
                        // with success.
                        if (!_canceled)
                            this.SnapshotReport.Value = SnapshotReader.Serialize(this._loggingReport.Snapshot.SerializableReport);
                    }
                    break;
            }
            if (suspended)
            {
                context.PushObject(restoredRequestIdentifier);
                context.PushObject(restoredDbCParams);
                ((object[])context.SequenceParameters)[0] = sender;
                return;
            }
            sender.ExecutionFinishedWithSuccess();
            // Cleared before a parked cancel is resumed, which relies on it being false at its
            // final check.
            _activeSegmentGenerateSnapshotReport = false;
            if (this._requestIdentifierCanceled != -1)
            {
                restoredRequestIdentifier = _requestIdentifierCanceled;
                _requestIdentifierCanceled = -1;
                CoRoutine.ContinueSequence(restoredRequestIdentifier);
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionFinished;
        }

        [SequenceImplementationFoundAttribute]
        private void Sequence_SegmentGenerateSnapshotReport_Proxy_3F359703(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_SegmentGenerateSnapshotReport_Impl_3F359703(context, (CommandDataObject) parameters[0]);
        }

        private void Sequence_SegmentGenerateSnapshotReport(SequenceContext context, CommandDataObject sender)
        {
            if (context == null)
                context = new SequenceContext();
            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = Sequence_SegmentGenerateSnapshotReport_Proxy_3F359703;
            CoRoutine.ExecuteSequence(context, sender);
        }

        /// <summary>
        /// A baseline capable snapshot simply succeeds. Otherwise the report is stored at most once
        /// per run, the result becomes CanceledWithWarnings and the command ends as canceled.
        /// </summary>
        private void Sequence_StartConfiguration_Impl_33D65F79(SequenceContext context, CommandDataObject sender)
        {
            SnapshotItemsList restoredReportItems = default;
            bool suspended = false;
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionStarted;
            if (context.ExecutionPosition != 0)
                restoredReportItems = (SnapshotItemsList)context.PopObject();
            if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();
            if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
            switch (context.ExecutionPosition)
            {
                case 0:
                    {
                        // Reads _loggingReport, so a snapshot must have been analysed in this run.
                        if (_loggingReport.Snapshot.IsBaselineCapable)
                        {
                            sender.ExecutionFinishedWithSuccess();
                            break;
                        }
                        // Already stored by an earlier call: only the canceled outcome is
                        // repeated.
                        if (_reportWarningsNotIgnored)
                            goto case 1;
                        // Set before storing, so StopConfiguration later knows this snapshot has
                        // already been stored once.
                        _reportWarningsNotIgnored = true;
                        // Store items are built from the serialized report text.
                        restoredReportItems = SnapshotConverter.CreateSnapshotItems(SnapshotReport.Value);
                        _snapshotStore.Sequence_AddSnapshotReport(context.NewChild(), restoredReportItems);
                        context.Yield();
                        if (context.WaitForResponse(1)) {
                            suspended = true;
                            break;
                        }
                        context.BreakAfterYield = true;
                        if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
                        goto case 1;
                    }
                case 1: // came back from yield
                    {
                        // Reached after storing or when already stored; the outcome does not
                        // depend on the store result.
                        this.CommissioningResult.Value = CommissioningResultEnumList.CommissioningResultEnum.CanceledWithWarnings;
                        ResetProgressBar(true);
                        sender.ExecutionCanceled();
                    }
                    break;
            }
            if (suspended)
            {
                context.PushObject(restoredReportItems);
                ((object[])context.SequenceParameters)[0] = sender;
                return;
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionFinished;
        }

        [SequenceImplementationFoundAttribute]
        private void Sequence_StartConfiguration_Proxy_33D65F79(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_StartConfiguration_Impl_33D65F79(context, (CommandDataObject) parameters[0]);
        }

        private void Sequence_StartConfiguration(SequenceContext context, CommandDataObject sender)
        {
            if (context == null)
                context = new SequenceContext();
            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = Sequence_StartConfiguration_Proxy_33D65F79;
            CoRoutine.ExecuteSequence(context, sender);
        }

        /// <summary>
        /// Stores the report, writes the segment back to operation and the ADM block back to Auto,
        /// sets Successful or Unsuccessful, then ends the run.
        /// </summary>
        private void Sequence_StopConfiguration_Impl_3FE545AB(SequenceContext context, CommandDataObject sender)
        {
            SnapshotItemsList restoredReportItems = default;
            bool suspended = false;
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionStarted;
            if (context.ExecutionPosition != 0)
                restoredReportItems = (SnapshotItemsList)context.PopObject();
            if (context.ExecutionPosition > 3) throw new ExecutionFinishedException();
            if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
            switch (context.ExecutionPosition)
            {
                case 0:
                    {
                        // A report already stored by StartConfiguration gets a fresh Guid and is
                        // serialized again, so the second stored copy has its own id.
                        if (_reportWarningsNotIgnored)
                        {
                            // Create new guid
                            this._loggingReport.Snapshot.Id = Guid.NewGuid();
                            this.SnapshotReport.Value = SnapshotReader.Serialize(this._loggingReport.Snapshot.SerializableReport);
                        }
                        
                        // Store items come from the current serialized report, including a
                        // re-serialized one.
                        restoredReportItems = SnapshotConverter.CreateSnapshotItems(SnapshotReport.Value);
                        _snapshotStore.Sequence_AddSnapshotReport(context.NewChild(), restoredReportItems);
                        context.Yield();
                        if (context.WaitForResponse(1)) {
                            suspended = true;
                            break;
                        }
                        context.BreakAfterYield = true;
                        if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
                        goto case 1;
                    }
                case 1: // came back from yield
                    {
                        // The segment returns to operation before the block.
                        _selectedSegment.H1_MODE.Value = SegmentModeEnum.Operation;
                        _explicitCommServer.Sequence_WriteDataObjectRequest(context.NewChild(), _selectedSegment.H1_MODE);
                        context.Yield();
                        if (context.WaitForResponse(2)) {
                            suspended = true;
                            break;
                        }
                        context.BreakAfterYield = true;
                        if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
                        goto case 2;
                    }
                case 2: // came back from yield
                    {
                        // A failed segment write skips the block write and marks the run
                        // Unsuccessful.
                        if (!context.ExecutionResult.IsSuccessful())
                        {
                            this.CommissioningResult.Value = CommissioningResultEnumList.CommissioningResultEnum.Unsuccessful;
                            break;
                        }
                        // Auto with default permitted modes undoes the out-of-service write of
                        // StartCommissioning.
                        _selectedAdm.MODE_BLK.TARGET.Value = (uint) EBlockMode.Auto;
                        _selectedAdm.MODE_BLK.PERMITTED.Value = _selectedAdm.MODE_BLK.PERMITTED.Default;
                        _explicitCommServer.Sequence_WriteDataObjectRequest(context.NewChild(), _selectedAdm.MODE_BLK);
                        context.Yield();
                        if (context.WaitForResponse(3)) {
                            suspended = true;
                            break;
                        }
                        context.BreakAfterYield = true;
                        if (AutomaticBreakpoints.ProcessAtomaticBreak( context)) Debugger.Break();
                        goto case 3;
                    }
                case 3: // came back from yield
                    {
                        // The block write alone decides between Successful and Unsuccessful.
                        if (context.ExecutionResult.IsSuccessful())
                            this.CommissioningResult.Value = CommissioningResultEnumList.CommissioningResultEnum.Successful;
                        else
                            this.CommissioningResult.Value = CommissioningResultEnumList.CommissioningResultEnum.Unsuccessful;
                    }
                    break;
            }
            if (suspended)
            {
                context.PushObject(restoredReportItems);
                ((object[])context.SequenceParameters)[0] = sender;
                return;
            }
            // The run ends here whatever the result: selection cleared, bar reset, command success
            // and running flag cleared.
            ResetMembers();
            ResetProgressBar(true);
            sender.ExecutionFinishedWithSuccess();
            _commissioningRunning = false;
            context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionFinished;
        }

        [SequenceImplementationFoundAttribute]
        private void Sequence_StopConfiguration_Proxy_3FE545AB(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_StopConfiguration_Impl_3FE545AB(context, (CommandDataObject) parameters[0]);
        }

        private void Sequence_StopConfiguration(SequenceContext context, CommandDataObject sender)
        {
            if (context == null)
                context = new SequenceContext();
            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = Sequence_StopConfiguration_Proxy_3FE545AB;
            CoRoutine.ExecuteSequence(context, sender);
        }

        /// <summary>
        /// Progress callback from the shared communication client; only notifications for the
        /// current raw read count. Example: 40 transactions with 10 finished give Max 40 and Value
        /// 10.
        /// </summary>
        void SnapshotReadWriteMultipleProgressNotification(int clientRef, int totalTransactions, int finishedTransactions)
        {
            if (_requestIdentifierReadSnapshot == clientRef)
            {
                Progress.Max = (uint) totalTransactions;
                Progress.Value = (uint) finishedTransactions;
            }
        }

        /// <summary>
        /// Marquee mode shows 50 of 100, otherwise 0 of 100; label and status are cleared in both
        /// cases.
        /// </summary>
        private void ResetProgressBar(bool isMarquee)
        {
            Progress.IsMarquee = isMarquee;
            if(isMarquee)
                Progress.Value = 50;
            else
                Progress.Value = 0;
            Progress.Max = 100;
            Progress.Label = LocalizedStringValue.Empty;
            Status.Value = LocalizedStringValue.Empty;
        }

        /// <summary>
        /// Gets the selected adm.
        /// </summary>
        /// <value>The selected adm.</value>
        public TBAdmOnlineSessionContainer SelectedAdm
        {
            get
            {
                // Valid only between StartCommissioning and the next reset; outside a run the
                // contract check fails.
                DbC.RequireMemberNotNull(this, _selectedAdm);
                return _selectedAdm;
            }
        }

        /// <summary>
        /// Gets the index of the selected adm.
        /// </summary>
        /// <value>The index of the selected adm.</value>
        public int SelectedAdmIndex
        {
            // -1 outside a run.
            get { return _selectedAdmIndex; }
        }

        /// <summary>
        /// Gets the selected segment.
        /// </summary>
        /// <value>The selected segment.</value>
        public TBAdmSegmentOnlineSessionContainer SelectedSegment
        {
            get
            {
                // Same lifetime as SelectedAdm.
                DbC.RequireMemberNotNull(this, _selectedSegment);
                return _selectedSegment;
            }
        }

        /// <summary>
        /// Gets the index of the selected segment.
        /// </summary>
        /// <value>The index of the selected segment.</value>
        public int SelectedSegmentIndex
        {
            get { return _selectedSegmentIndex; }
        }

        /// <summary>
        /// Clears selection and report state, but not the _active flags, _canceled or
        /// CommissioningResult; callers clear _commissioningRunning themselves.
        /// </summary>
        private void ResetMembers()
        {
            _selectedAdmIndex = -1;
            _selectedSegmentIndex = -1;
            _selectedAdm = null;
            _selectedSegment = null;
            _loggingReport = null;
            _reportWarningsNotIgnored = false;
            NodeTagging.ResetSegmentNodeTaggingValues();
            SnapshotReport.Value = string.Empty;
            this.ReportMessages.ResetToDefault();
        }
    }
    #endregion
}
