/*
 * Drives the commissioning of one segment through commands that are triggered in turn: start,
 * monitoring, snapshot, snapshot report, alarm limits and download, with cancel and restart able
 * to break in. Decorate binds each command to a handler. The handler builds a fresh sequence
 * context and runs the matching steps method as a coroutine, where every yield of WaitForResponse
 * parks the sequence until the child request or the given request identifier completes. State
 * moves between commands through fields: start picks the segment and locks direct communication,
 * the snapshot step keeps the logging report, and alarm limits and download read both. Cancel
 * waits for a running start or report generation by parking its request identifier in a shared
 * field, which those sequences resume when they end, and UnlockAndReset clears the per-run state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using Briririx.Adm.DeviceModel.Algorithms.Commissioning;
using Briririx.Adm.DeviceModel.Algorithms.Commissioning.AlarmLimitCalculator;
using Briririx.Adm.DeviceModel.Algorithms.Commissioning.ConfigurationSetter;
using Briririx.Adm.DeviceModel.Algorithms.Snapshot;
using Briririx.Adm.DeviceModel.Container.DmaSegment;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DmaStructure.Oscilloscope;
using Briririx.Adm.DeviceModel.Snapshot;
using Briririx.DataTypes;
using Briririx.DataTypes.RelayOutputReport;
using Briririx.DataTypes.Snapshot;
using Briririx.DataTypes.Snapshot.DataStore;
using Briririx.Services.Snapshot.Converter;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.DataAccessServiceProvider;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Infrastructure.ModuleTimerService;

namespace Briririx.Adm.DeviceModel.Container.Commissioning
{
    /// <summary>
    /// Session-only container that runs commissioning of one segment as a chain of commands: start,
    /// monitoring, snapshot, snapshot report, alarm limits, download and cancel. Each command runs
    /// as a coroutine sequence (in step form) that suspends at every wait until its child request
    /// finishes.
    /// </summary>
    [SessionOnlyContainer]
    public class CommissioningSegmentContainer : ProgessStatusCommandContainer
    {
        #region Data Objects

        /// <summary>
        /// Per-measurement commissioning containers of the segment; CalculateAlarmLimits sets the
        /// actual values of the signal level minimum, signal level maximum and jitter containers to
        /// NaN when no configured node is listed.
        /// </summary>
        public Commissioning_H1_U_Container H1_U;
        public Commissioning_H1_I_Container H1_I;
        public Commissioning_H1_DC_UNBALANCE_Container H1_DC_UNBALANCE;
        public Commissioning_H1_SIGNAL_LEVEL_MIN_Container H1_SIGNAL_LEVEL_MIN;
        public Commissioning_H1_SIGNAL_LEVEL_MAX_Container H1_SIGNAL_LEVEL_MAX;
        public Commissioning_H1_NOISE_LEVEL_Container H1_NOISE_LEVEL;
        public Commissioning_H1_JITTER_LEVEL_Container H1_JITTER_LEVEL;
        public Commissioning_H1_LL_NODE_MISSING H1_LL_NODE_MISSING;
        public Commissioning_H1_LL_NODE_UNKNOWN H1_LL_NODE_UNKNOWN;
        public Commissioning_A_H1_TRUNKALARM A_H1_TRUNKALARM;
        public Commissioning_A_H1_MODULE_MISMATCH A_H1_MODULE_MISMATCH;

        /// <summary>
        /// Module type A, copied from the selected segment's D_H1_MODULE_TYPE_A in
        /// CalculateAlarmLimits together with its applicability, then marked source-synchronized
        /// and not session-modified.
        /// </summary>
        [ProcessClassAttributes]
        public ParameterTemplates.System.C_H1_MODULE_TYPE_A C_H1_MODULE_TYPE_A;

        /// <summary>
        /// Module type B, filled the same way as type A from D_H1_MODULE_TYPE_B.
        /// </summary>
        [ProcessClassAttributes]
        public ParameterTemplates.System.C_H1_MODULE_TYPE_B C_H1_MODULE_TYPE_B;

        /// <summary>
        /// Fixed array of 32 node containers, sized by the attribute.
        /// </summary>
        [DataObjectContainerArray(32)]
        public CommissioningNodeContainer[] Node;

        /// <summary>
        /// Reset at the start of CalculateAlarmLimits; if it is still empty after the calculation,
        /// the NaN values are written.
        /// </summary>
        [NoConstraints]
        public ByteArrayDataObject ConfiguredNodesIndexList;

        /// <summary>
        /// Its Start command runs the download sequence, and its Progress is driven by
        /// write-multiple notifications.
        /// </summary>
        public CommissioningDownloadContainer Download;

        /// <summary>
        /// Segment tag, copied from the selected segment when start commissioning succeeds and
        /// flagged read-only then.
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "Commissioning.SegmentTag.Label", "901c8120-0dde-4526-abff-bb208f0d6a99", "Tag", "Device Model Parameter")]
        [NoConstraints]
        [ConstantHelp("Briririx.Adm.DeviceModel", "Commissioning.SegmentTag.Help", "c1960aa9-f6dd-4f1f-b376-7f16ee8ecaeb", "Segment Tag", "Device Model Parameter")]
        [VirtualDeviceParameter]
        public StringDataObject TAG;

        /// <summary>
        /// Writability and applicability depend on the fieldbus type through the named rule.
        /// </summary>
        [Dependency(typeof(ApplicableIfFieldbusTypeIsFFRule), new[] { "$.Management.C_FIELDBUS_TYPE" })]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Commissioning.NodeTagSelection.Label", "55ee11a1-4838-49ad-b446-5fb00143acad", "Shown Node Tag", "Device Model Parameter")]
        [DAWritable(FreezeSessionBeforeWrite = false)]
        [NoConstraints]
        public GenericNonExtendableEnumerationDataObject<NodeTagSelectionEnumList.NodeTagSelectionEnum> NodeTagSelection;

        /// <summary>
        /// Set to the localized default description each time a snapshot starts and copied into the
        /// snapshot when the report is generated; the regex accepts any text, line breaks included.
        /// </summary>
        [DAWritable]
        [NoConstraints]
        [ConstantStringValidationRegex("(.|\\n)*")]
        public StringDataObject SnapshotReportDescription;

        /// <summary>
        /// Serialized snapshot report, written by report generation and by download and turned into
        /// snapshot items whenever it is stored.
        /// </summary>
        [FireEventOnEveryWriteAccess]
        [NoConstraints]
        public StringDataObject SnapshotReport;

        /// <summary>
        /// Starts as not applicable; after a successful snapshot it becomes applicable only when
        /// the snapshot is not baseline capable, and its value is passed to Analyse.
        /// </summary>
        [DAWritable]
        [IsNotApplicable]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Commissioning.IgnoreAllReportWarnings.Label", "4db36af4-de14-4be6-8bf7-639f64b25639", "Ignore all report warnings", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "Commissioning.IgnoreAllReportWarnings.Help", "08dfd444-7d60-4b42-8d93-0f668f6da404", "Ignore all report warnings.", "Device Model Parameter")]
        [NoConstraints]
        public BooleanDataObject IgnoreAllReportWarnings;

        /// <summary>
        /// Reset when a snapshot starts and filled with the expert system results once the snapshot
        /// succeeds.
        /// </summary>
        [NoConstraints]
        public DiagnosisAnalysisResultArrayDataObject ReportMessages;

        /// <summary>
        /// Defaults to true; on a stationary device start commissioning ends canceled while this is
        /// true and the system is not yet commissioned, and it returns to true once that check
        /// passes.
        /// </summary>
        [ConstantHelp("Briririx.Adm.DeviceModel", "Commissioning.SystemBeforeSegmentCommissioning.Help", "264ac6f9-1fc0-442c-9abd-9c0bf5463e70", "Executes System Commissioning before Segment Commissioning.", "Device Model Parameter")]
        [NoConstraints]
        [ConstantBooleanDefault(true)]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Commissioning.SystemBeforeSegmentCommissioning.Label", "44cd0b5d-b0eb-4b86-b30c-fd4039838017", "Run System Commissioning", "Device Model Parameter")]
        [DAWritable]
        public BooleanDataObject SystemBeforeSegmentCommissioning;

        /// <summary>
        /// Reset when a snapshot starts, applicable only when oscilloscope recording is possible
        /// for the snapshot's nodes; when true, report generation records first.
        /// </summary>
        [NoConstraints]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Commissioning.RecordOsciShots.Label", "5c98b30f-edbd-4c30-b53f-3e0e3fa52904", "Create oscilloscope recordings", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "Commissioning.RecordOsciShots.Help", "af9764a5-2f2a-4533-8f04-96bac6b66e51", "Performs oscilloscope recordings for all detected field devices.", "Device Model Parameter")]
        [DAWritable]
        public BooleanDataObject DoOsciRecords;

        [NoConstraints]
        [DAWritable]
        public CommandDataObject StartCommissioning;

        [NoConstraints]
        [DAWritable]
        public CommandDataObject CancelCommissioning;

        [DAWritable]
        [NoConstraints]
        public CommandDataObject StartMonitoring;

        /// <summary>
        /// Writable only while the monitoring snapshot mode is false.
        /// </summary>
        [Dependency(typeof(DAWritableIfFalseRule), new[] { "$.Monitoring.SnapshotMode" })]
        [NoConstraints]
        [DAWritable]
        public CommandDataObject StartSnapshot;

        /// <summary>
        /// The nested rule below makes this command non-writable while an oscilloscope recording is
        /// locked and recordings are selected.
        /// </summary>
        [DAWritable]
        [Dependency(typeof(GenerateSnapshotReportDAWritableRule), new[] { "$.Oscilloscope.Recording.RecordingLocked", "DoOsciRecords" })]
        [NoConstraints]
        public CommandDataObject GenerateSnapshotReport;

        [DAWritable]
        [NoConstraints]
        public CommandDataObject CalculateAlarmLimits;

        /// <summary>
        /// Starts non-writable; writability is derived from the commissioning start time and, for
        /// each of four segments, its enable flag and commissioning date, tolerating arguments that
        /// do not exist. The handler stamps StartTime after each report, which feeds back into this
        /// rule.
        /// </summary>
        [DAWritable(Initial = false)]
        [NonExistingArgumentTolerantDependency(typeof(CommissioningRelayOutputRule), new[]
            {
                "$.Commissioning.StartTime",
                "$.Segment[0].General.C_H1_ENABLE", "$.Segment[0].General.RAW_DATA.COMMISSIONING_DATE",
                "$.Segment[1].General.C_H1_ENABLE", "$.Segment[1].General.RAW_DATA.COMMISSIONING_DATE",
                "$.Segment[2].General.C_H1_ENABLE", "$.Segment[2].General.RAW_DATA.COMMISSIONING_DATE",
                "$.Segment[3].General.C_H1_ENABLE", "$.Segment[3].General.RAW_DATA.COMMISSIONING_DATE"
            })]
        [ConstantLabel("Briririx.Adm.DeviceModel", "GenerateRelayOutputReport.Label", "fdbd30f3-3725-44d5-bca9-1f27e58f9d03", "Generate RO Report", "Label")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "GenerateRelayOutputReport.Help", "a115adef-8a6e-4f0b-83d0-7b24f28e2e59", "Generates commissioning settings for HD2-DM-A.RO", "Helptext")]
        [NoConstraints]
        public CommandDataObject GenerateRelayOutputReport;

        #endregion

        #region Fileds
        /// <summary>
        /// Localized default snapshot description, resolved through the resource manager at each
        /// snapshot start.
        /// </summary>
        private readonly LocalizedStringValue _snapshotReportDescription =
            new LocalizedStringValue("Briririx.Adm.DeviceModel", "Commissioning.SnapshotReportDescription", "515f07f7-1ac9-491c-826a-02310a40fa69", "Automatically recorded Snapshot from Commissioning Wizard.", "Default description of the automatically recorded Snapshot from Commissioning Wizard.");

        /// <summary>
        /// Kept for the container's whole life: download hands it the commissioned segment's
        /// snapshot, and the relay output report handler adds device data, serializes it and resets
        /// it.
        /// </summary>
        private readonly RelayOutputReportWriter _relayOutputReportWriter = new RelayOutputReportWriter();

        /// <summary>
        /// Taken from initData in Initialize and required to be non-null there.
        /// </summary>
        private string _sequenceDomain;
        private IResourceManager _resourceManager;
        private IExplicitDataObjectCommunicationServer _explicitCommServer;
        private ExplicitDataObjectCommunicationClient _explicitCommClient;
        private SnapshotStoreDeviceModel _snapshotStore;
        private IModuleTimerServer _moduleTimerServer;
        private IDatasetSessionManager _sessionManager;

        /// <summary>
        /// Session root resolved once in Initialize; the selected segment is set by a successful
        /// start and nulled again by UnlockAndReset.
        /// </summary>
        private CommissioningSessionBase _commissioningSession;
        private SegmentOnlineSessionContainer _selectedSegment;
        private AlarmLimitCalculator _alarmLimitCalculator;
        private AdmLoggingReport _loggingReport;
        /// <summary>
        /// Non-null only while start monitoring waits for initialization, so cancel can abort that
        /// wait.
        /// </summary>
        private CommissioningContainer.MonitoringInitializedSubscriber _monitoringInitializedSubscriber;

        /// <summary>
        /// Request identifier of the write-multiple download in progress, -1 otherwise; progress
        /// notifications carrying any other identifier are ignored.
        /// </summary>
        private int _downloadRequestIdentifier = -1;
        /// <summary>
        /// Request identifier of a cancel sequence parked until start or report generation ends, -1
        /// when none waits; there is room for a single parked cancel.
        /// </summary>
        private int _requestIdentifier = -1;
        /// <summary>
        /// True while report generation or start commissioning runs; cancel reads these to decide
        /// whether it must park.
        /// </summary>
        private bool _activeSegmentGenerateSnapshotReport;
        private bool _activeSegmentStartCommissioning;
        /// <summary>
        /// Set once start has passed its pre-checks; a second start while true fails the contract,
        /// and download, cancel and restart clear it.
        /// </summary>
        private bool _segmentCommissioningRunning;
        /// <summary>
        /// Set when direct communication was granted; UnlockAndReset releases only when this and
        /// IsLockOwner_ are both true.
        /// </summary>
        private bool _uiModeLocked;
        /// <summary>
        /// Set by cancel during report generation so the report is not serialized; cleared at the
        /// end of cancel.
        /// </summary>
        private bool _sequenceCanceled;
        /// <summary>
        /// Set when CalculateAlarmLimits has stored a non-baseline snapshot; it stops a second
        /// store there and makes download give the snapshot a new Id.
        /// </summary>
        private bool _reportWarningsNotIgnored;
        /// <summary>
        /// Passed to Analyse during report generation.
        /// </summary>
        private bool _expertSystemLicensed;

        #endregion

        public override void Decorate(String name, Boolean forceInternal, DecorationFinishedHandler initializationFinished, Boolean isSession)
        {
            base.Decorate(name, forceInternal, initializationFinished, isSession);
            // Each command is routed to one handler; Download.Start belongs to the nested download
            // container.
            StartCommissioning.ExecuteCommandEvent += SegmentStartCommissioningExecuteCommandEvent;
            CancelCommissioning.ExecuteCommandEvent += SegmentCancelCommissioningExecuteCommandEvent;
            StartMonitoring.ExecuteCommandEvent += SegmentStartMonitoringExecuteCommandEvent;
            StartSnapshot.ExecuteCommandEvent += SegmentStartSnapshotExecuteCommandEvent;
            Download.Start.ExecuteCommandEvent += SegmentDownloadStartExecuteCommandEvent;
            GenerateSnapshotReport.ExecuteCommandEvent += SegmentGenerateSnapshotReportExecuteCommandEvent;
            CalculateAlarmLimits.ExecuteCommandEvent += SegmentCalculateAlarmLimitsExecuteCommandEvent;
            GenerateRelayOutputReport.ExecuteCommandEvent += GenerateRelayOutputReportExecuteCommandEvent;
        }

        public override void Initialize(IDictionary initData)
        {
            base.Initialize(initData);

            // Each service is looked up by a fixed key; `as` gives null for a missing key or a
            // wrong type, which the checks below reject.
            _resourceManager = initData["ResourceManager"] as IResourceManager;
            _sequenceDomain = initData["SequenceDomain"] as string;
            _explicitCommServer = initData["ExplicitDataObjectCommunicationServer"] as IExplicitDataObjectCommunicationServer;
            _explicitCommClient = initData["ExplicitDataObjectCommunicationClient"] as ExplicitDataObjectCommunicationClient;
            _snapshotStore = initData["SnapshotDataStore"] as SnapshotStoreDeviceModel;
            _moduleTimerServer = initData["ModuleTimerServer"] as IModuleTimerServer;
            _sessionManager = initData["SessionManager"] as IDatasetSessionManager;

            DbC.RequireMemberNotNull(this, _resourceManager);
            DbC.RequireMemberNotNull(this, _sequenceDomain);
            DbC.RequireMemberNotNull(this, _explicitCommServer);
            DbC.RequireMemberNotNull(this, _explicitCommClient);
            DbC.RequireMemberNotNull(this, _snapshotStore);
            DbC.RequireMemberNotNull(this, _moduleTimerServer);
            DbC.RequireMemberNotNull(this, _sessionManager);

            // The commissioning session is the container of the current session, and the alarm
            // limit calculator is bound to its Commissioning container once, here.
            _commissioningSession = _sessionManager.SessionManager.Session.Container as CommissioningSessionBase;
            DbC.RequireMemberNotNull(this, _commissioningSession);
            _alarmLimitCalculator = new AlarmLimitCalculator(_commissioningSession.Commissioning);
        }

        /// <summary>
        /// Read when report generation analyses the logging report.
        /// </summary>
        public bool ExpertSystemLicensed
        {
            get{return _expertSystemLicensed;}
            set{ _expertSystemLicensed = value;}
        }

        #region Event Handling

        private void SegmentStartCommissioningExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // The argument is a 1-based segment number: "3" gives index 2. With no argument
            // segment 0 is used; non-numeric text throws in Convert, and numbers outside 1 to 4
            // fail the contract.
            var segmentIndex = 0;

            if (e.Argument != String.Empty)
            {
                segmentIndex = Convert.ToInt32(e.Argument) - 1;
                DbC.Require(this, (segmentIndex + 1 >= 1) && (segmentIndex + 1 <= 4), "Segment index out of range!");
            }
            // Each command run gets its own context in the shared sequence domain.
            var sequenceContext = new SequenceContext(_sequenceDomain);
            Sequence_SegmentStartCommissioning(sequenceContext, e.Command, segmentIndex);
        }

        private void SegmentCancelCommissioningExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            var sequenceContext = new SequenceContext(_sequenceDomain);
            Sequence_SegmentCancelCommissioning(sequenceContext);
        }

        private void SegmentStartMonitoringExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            var sequenceContext = new SequenceContext(_sequenceDomain);
            Sequence_SegmentStartMonitoring(sequenceContext, e.Command);
        }

        private void SegmentStartSnapshotExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            var sequenceContext = new SequenceContext(_sequenceDomain);
            Sequence_SegmentStartSnapshot(sequenceContext, e.Command);
        }

        private void SegmentDownloadStartExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            var sequenceContext = new SequenceContext(_sequenceDomain);
            Sequence_SegmentDownloadStart(sequenceContext, e.Command);
        }

        private void SegmentGenerateSnapshotReportExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            var sequenceContext = new SequenceContext(_sequenceDomain);
            Sequence_SegmentGenerateSnapshotReport(sequenceContext, e.Command);
        }

        private void SegmentCalculateAlarmLimitsExecuteCommandEvent(object sender, CommandExecutionEventArgs e) 
        {
            var sequenceContext = new SequenceContext(_sequenceDomain);
            Sequence_CalculateAlarmLimits(sequenceContext, e.Command);
        }
        
        private void GenerateRelayOutputReportExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // The writer is filled from device identification, DTM version, mobility and fieldbus
            // type; it is marked redundant only when the board redundancy equals RedundantBus.
            DbC.RequireMemberNotNull(this, _relayOutputReportWriter);

            _relayOutputReportWriter.SerialNumber = _commissioningSession.DeviceIdentification.SERIAL_NUMBER.Value;
            _relayOutputReportWriter.SoftwareRevision = _commissioningSession.DeviceIdentification.SW_REVISION.Value;
            _relayOutputReportWriter.DtmRevision = _commissioningSession.DtmInformation.Version.Value;
            _relayOutputReportWriter.IsMobile = _commissioningSession.General.IsMobile.Value;
            _relayOutputReportWriter.Date = DateTime.Now;
            _relayOutputReportWriter.Id = Guid.NewGuid();
            _relayOutputReportWriter.FieldbusType = _commissioningSession.Management.D_FIELDBUS_TYPE.Value;
            _relayOutputReportWriter.IsRedundant = (_commissioningSession.Board.D_BOARD_RED.Value == BoardRedEnumList.BoardRedEnum.RedundantBus);

            // DIP switch settings are generated from the data set above and the segments added
            // earlier by downloads.
            _relayOutputReportWriter.GenerateDipSwitchesSettings();

            // The serialized report goes to the snapshot store and the writer is reset; this
            // command completes at once, with no sequence.
            var report = RelayOutputReportReader.Serialize(_relayOutputReportWriter.SerializableReport);
            _snapshotStore.AddRelayOutputReport(report);
            _relayOutputReportWriter.Reset();

            // Stamping StartTime changes an argument of the rule that controls this command's
            // writability.
            _commissioningSession.Commissioning.StartTime.Value = DateTime.Now;

            e.Command.ExecutionFinishedWithSuccess();
        }

        #endregion

        /// <summary>
        /// Each [Sequence] wrapper hands its step enumerator to CoRoutine, which runs it to each
        /// yield and resumes it when the awaited response arrives.
        /// </summary>
        [Sequence]
        private void Sequence_SegmentStartCommissioning(SequenceContext context, CommandDataObject sender, Int32 segmentIndex)
        {
            CoRoutine.ExecuteSequenceFunction(context, Sequence_SegmentStartCommissioning_Steps(context, sender, segmentIndex));
        }

        /// <summary>
        /// Step form: each wait a yield.
        /// </summary>
        private IEnumerable Sequence_SegmentStartCommissioning_Steps(SequenceContext context, CommandDataObject sender, Int32 segmentIndex)
        {
            // Marquee progress and a cleared status are set before the first wait.
            Progress.IsMarquee = true;
            Progress.Value = 50;
            Status.ResetToDefault();

            // The module timer synchronization uses this sequence's own request identifier, so the
            // next yield waits for it.
            _moduleTimerServer.SynchronizeRequest(context.RequestIdentifier);
            yield return context.WaitForResponse();

            // On a stationary device RAW_DATA is read first, so IsCommissioned reflects the device
            // before the decision below.
            if (!_commissioningSession.General.IsMobile.Value)
            {
                _explicitCommServer.Sequence_ReadDataObjectRequest(context.NewChild(), _commissioningSession.General.RAW_DATA);
                yield return context.WaitForResponse();

                if (context.ExecutionResult.IsSuccessful())
                {
                    // Go on when the system is already commissioned or system-first is off; the
                    // option then returns to its default. Otherwise the command ends canceled,
                    // leaving the result and the running flag untouched.
                    if (_commissioningSession.General.IsCommissioned.Value || !SystemBeforeSegmentCommissioning.Value)
                    {
                        SystemBeforeSegmentCommissioning.ResetToDefault();
                    }
                    else
                    {
                        // cancelation without error
                        sender.ExecutionCanceled();
                        yield break;
                    }
                }
                else
                {
                    // transfer error
                    _commissioningSession.Commissioning.CommissioningResult.Value = CommissioningResultEnumList.CommissioningResultEnum.Error;
                    sender.ExecutionFinishedWithError();
                    yield break;
                }
            }

            // The guard comes after the pre-checks, so an early cancel or read error never sets
            // the running flag.
            DbC.Require(this, !_segmentCommissioningRunning, "Segment Commissioning already started");
            _segmentCommissioningRunning = true;

            // Marks start as active; a cancel arriving from here on parks until the end of this
            // method.
            _activeSegmentStartCommissioning = true;

            // A mobile device only records the start time; a stationary one enables the segment
            // and writes the flag to the device, without checking that write's result.
            if (_commissioningSession.General.IsMobile.Value)
            {
                _commissioningSession.Commissioning.StartTime.Value = DateTime.Now;
            }
            else
            {
                _commissioningSession.Segment_[segmentIndex].General.C_H1_ENABLE.SetVariantValueAndFlags(new BooleanValue(true), EDataObjectFlags.NoFlags, EDataObjectFlags.SourceSynchronousFlag);
                _explicitCommServer.Sequence_WriteDataObjectRequest(context.NewChild(), _commissioningSession.Segment_[segmentIndex].General.C_H1_ENABLE);
                yield return context.WaitForResponse();
            }

            // Direct communication is requested for the segment id converted from the index, with
            // 5000 as the last argument; the result decides success of the whole start.
            _commissioningSession.UIMode_.Sequence_RequestDirectCommunication(context.NewChild(), SegmentEnumHelper.ConvertFromSegmentId(segmentIndex), true, true, 5000);
            yield return context.WaitForResponse();

            // On success the segment is selected, its tag is shown read-only, node tagging is
            // reset and the result goes back to Undefined so a later cancel can mark it Canceled.
            if (context.ExecutionResult.IsSuccessful())
            {
                _uiModeLocked = true;
                _selectedSegment = _commissioningSession.Segment_[segmentIndex];
                TAG.SetVariantValueAndFlags(new StringValue(_selectedSegment.General.Tag.Value), EDataObjectFlags.NoFlags,
                                                     EDataObjectFlags.ReadOnlyFlag | EDataObjectFlags.SourceSynchronousFlag);
                _commissioningSession.Commissioning.NodeTagging.ResetSegmentNodeTaggingValues();
                _commissioningSession.Commissioning.CommissioningResult.Value = CommissioningResultEnumList.CommissioningResultEnum.Undefined;
                sender.ExecutionFinishedWithSuccess();
            }
            else
            {
                sender.ExecutionFinishedWithError();
            }

            // The flag is cleared before a parked cancel resumes, so that cancel sees start as
            // finished.
            _activeSegmentStartCommissioning = false;

            // The identifier is reset to -1 before resuming, so the same cancel is never resumed
            // twice.
            if (_requestIdentifier != -1)
            {
                var id = _requestIdentifier;
                _requestIdentifier = -1;
                CoRoutine.ContinueSequence(id);
            }
        }

        [Sequence]
        private void Sequence_SegmentStartMonitoring(SequenceContext context, CommandDataObject sender)
        {
            CoRoutine.ExecuteSequenceFunction(context, Sequence_SegmentStartMonitoring_Steps(context, sender));
        }

        /// <summary>
        /// Step form: each wait a yield.
        /// </summary>
        private IEnumerable Sequence_SegmentStartMonitoring_Steps(SequenceContext context, CommandDataObject sender)
        {
            Progress.IsMarquee = true;
            Progress.Value = 50;
            Status.ResetToDefault();

            _moduleTimerServer.SynchronizeRequest(context.RequestIdentifier);
            yield return context.WaitForResponse();

            // Node tag monitoring is ended before its tag list is handed to snapshot monitoring.
            _commissioningSession.Commissioning.NodeTagging.Sequence_CancelNodeTagMonitoring(context.NewChild(), null);
            yield return context.WaitForResponse();

            // preparing node monitoring and wait for init
            _commissioningSession.Snapshot.NodesTagList = _commissioningSession.Commissioning.NodeTagging.FieldDeviceTagInfoList;

            // The subscriber completes this request identifier when snapshot monitoring is
            // initialized; it is kept in a field meanwhile so cancel can abort the wait.
            _monitoringInitializedSubscriber = new CommissioningContainer.MonitoringInitializedSubscriber(_commissioningSession.Snapshot);
            _monitoringInitializedSubscriber.WaitForInit(context.RequestIdentifier);

            yield return context.WaitForResponse();

            _monitoringInitializedSubscriber = null;

            sender.ExecutionFinishedWithSuccess();
        }
        
        [Sequence]
        private void Sequence_SegmentStartSnapshot(SequenceContext context, CommandDataObject sender)
        {
            CoRoutine.ExecuteSequenceFunction(context, Sequence_SegmentStartSnapshot_Steps(context, sender));
        }

        /// <summary>
        /// Step form: each wait a yield.
        /// </summary>
        private IEnumerable Sequence_SegmentStartSnapshot_Steps(SequenceContext context, CommandDataObject sender)
        {
            // Polls until a read succeeds with D_DATA_STORAGE_STATE false; while the state is true
            // the read repeats at once with no delay, and a failed read ends the command with an
            // error.
            while (true)
            {
                _explicitCommServer.Sequence_ReadMultipleDataObjectsRequest(context.NewChild(), 0, _commissioningSession.Configuration.D_DATA_STORAGE_STATE, _commissioningSession.Configuration.D_ST_REV);
                yield return context.WaitForResponse();

                if (context.ExecutionResult.IsSuccessful() && !_commissioningSession.Configuration.D_DATA_STORAGE_STATE.Value)
                    break;

                if (!context.ExecutionResult.IsSuccessful())
                {
                    _commissioningSession.Commissioning.CommissioningResult.Value = CommissioningResultEnumList.CommissioningResultEnum.Error;
                    sender.ExecutionFinishedWithError();
                    yield break;
                }
            }

            // Report-related values are set back before a new snapshot, with the description
            // prefilled from the localized default.
            String snapshotId = _resourceManager.GetString(_snapshotReportDescription.Value);

            SnapshotReportDescription.SetVariantValueAndFlags(new StringValue(snapshotId), EDataObjectFlags.NoFlags,
                                                              EDataObjectFlags.SourceSynchronousFlag);
            IgnoreAllReportWarnings.ResetToDefault();
            ReportMessages.ResetToDefault();
            SnapshotReport.ResetToDefault();
            DoOsciRecords.ResetToDefault();

            // The waiter starts Snapshot.StartSnapshot and completes this request identifier when
            // that command finishes.
            var startSnapshotWaiter = new CoroutineCommandWaiter();
            startSnapshotWaiter.StartCommandAndWaitFinishedRequest(context.RequestIdentifier, _commissioningSession.Snapshot.StartSnapshot);
            yield return context.WaitForResponse();

            if (_commissioningSession.Snapshot.StartSnapshot.State == ECommandState.FinishedWithSuccess)
            {
                // The AdmReport is kept for report generation, alarm limits and download; a
                // baseline capable snapshot makes IgnoreAllReportWarnings not applicable.
                _loggingReport = _commissioningSession.Snapshot.AdmReport;

                ReportMessages.SetExpertSystemMessages(_loggingReport.ExpertSystemResult);
                IgnoreAllReportWarnings.IsNotApplicable = _loggingReport.Snapshot.IsBaselineCapable;

                DoOsciRecords.IsApplicable = SnapshotOscilloscopeContainer.OsciRecordingPossible(_loggingReport.Snapshot.Segment.Nodes);

                // Snapshot monitoring is stopped before the command reports success.
                _commissioningSession.Snapshot.Sequence_KillMonitoring(context.NewChild());
                yield return context.WaitForResponse();

                sender.ExecutionFinishedWithSuccess();
            }
            else
            {
                // The result becomes Error only when the snapshot finished with an error; in any
                // other state the result stays as it was, but the command still ends with an
                // error.
                if (_commissioningSession.Snapshot.StartSnapshot.State == ECommandState.FinishedWithError)
                    _commissioningSession.Commissioning.CommissioningResult.Value = CommissioningResultEnumList.CommissioningResultEnum.Error;

                sender.ExecutionFinishedWithError();
            }
        }

        [Sequence]
        private void Sequence_SegmentGenerateSnapshotReport(SequenceContext context, CommandDataObject sender)
        {
            CoRoutine.ExecuteSequenceFunction(context, Sequence_SegmentGenerateSnapshotReport_Steps(context, sender));
        }

        /// <summary>
        /// Step form: each wait a yield.
        /// </summary>
        private IEnumerable Sequence_SegmentGenerateSnapshotReport_Steps(SequenceContext context, CommandDataObject sender)
        {
            // A snapshot must have succeeded first, since the logging report is set there.
            DbC.RequireMemberNotNull(this, context, _loggingReport);

            // Marks report generation as active for cancel.
            _activeSegmentGenerateSnapshotReport = true;
            // Analysis uses the current ignore-warnings choice and the licence flag; the snapshot
            // then gets the user's description and is flagged as a commissioning run.
            _loggingReport.Analyse(IgnoreAllReportWarnings.Value, _expertSystemLicensed, null, _resourceManager);
            _loggingReport.Snapshot.Description = SnapshotReportDescription.Value;
            _loggingReport.Snapshot.IsCommissioningRun = true;

            // Optional oscilloscope recordings for the snapshot's nodes, passing the current
            // segment id as invariant-culture text.
            if (DoOsciRecords.Value)
            {
                _commissioningSession.Snapshot.SnapshotOscilloscope.Sequence_GenerateOsciRecords(context.NewChild(),
                                                                                   _commissioningSession.Oscilloscope.RecordSettings,
                                                                                   _commissioningSession.Oscilloscope.Recording, this,
                                                                                   _loggingReport.Snapshot.Segment.Nodes,
                                                                                   _commissioningSession.UIMode_.SegmentId_.Value.ToString(CultureInfo.InvariantCulture),
                                                                                   _commissioningSession.Management.D_FIELDBUS_TYPE.Value);
                yield return context.WaitForResponse();
            }

            // When cancel arrived during recording, the report is not serialized and
            // SnapshotReport keeps its reset value, yet the command still ends with success.
            if (!_sequenceCanceled)
                SnapshotReport.Value = SnapshotReader.Serialize(_loggingReport.Snapshot.SerializableReport);

            sender.ExecutionFinishedWithSuccess();

            _activeSegmentGenerateSnapshotReport = false;

            // Resumes a cancel parked while the report was generated.
            if (_requestIdentifier != -1)
            {
                var id = _requestIdentifier;
                _requestIdentifier = -1;
                CoRoutine.ContinueSequence(id);
            }
        }

        [Sequence]
        private void Sequence_CalculateAlarmLimits(SequenceContext context, CommandDataObject sender)
        {
            CoRoutine.ExecuteSequenceFunction(context, Sequence_CalculateAlarmLimits_Steps(context, sender));
        }

        /// <summary>
        /// Step form: each wait a yield.
        /// </summary>
        private IEnumerable Sequence_CalculateAlarmLimits_Steps(SequenceContext context, CommandDataObject sender)
        {
            // Needs a snapshot from the snapshot step and a segment selected by start.
            DbC.RequireMemberNotNull(this, _loggingReport, _relayOutputReportWriter, _selectedSegment);

            // Download progress and the node index list are cleared before the calculation refills
            // them.
            Download.Progress.ResetToDefault();
            ConfiguredNodesIndexList.ResetToDefault();

            _moduleTimerServer.SynchronizeRequest(context.RequestIdentifier);
            yield return context.WaitForResponse();

            // Limits are computed from the snapshot into the Commissioning container the
            // calculator was built with.
            _alarmLimitCalculator.CalculateAlarmLimits(_loggingReport.Snapshot);

            C_H1_MODULE_TYPE_A.Value = _selectedSegment.Module.D_H1_MODULE_TYPE_A.Value;
            C_H1_MODULE_TYPE_A.IsNotApplicable = _selectedSegment.Module.D_H1_MODULE_TYPE_A.IsNotApplicable;
            C_H1_MODULE_TYPE_A.IsSourceSynchronized = true;
            C_H1_MODULE_TYPE_A.IsSessionModified = false;

            C_H1_MODULE_TYPE_B.Value = _selectedSegment.Module.D_H1_MODULE_TYPE_B.Value;
            C_H1_MODULE_TYPE_B.IsNotApplicable = _selectedSegment.Module.D_H1_MODULE_TYPE_B.IsNotApplicable;
            C_H1_MODULE_TYPE_B.IsSourceSynchronized = true;
            C_H1_MODULE_TYPE_B.IsSessionModified = false;

            // With no configured node, the measured minimum and maximum signal level and maximum
            // jitter are set to NaN.
            if (ConfiguredNodesIndexList.Value.Length == 0)
            {
                H1_SIGNAL_LEVEL_MIN.ActualMinimum.Value = Double.NaN;
                H1_SIGNAL_LEVEL_MAX.ActualMaximum.Value = Double.NaN;
                H1_JITTER_LEVEL.ActualMaximum.Value = Double.NaN;
            }

            // A baseline capable snapshot ends with success and allows download. Otherwise the
            // first call stores the snapshot report with its warnings, later calls skip that
            // store, and every such call ends canceled with result NoBaseline.
            if (_loggingReport.Snapshot.IsBaselineCapable)
            {
                sender.ExecutionFinishedWithSuccess();
                yield break;
            }
            else if (!_reportWarningsNotIgnored)
            {
                _reportWarningsNotIgnored = true;

                var snapshotItems = SnapshotConverter.CreateSnapshotItems(SnapshotReport.Value);
                _snapshotStore.Sequence_AddSnapshotReport(context.NewChild(), snapshotItems);
                yield return context.WaitForResponse();
            }

            _commissioningSession.Commissioning.CommissioningResult.Value = CommissioningResultEnumList.CommissioningResultEnum.NoBaseline;
            sender.ExecutionCanceled();
        }

        [Sequence]
        private void Sequence_SegmentDownloadStart(SequenceContext context, CommandDataObject sender)
        {
            CoRoutine.ExecuteSequenceFunction(context, Sequence_SegmentDownloadStart_Steps(context, sender));
        }

        /// <summary>
        /// Step form: each wait a yield.
        /// </summary>
        private IEnumerable Sequence_SegmentDownloadStart_Steps(SequenceContext context, CommandDataObject sender)
        {
            // Download rejects a snapshot that is not baseline capable through this contract.
            DbC.RequireMemberNotNull(this, _loggingReport, _selectedSegment);
            DbC.Require(this, _loggingReport.Snapshot.IsBaselineCapable, "Snapshot is not baseline capable!");

            // The result is preset to Error, so every path that does not reach SegmentSuccessful
            // below leaves Error.
            _commissioningSession.Commissioning.CommissioningResult.Value = CommissioningResultEnumList.CommissioningResultEnum.Error;

            Boolean mobile = _commissioningSession.General.IsMobile.Value;

            // On a stationary device the segment is disabled on the device before its
            // configuration is written.
            if (!mobile)
            {
                _selectedSegment.General.C_H1_ENABLE.SetVariantValueAndFlags(new BooleanValue(false), EDataObjectFlags.NoFlags, EDataObjectFlags.SourceSynchronousFlag);
                _explicitCommServer.Sequence_WriteDataObjectRequest(context.NewChild(), _selectedSegment.General.C_H1_ENABLE);
                yield return context.WaitForResponse();
            }

            // The setter yields the data objects to write; the session is unfrozen if needed and
            // applied before they are sent.
            var setter = new SegmentConfigurationSetter(this);
            var dataObjects = setter.SetConfiguration(_selectedSegment, mobile);
           
            if(_sessionManager.SessionManager.Frozen)_sessionManager.SessionManager.Unfreeze();
            _sessionManager.SessionManager.Apply();

            Sequence_WriteMultipleDataObjects(context.NewChild(), dataObjects);
            yield return context.WaitForResponse();

            // The cleanup command runs only when ready; if it is skipped, the result checked next
            // is still that of the configuration write.
            if (context.ExecutionResult.IsSuccessful())
            {
                if (_selectedSegment.Reset.RemoveAllInactiveUnconfiguredNodesInternal.IsReady)
                {
                    var activeSegmentRemoveAllInactiveUnconfiguredNodesWaiter = new CoroutineCommandWaiter();
                    activeSegmentRemoveAllInactiveUnconfiguredNodesWaiter.StartCommandAndWaitFinishedRequest(context.RequestIdentifier, _selectedSegment.Reset.RemoveAllInactiveUnconfiguredNodesInternal);
                    yield return context.WaitForResponse();
                }

                if (context.ExecutionResult.IsSuccessful())
                {
                    // The relay output writer receives this segment's snapshot, the baseline
                    // report and commissioning date are stored in the segment, and the session is
                    // applied again.
                    _relayOutputReportWriter.SetSegment(_loggingReport.Snapshot);
                    _selectedSegment.MeasuredData.BaselineReport.Value = SnapshotReader.Serialize(_loggingReport.Snapshot.SerializableReport);
                    _selectedSegment.General.RAW_DATA.COMMISSIONING_DATE.Value = DateTime.Now;

                    if (_sessionManager.SessionManager.Frozen) _sessionManager.SessionManager.Unfreeze();
                    _sessionManager.SessionManager.Apply();

                    // A stationary device gets RAW_DATA and then the enable flag written back;
                    // SegmentSuccessful is set only when both writes succeed, while a mobile
                    // device gets it directly.
                    if (!mobile)
                    {
                        _explicitCommServer.Sequence_WriteDataObjectRequest(context.NewChild(), _selectedSegment.General.RAW_DATA);
                        yield return context.WaitForResponse();

                        if (context.ExecutionResult.IsSuccessful())
                        {
                            _selectedSegment.General.C_H1_ENABLE.SetVariantValueAndFlags(new BooleanValue(true), EDataObjectFlags.NoFlags, EDataObjectFlags.SourceSynchronousFlag);
                            _explicitCommServer.Sequence_WriteDataObjectRequest(context.NewChild(), _selectedSegment.General.C_H1_ENABLE);
                            yield return context.WaitForResponse();

                            if (context.ExecutionResult.IsSuccessful())
                                _commissioningSession.Commissioning.CommissioningResult.Value = CommissioningResultEnumList.CommissioningResultEnum.SegmentSuccessful;
                        }
                    }
                    else
                    {
                        _commissioningSession.Commissioning.CommissioningResult.Value = CommissioningResultEnumList.CommissioningResultEnum.SegmentSuccessful;
                    }
                }
            }

            // When alarm limits already stored this snapshot, it gets a new Id and is serialized
            // again, so the report stored below carries a different Id.
            if (_reportWarningsNotIgnored)
            {
                _loggingReport.Snapshot.Id = Guid.NewGuid();

                SnapshotReport.Value = SnapshotReader.Serialize(_loggingReport.Snapshot.SerializableReport);
            }

            // The snapshot report is stored whatever the outcome, then the lock and per-run state
            // are cleared; the command reports success even with result Error, as the outcome
            // lives in CommissioningResult.
            var snapshotItems = SnapshotConverter.CreateSnapshotItems(SnapshotReport.Value);
            _snapshotStore.Sequence_AddSnapshotReport(context.NewChild(), snapshotItems);
            yield return context.WaitForResponse();

            Sequence_UnlockAndReset(context.NewChild());
            yield return context.WaitForResponse();

            sender.ExecutionFinishedWithSuccess();

            // The running flag is cleared last, after unlocking has finished.
            _segmentCommissioningRunning = false;
        }

        [Sequence]
        private void Sequence_WriteMultipleDataObjects(SequenceContext context, IDataObjectBase[] dataObjects)
        {
            CoRoutine.ExecuteSequenceFunction(context, Sequence_WriteMultipleDataObjects_Steps(context, dataObjects));
        }

        /// <summary>
        /// Step form: each wait a yield.
        /// </summary>
        private IEnumerable Sequence_WriteMultipleDataObjects_Steps(SequenceContext context, IDataObjectBase[] dataObjects)
        {
            // A null array fails the contract; an empty or fully access-denied list writes nothing
            // and sets no sequence result.
            DbC.RequireParameterNotNull(this, dataObjects);

            if (dataObjects.Length > 0)
            {
                var accessableDataObjects = GetAccessibleDataObjects(dataObjects);

                if (accessableDataObjects.Length > 0)
                {
                    // The progress handler is subscribed only for this request, and the identifier
                    // stored here lets it ignore notifications of other requests.
                    _explicitCommClient.WriteMultipleProgressNotification += SegmentReadWriteMultipleProgressNotification;
                    _downloadRequestIdentifier = context.RequestIdentifier;

                    _explicitCommServer.Sequence_WriteMultipleDataObjectsRequest(context.NewChild(), _downloadRequestIdentifier, accessableDataObjects); //asynchronous request
                    yield return context.WaitForResponse(); //wait for end of request

                    // After the write, the handler is detached and the child's result becomes this
                    // sequence's result.
                    _downloadRequestIdentifier = -1;
                    _explicitCommClient.WriteMultipleProgressNotification -= SegmentReadWriteMultipleProgressNotification;
                    context.SetSequenceResult(context.ExecutionResult.Result);
                }
            }
        }

        /// <summary>
        /// Public, so it can run without the CancelCommissioning command; that command is finished
        /// at the end only when it is running.
        /// </summary>
        [Sequence]
        public void Sequence_SegmentCancelCommissioning(SequenceContext context)
        {
            CoRoutine.ExecuteSequenceFunction(context, Sequence_SegmentCancelCommissioning_Steps(context));
        }

        /// <summary>
        /// Step form: each wait a yield.
        /// </summary>
        private IEnumerable Sequence_SegmentCancelCommissioning_Steps(SequenceContext context)
        {
            // Without an active run nothing is undone, but an Undefined result still becomes
            // Canceled.
            if (_segmentCommissioningRunning)
            {
                // Parks this cancel until start commissioning resumes it at its end.
                if (_activeSegmentStartCommissioning)
                {
                    _requestIdentifier = context.RequestIdentifier;
                    yield return context.WaitForResponse();
                }

                // Node tagging, any pending monitoring initialization and snapshot monitoring are
                // stopped in this order.
                _commissioningSession.Commissioning.NodeTagging.Sequence_CancelNodeTagMonitoring(context.NewChild(), null);
                yield return context.WaitForResponse();

                if (_monitoringInitializedSubscriber != null)
                    _monitoringInitializedSubscriber.Cancel();
                
                _commissioningSession.Snapshot.Sequence_KillMonitoring(context.NewChild());
                yield return context.WaitForResponse();

                // During report generation the cancel flag is set, a recording is canceled unless
                // CancelRecording is already running, and this cancel then parks until report
                // generation resumes it.
                if (_activeSegmentGenerateSnapshotReport)
                {
                    _sequenceCanceled = true;

                    //Cancel running oscilloscope recording if needed
                    if (_commissioningSession.Oscilloscope.Recording.CancelRecording.State != ECommandState.Running)
                    {
                        var cancelWaiter = new CoroutineCommandWaiter();
                        cancelWaiter.StartCommandAndWaitFinishedRequest(context.RequestIdentifier, _commissioningSession.Oscilloscope.Recording.CancelRecording);
                        yield return context.WaitForResponse();
                    }

                    _requestIdentifier = context.RequestIdentifier;
                    yield return context.WaitForResponse();
                }

                // Releases the lock and clears the per-run state before the flags are reset.
                Sequence_UnlockAndReset(context.NewChild());
                yield return context.WaitForResponse();

                _segmentCommissioningRunning = false;
                _sequenceCanceled = false;
            }

            // Any result other than Undefined, such as Error or NoBaseline, is kept.
            if (_commissioningSession.Commissioning.CommissioningResult.Value == CommissioningResultEnumList.CommissioningResultEnum.Undefined)
                _commissioningSession.Commissioning.CommissioningResult.Value = CommissioningResultEnumList.CommissioningResultEnum.Canceled;

            if(CancelCommissioning.State == ECommandState.Running) CancelCommissioning.ExecutionFinishedWithSuccess();
        }

        [Sequence]
        public void Sequence_RestartCommissioning(SequenceContext context)
        {
            CoRoutine.ExecuteSequenceFunction(context, Sequence_RestartCommissioning_Steps(context));
        }

        /// <summary>
        /// Step form: each wait a yield.
        /// </summary>
        private IEnumerable Sequence_RestartCommissioning_Steps(SequenceContext context)
        {
            // Restart only unlocks and clears the running flag; unlike cancel it stops no
            // monitoring and leaves the result unchanged.
            if (_segmentCommissioningRunning)
            {
                Sequence_UnlockAndReset(context.NewChild());
                yield return context.WaitForResponse();

                _segmentCommissioningRunning = false;
            }
        }

        [Sequence]
        private void Sequence_UnlockAndReset(SequenceContext context)
        {
            CoRoutine.ExecuteSequenceFunction(context, Sequence_UnlockAndReset_Steps(context));
        }

        /// <summary>
        /// Step form: each wait a yield.
        /// </summary>
        private IEnumerable Sequence_UnlockAndReset_Steps(SequenceContext context)
        {
            // Direct communication is released only when this container took the lock and still
            // owns it; the per-run state is cleared either way.
            if (_commissioningSession.UIMode_.IsLockOwner_.Value && _uiModeLocked)
            {
                _commissioningSession.UIMode_.Sequence_ReleaseDirectCommunication(context.NewChild());
                yield return context.WaitForResponse();
            }

            _selectedSegment = null;
            _loggingReport = null;
            _reportWarningsNotIgnored = false;
        }

        /// <summary>
        /// Valid only between a successful start and the next UnlockAndReset; otherwise the
        /// contract fails.
        /// </summary>
        public SegmentOnlineSessionContainer SelectedSegment
        {
            get
            {
                DbC.RequireMemberNotNull(this, _selectedSegment);

                return _selectedSegment;
            }
        }

        private void SegmentReadWriteMultipleProgressNotification(Int32 clientRef, Int32 totalTransactions, Int32 finishedTransactions)
        {
            // A notification of 40 total and 10 finished transactions for the current request sets
            // Max 40 and Value 10.
            if (_downloadRequestIdentifier == clientRef)
            {
                Download.Progress.Max = (UInt32)totalTransactions;
                Download.Progress.Value = (UInt32)finishedTransactions;
            }
        }

        private IDataObjectBase[] GetAccessibleDataObjects(IDataObjectBase[] dataObjects)
        {
            DbC.RequireParameterNotNull(this, dataObjects);

            // The copy keeps the input order and each pass removes one matching entry, so
            // duplicates of a denied object are all removed.
            var result = new List<IDataObjectBase>(dataObjects);
            foreach (var correctedDO in dataObjects)
                if (correctedDO.IsDeviceAccessDenied)
                    result.Remove(correctedDO);

            return result.ToArray();
        }

        /// <summary>
        /// Argument 0 is the oscilloscope RecordingLocked flag and argument 1 is DoOsciRecords, in
        /// the attribute's order.
        /// </summary>
        public class GenerateSnapshotReportDAWritableRule : ArgumentListeningDependencyBase
        {
            public override void PerformDbCChecks()
            {
                // Requires exactly two boolean sources and a command as the target.
                DbC.Require(this, Arguments.Length == 2, "GenerateSnapshotReportDAWritableRule requires two arguments");
                DbC.Require(this, Arguments[0] is BooleanDataObject, "Source data objects shall be of type BooleanDataObject");
                DbC.Require(this, Arguments[1] is BooleanDataObject, "Source data objects shall be of type BooleanDataObject");
                DbC.Require(this, DataObject is CommandDataObject, "Target data objects shall be of type BooleanDataObject");
            }

            public override Boolean Calculatable()
            {
                // Always calculable, so the rule is evaluated whenever its arguments change.
                return true;
            }

            public override void Calculate(object sender)
            {
                var recordingLocked = ((BooleanDataObject)Arguments[0]);
                var osciRecordsSelected = ((BooleanDataObject)Arguments[1]);
                // Recordings applicable and selected with recording locked makes the command
                // non-writable; if any of the three is false, it is writable.
                if (osciRecordsSelected.IsApplicable && (osciRecordsSelected.Value && recordingLocked.Value))
                    ((IDataObjectStateWritable)DataObject).IsDAWritable = false;
                else
                    ((IDataObjectStateWritable)DataObject).IsDAWritable = true;
            }
        }
    }
}
