/*
 * Runs a multi-step snapshot of the field segment as a session-only container whose start, cancel
 * and restart commands are bound in Decorate and routed into coroutine sequences. Initialize takes
 * its services from the init dictionary, and Activate must then supply the main port and online
 * session before any sequence runs, because the sequences dereference both. Starting a snapshot
 * can switch communication on, loops device step commands with state polling and reads each step,
 * builds and analyses a report, and can add oscilloscope records before restoring the earlier
 * communication state. The fields _active, _canceled and _requestIdentifier are shared between the
 * create and cancel sequences: cancel raises the flag, parks its request id, and is resumed by the
 * create sequence once that sequence has cleaned up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using Briririx.Adm.DeviceModel.DmaStructure.Oscilloscope;
using Briririx.Adm.DeviceModel.Snapshot;
using Briririx.DataTypes;
using Briririx.DataTypes.Fdh1;
using Briririx.DataTypes.Snapshot;
using Briririx.DataTypes.Snapshot.DataStore;
using Briririx.Fdh1.DeviceModel.Online;
using Briririx.Fdh1.DeviceModel.Snapshot;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.Logging;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Infrastructure.ModuleTimerService;

namespace Briririx.Fdh1.DeviceModel.Structure
{
    [SessionOnlyContainer()]
    public class SegmentSnapshotCreationSessionContainer : SegmentSnapshotCreationContainer
    {
        #region DataObjects

        [NoConstraints]
        public BooleanDataObject IsConnected;

        /// <summary>
        /// Defaults to true; when set, the start command switches communication on before
        /// recording, and the earlier communication state is restored afterwards either way.
        /// </summary>
        [NoConstraints]
        [DAWritable]
        [ConstantBooleanDefault(true)]
        [ConstantLabel("Briririx.Fdh1.DeviceModel.Strings",
                       "Snapshot.ReadDeviceInfo.Label",
                       "1ad23dae-adfe-47d3-b38b-c93521723d58",
                       "Read device info",
                       "Device Model Parameter")]
        [ConstantHelp("Briririx.Fdh1.DeviceModel.Strings",
                      "Snapshot.ReadDeviceInfo.Help",
                      "12f55d29-cf52-4113-ba3c-8dc3661fa6d1",
                      "Read info of all detected field devices.",
                      "Device Model Parameter")]
        public BooleanDataObject ReadDeviceInfo;

        /// <summary>
        /// When set, a successful run also generates oscilloscope records for the nodes of the
        /// finished report's segment before the report is handed back.
        /// </summary>
        [NoConstraints]
        [DAWritable]
        [ConstantLabel("Briririx.Adm.DeviceModel",
                       "Commissioning.RecordOsciShots.Label",
                       "1534a1f5-0b1f-4d72-9c15-71364d02006c",
                       "Create oscilloscope recordings",
                       "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel",
                      "Commissioning.RecordOsciShots.Help",
                      "763b80fa-b364-474f-9e49-2ba879a80edd",
                      "Performs oscilloscope recordings for all detected field devices.",
                      "Device Model Parameter")]
        public BooleanDataObject DoOsciRecords;

        /// <summary>
        /// Holds the serialized report after a successful start command; it is reset to default
        /// when a run begins and set to an empty string by cancel.
        /// </summary>
        [NoConstraints]
        public StringDataObject RecordedSnapshot;

        /// <summary>
        /// Starts at enumeration index 0; the start command sets it to Failed at once and only
        /// overwrites it on success, cancel or a failed restore step.
        /// </summary>
        [NoConstraints]
        [ConstantEnumerationDefault(0)]
        public GenericNonExtendableEnumerationDataObject<SnapshotResultEnum> SnapshotResult;

        /// <summary>
        /// Writable only while IsConnected is true.
        /// </summary>
        [NoConstraints]
        [DAWritable]
        [Dependency(typeof(DAWritableIfTrueRule), new[] { "IsConnected" })]
        [ConstantLabel("Briririx.Adm.DeviceModel",
                       "StartSnapshot.Label",
                       "1cb11db1-e086-4be8-86a9-3f4bf73b5820",
                       "Start Snapshot",
                       "Starts the Snapshot function")]
        [ConstantHelp("Briririx.Adm.DeviceModel",
                      "StartSnapshot.Help",
                      "e4f4bb52-f34d-4e8a-9140-a29ffafc6bbf",
                      "Start collecting snapshot data.",
                      "StartSnapshot Helptext")]
        public CommandDataObject StartSnapshot;

        /// <summary>
        /// Has no dependency rule, so unlike start and restart it stays writable when disconnected.
        /// </summary>
        [NoConstraints]
        [DAWritable]
        [ConstantLabel("Briririx.Adm.DeviceModel",
                       "CancelSnapshot.Label",
                       "9a3eb29b-ad5a-4689-8ef0-92550b750817",
                       "Cancel Snapshot",
                       "Cancels the Snapshot function")]
        [ConstantHelp("Briririx.Adm.DeviceModel",
                      "CancelSnapshot.Help",
                      "cc8b8583-4705-480d-8937-9f546140815c",
                      "Cancel collecting snapshot data.",
                      "CancelSnapshot Helptext")]
        public CommandDataObject CancelSnapshot;

        /// <summary>
        /// Its handler only reports success; no snapshot work is started.
        /// </summary>
        [NoConstraints]
        [DAWritable]
        [Dependency(typeof(DAWritableIfTrueRule), new[] { "IsConnected" })]
        public CommandDataObject RestartSnapshot;

        #endregion

        #region Fields

        /// <summary>
        /// Number of steps from init data, raised to at least 1; a run issues one more device step
        /// than this, so 3 gives 4 steps.
        /// </summary>
        private uint _snapshotCount;
        /// <summary>
        /// True for the whole create sequence; it rejects a second start and tells cancel whether
        /// there is a run to wait for.
        /// </summary>
        private bool _active;
        /// <summary>
        /// Set by cancel and cleared at the start of each run; the create and poll sequences check
        /// it after every wait.
        /// </summary>
        private bool _canceled;
        private string _sequenceDomain;
        private IResourceManager _resourceManager;
        private IExplicitDataObjectCommunicationServer _commServer;
        private IModuleTimerServer _moduleTimerServer;
        private IDeviceCommands _deviceCommands;
        private StaticMainPort _staticMainPort;
        private Fdh1SystemOnlineSession _onlineSession;
        /// <summary>
        /// -1 means no cancel sequence is waiting; any other value is the parked request id of a
        /// cancel that the create sequence resumes when it ends.
        /// </summary>
        private int _requestIdentifier = -1;

        #endregion

        /// <summary>
        /// Hooks the three command handlers after base decoration and puts the progress bar into
        /// its idle marquee state.
        /// </summary>
        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            base.Decorate(name, forceInternal, initializationFinished, isSession);

            StartSnapshot.ExecuteCommandEvent += StartSnapshotExecuteCommandEvent;
            CancelSnapshot.ExecuteCommandEvent += CancelSnapshotExecuteCommandEvent;
            RestartSnapshot.ExecuteCommandEvent += RestartSnapshotExecuteCommandEvent;


            ResetProgressBar(true);
        }

        public override void Initialize(System.Collections.IDictionary initData)
        {
            base.Initialize(initData);

            // The unboxing cast below needs the stored value to be exactly a boxed uint, otherwise
            // it throws; the 'as' casts give null on a wrong type, which the contract check then
            // rejects.
            _sequenceDomain = initData["SequenceDomain"].ToString();
            _resourceManager = initData["ResourceManager"] as IResourceManager;
            _commServer = initData["ExplicitDataObjectCommunicationServer"] as IExplicitDataObjectCommunicationServer;
            _moduleTimerServer = initData["ModuleTimerServer"] as IModuleTimerServer;

            // Math.Max turns a configured 0 into 1, so at least two device steps are always run.
            _snapshotCount = Math.Max((uint) initData["SnapshotCount"], 1);

            DbC.RequireMemberNotNull(this, _sequenceDomain, _resourceManager, _commServer, _moduleTimerServer);
        }

        /// <summary>
        /// Must be called before any sequence; the device step and cancel commands come from the
        /// segment's Reset object of the online device model.
        /// </summary>
        public void Activate(StaticMainPort mainPort, Fdh1SystemOnlineSession session)
        {
            DbC.RequireParameterNotNull(this, mainPort, session);

            _staticMainPort = mainPort;
            _deviceCommands = mainPort.OnlineDeviceModel.Segment.Reset;
            _onlineSession = session;
        }

        #region EventHandler

        /// <summary>
        /// Each command gets a fresh sequence context in the domain read during Initialize.
        /// </summary>
        void StartSnapshotExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            Sequence_CreateSnapshotCmd(new SequenceContext(_sequenceDomain), e.Command);
        }

        void CancelSnapshotExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            Sequence_Cancel(new SequenceContext(_sequenceDomain), e.Command);
        }

        void RestartSnapshotExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // Completes the command at once without touching the device.
            e.Command.ExecutionFinishedWithSuccess();
        }

        #endregion

        #region Sequences

        /// <summary>
        /// Runs the step iterator below as a coroutine so each wait suspends it until the child
        /// request answers.
        /// </summary>
        [Sequence]
        private void Sequence_CreateSnapshotCmd(SequenceContext context, CommandDataObject sender)
        {
            CoRoutine.ExecuteSequenceFunction(context, Sequence_CreateSnapshotCmd_Steps(context, sender));
        }

        /// <summary>The sequence's body: it goes on after each wait once the answer is there.</summary>
        private IEnumerable Sequence_CreateSnapshotCmd_Steps(SequenceContext context, CommandDataObject sender)
        {
            // Captured before any switching so the restore step at the end puts communication back
            // the way it was found.
            bool prevCommState = false;
            Fdh1LoggingReport snapshotReport = null;

                // Set first so any path that neither succeeds nor hits the cancel or corrupted
                // branch leaves Failed.
                SnapshotResult.Value = SnapshotResultEnum.Failed;

                prevCommState = _onlineSession.Information.InternalMasterEnabled.Value;

                if (ReadDeviceInfo.Value)
                {
                    Sequence_SwitchCommunication(context.NewChild(), true);
            yield return context.WaitForResponse();
                }

                // Its sequence result carries the Fdh1LoggingReport that Sequence_CreateSnapshot
                // sets on success.
                Sequence_CreateSnapshot(context.NewChild());

            yield return context.WaitForResponse();

                if (context.ExecutionResult.IsSuccessful() && !_canceled)
                {
                    // The result object is the report passed to SetSequenceResult together with
                    // Success in Sequence_CreateSnapshot.
                    snapshotReport = context.ExecutionResult.Result.ToObject() as Fdh1LoggingReport;
                    DbC.RequireMemberNotNull(this, snapshotReport);

                    RecordedSnapshot.Value = SnapshotReader.Serialize(snapshotReport.Snapshot.SerializableReport);
                    SnapshotResult.Value = SnapshotResultEnum.Successful;
                    sender.ExecutionFinishedWithSuccess();
                }

                // Runs on every path, also after failure or cancel, so the communication state is
                // always restored.
                Sequence_SwitchCommunication(context.NewChild(), prevCommState);

            yield return context.WaitForResponse();

                // By this point ExecutionResult holds the outcome of the restore step, so the else
                // branch reacts to that step.
                if (_canceled)
                {
                    SnapshotResult.Value = IsConnected.Value ? SnapshotResultEnum.Stopped : SnapshotResultEnum.Disconnected;
                    sender.ExecutionCanceled();
                }
                else if (!context.ExecutionResult.IsSuccessful())
                {
                    SnapshotResult.Value = SnapshotResultEnum.Corrupted;
                    sender.ExecutionFinishedWithError();
                }

        }

        /// <summary>
        /// Public so other callers can record a snapshot; isCommissioningRun is only passed through
        /// to the report.
        /// </summary>
        [Sequence]
        public void Sequence_CreateSnapshot(SequenceContext context, [Optional]bool isCommissioningRun)
        {
            CoRoutine.ExecuteSequenceFunction(context, Sequence_CreateSnapshot_Steps(context, isCommissioningRun));
        }

        /// <summary>The sequence's body: it goes on after each wait once the answer is there.</summary>
        private IEnumerable Sequence_CreateSnapshot_Steps(SequenceContext context, bool isCommissioningRun)
        {
            UInt32 remainingSnapshotCount = 0;
            UInt32 snapshotCount = 0;
            var snapshotSteps = new List<Fdh1SnapshotNodesExtended>();
            int snapshotState = 0;
            int removeLastStep;
            Fdh1SnapshotNodesExtended lastStep;
            Fdh1SnapshotNodesExtended[] precedingSteps;
            Fdh1LoggingReport snapshotReport;
            int requestId = -1;
            LocalizedStringValue statusLabel = null;
            Object[] response = null;
            byte currentOsciId = 0;

                // Rejects a second run while one is active; _active is cleared only at the end of
                // the steps.
                DbC.Require(this, !_active, "SnapshotReport already started!");

                // One step more than configured; for example, _snapshotCount 2 gives 3 steps:
                // start, next, last.
                snapshotCount = _snapshotCount + 1;
                _canceled = false;
                _active = true;

                RecordedSnapshot.ResetToDefault();
                // The label is kept so the same localized text can also go into Status.
                Progress.Label = statusLabel = new LocalizedStringValue("Briririx.Adm.DeviceModel",
                                                                     "Snapshot.Progress.Label",
                                                                     "37ef8784-7c58-46dd-92e1-0be3ed6f5035",
                                                                     @"Recording Physical Layer data.",
                                                                     "Default label of the snapshot progress bar.");
                Status.Value = statusLabel;
                Progress.Value = 0;
                Progress.Max = snapshotCount;
                Progress.IsMarquee = false;

                // Hands the request to the module timer server and waits for its answer before
                // touching the device.
                _moduleTimerServer.SynchronizeRequest(context.RequestIdentifier);

            yield return context.WaitForResponse();

                remainingSnapshotCount = snapshotCount;
                snapshotSteps = new List<Fdh1SnapshotNodesExtended>(Convert.ToInt32(snapshotCount));

                // A cancel that arrived during the synchronize wait ends the run before any device
                // command is sent.
                if (_canceled)
                    goto EXIT;

                // Reads the device's snapshot state first so a run is refused while a snapshot
                // command is already active there.
                _commServer.Sequence_ReadDataObjectRequest(context.NewChild(), D_H1_SNAPSHOT_STATE);

            yield return context.WaitForResponse();

                if (!context.ExecutionResult.IsSuccessful() || _canceled)
                    goto EXIT;

                snapshotState = (int)D_H1_SNAPSHOT_STATE.Value;
                if (IsCommandActive(snapshotState))
                    goto ERROR;

                // Each pass issues one device step, polls until the device leaves its active
                // states, then reads the step's data; remainingSnapshotCount drops by one only
                // when the read succeeds.
                while (true)
                {
                    // The first pass starts a single-stepped snapshot and the pass with one step
                    // left runs the last step; because at least two steps are run, these are
                    // always different passes.
                    if (remainingSnapshotCount == snapshotCount)
                        _deviceCommands.Sequence_DoStartSingleSteppedSnapshot(context.NewChild());
                    else if (remainingSnapshotCount == 1)
                        _deviceCommands.Sequence_DoExecuteLastStepSnapshot(context.NewChild());
                    else
                        _deviceCommands.Sequence_DoExecuteNextStepSnapshot(context.NewChild());

            yield return context.WaitForResponse();
                    if (!context.ExecutionResult.IsSuccessful() || _canceled)
                        goto EXIT;

                    // Returns once the device reports a finished or failed state, or when a cancel
                    // stops the polling.
                    Sequence_PollSnapshotState(context.NewChild());

            yield return context.WaitForResponse();
                    if (!context.ExecutionResult.IsSuccessful() || _canceled)
                        goto EXIT;

                    // The first response parameter of this read is the step's node data, collected
                    // in order.
                    _staticMainPort.OnlineDeviceModel.SnapshotReader.Sequence_ReadRunningSnapshot(context.NewChild(),
                                                                                          _staticMainPort.DeviceModelCommunicationServer,
                                                                                          _staticMainPort.DeviceModelCommunicationManager.ConnectionHandle,
                                                                                          _staticMainPort.DeviceMapping,
                                                                                          _staticMainPort.OosLimits);

            yield return context.WaitForResponse();
                    if (context.ExecutionResult.IsSuccessful())
                    {
                        response = context.ExecutionResult.Result.ResponseParameters;
                        snapshotSteps.Add(response[0] as Fdh1SnapshotNodesExtended);
                        remainingSnapshotCount--;
                    }

                    // Leaves on a failed read, after the last step, or on cancel; success needs
                    // the count to reach zero.
                    if (!context.ExecutionResult.IsSuccessful() || remainingSnapshotCount == 0 || _canceled)
                        goto EXIT;
                }

        // Reached only when the device was already running a snapshot command; control then falls
        // through into EXIT, where the unsuccessful result cancels the snapshot on the device.
        ERROR:
                context.SetSequenceResult(new CoDIAException("A snapshot command is already running"));

        // Shared exit: success builds the report; cancel or failure sends a cancel to the device;
        // both end by clearing _active.
        EXIT:
                if (context.ExecutionResult.IsSuccessful() && !_canceled)
                {
                    DbC.Require(this, remainingSnapshotCount == 0, "No snapshot should remain on success");

                    // The last collected step is the final snapshot and the earlier ones become
                    // preceding steps; with 3 steps, index 2 is the final one and two entries
                    // remain.
                    removeLastStep = snapshotSteps.Count - 1;
                    lastStep = snapshotSteps[removeLastStep];

                    snapshotSteps.RemoveAt(removeLastStep);
                    precedingSteps = snapshotSteps.ToArray();

                    snapshotReport = CreateSnapshotReport(lastStep, precedingSteps, isCommissioningRun);

                    if (DoOsciRecords.Value)
                    {
                        // The session's segment id, written in invariant culture, is used as the
                        // id for the oscilloscope records.
                        currentOsciId = _onlineSession.UIMode.SegmentId_.Value;

                        _onlineSession.Snapshot.SnapshotOscilloscope.Sequence_GenerateOsciRecords(context.NewChild(),
                                                                  _onlineSession.Oscilloscope.RecordSettings,
                                                                  _onlineSession.Oscilloscope.Recording,
                                                                  this,
                                                                  snapshotReport.Snapshot.Segment.Nodes,
                                                                  currentOsciId.ToString(CultureInfo.InvariantCulture),
                                                                  _onlineSession.Management.C_FIELDBUS_TYPE.Value);

            yield return context.WaitForResponse();
                    }

                    // Checked again because oscilloscope recording can fail or be canceled; only
                    // then is the report set as the result the start command reads.
                    if (context.ExecutionResult.IsSuccessful() && !_canceled)
                        context.SetSequenceResult(CoDIAException.Success, snapshotReport);
                }

                // A cancel always sends a cancel command to the device, then replaces the result
                // with a cancel exception.
                if (_canceled)
                {

                    _deviceCommands.Sequence_DoCancelSnapshot(context.NewChild());

            yield return context.WaitForResponse();

                    context.SetSequenceResult(new CoDIAException("Execution canceled"));
                }
                else if (!context.ExecutionResult.IsSuccessful())
                {
                    // Logs the device response code before sending the cancel command to the
                    // device.
                    Log.Error(this, "Recording snapshot failed", context.ExecutionResult.Result.ResponseCode);
                    _deviceCommands.Sequence_DoCancelSnapshot(context.NewChild());

            yield return context.WaitForResponse();

                    context.SetSequenceResult(new CoDIAException("Recording snapshot failed", context.ExecutionResult.Result.ResponseCode));
                }

                // Cleared before the parked cancel resumes, so a new start is allowed once the
                // cancel completes.
                _active = false;

                // The id is copied and reset before ContinueSequence, so a cancel that is resumed
                // is never resumed a second time.
                if (_requestIdentifier != -1)
                {
                    requestId = _requestIdentifier;
                    _requestIdentifier = -1;
                    CoRoutine.ContinueSequence(requestId);
                }

        }


        /// <summary>
        /// Polls state and progress without a delay between reads until the device leaves its
        /// active states or a cancel is seen.
        /// </summary>
        [Sequence]
        private void Sequence_PollSnapshotState(SequenceContext context)
        {
            CoRoutine.ExecuteSequenceFunction(context, Sequence_PollSnapshotState_Steps(context));
        }

        /// <summary>The sequence's body: it goes on after each wait once the answer is there.</summary>
        private IEnumerable Sequence_PollSnapshotState_Steps(SequenceContext context)
        {
            byte percent = 0;
            int snapshotState = 0;
            string errorString = string.Empty;
            string logMessage = string.Empty;


                // On cancel the loop ends and control falls into ERROR, which hands up the last
                // read result; callers check _canceled themselves.
                while (!_canceled)
                {
                    // State and progress are read in one request so the progress shown matches the
                    // state tested.
                    _commServer.Sequence_ReadMultipleDataObjectsRequest(context.NewChild(),
                        context.RequestIdentifier,
                        new IDataObjectBase[]
                    {
                        D_H1_SNAPSHOT_STATE,
                        D_H1_SNAPSHOT_PROGRESS
                    });

            yield return context.WaitForResponse();

                    if (!context.ExecutionResult.IsSuccessful())
                        goto ERROR;

                    // Only the low byte of the progress value is shown, so the value lies in 0 to
                    // 255.
                    percent = (byte)(D_H1_SNAPSHOT_PROGRESS.Value & 0xFF);
                    Progress.Value = percent;

                    snapshotState = (int)D_H1_SNAPSHOT_STATE.Value;
                    // State 0 and the active states keep the loop polling.
                    if (snapshotState != 0 && !IsCommandActive(snapshotState))
                    {
                        // Includes the cancel states, so a cancel on the device side also ends
                        // polling as success.
                        if (HasCommandFinishedSuccessfully(snapshotState))
                        {
                            context.SetSequenceResult(context.ExecutionResult.Result);
                            goto NO_ERROR;
                        }
                        else if (HasCommandFailed(snapshotState))
                        {
                            // Uses the enum name when the value is defined, otherwise the plain
                            // number.
                            if (Enum.IsDefined(typeof(SnapshotStateEnum), snapshotState))
                                errorString = Enum.GetName(typeof(SnapshotStateEnum), snapshotState);
                            else
                                errorString = snapshotState.ToString(CultureInfo.InvariantCulture);

                            logMessage = "Snapshot state: " + errorString;

                            Log.Error(this, logMessage);
                            context.SetSequenceResult(new CoDIAException(logMessage));
                            goto NO_ERROR;
                        }
                        else
                            DbC.Fail(this, "Invalid state");
                    }
                }

            // Reached when a read fails or when the loop ends on cancel; it passes the read result
            // up unchanged.
            ERROR:
                context.SetSequenceResult(context.ExecutionResult.Result);

            NO_ERROR:

            yield break;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Public so it can be run without a command; sender may then be null.
        /// </summary>
        [Sequence]
        public void Sequence_Cancel(SequenceContext context, CommandDataObject sender)
        {
            CoRoutine.ExecuteSequenceFunction(context, Sequence_Cancel_Steps(context, sender));
        }

        /// <summary>The sequence's body: it goes on after each wait once the answer is there.</summary>
        private IEnumerable Sequence_Cancel_Steps(SequenceContext context, CommandDataObject sender)
        {
            CoroutineCommandWaiter waiter = null;

                // The bar goes back to marquee at once, before the run has actually stopped.
                ResetProgressBar(true);

                _moduleTimerServer.SynchronizeRequest(context.RequestIdentifier);

            yield return context.WaitForResponse();

                // With no run active there is nothing to wait for, so the result fields are set
                // straight away.
                if (!_active)
                    goto WITHOUT_RESPONSE;

                _canceled = true;

                // Parked here so the create sequence can resume this request from its exit path.
                _requestIdentifier = context.RequestIdentifier;
                // An oscilloscope recording that can still be canceled is canceled and awaited
                // first, so oscilloscope generation inside the run can end.
                if (_onlineSession.Oscilloscope.Recording.CancelRecording.State != ECommandState.Disabled)
                {
                    waiter = new CoroutineCommandWaiter();
                    waiter.StartCommandAndWaitFinishedRequest(context.RequestIdentifier, _onlineSession.Oscilloscope.Recording.CancelRecording);
            yield return context.WaitForResponse();
                }

            // This wait ends when the create sequence calls ContinueSequence with the parked id
            // after its cleanup.
            yield return context.WaitForResponse();

            WITHOUT_RESPONSE:
                RecordedSnapshot.Value = string.Empty;
                SnapshotResult.Value = IsConnected.Value ? SnapshotResultEnum.Stopped : SnapshotResultEnum.Disconnected;

                // A null sender means there is no command to complete.
                if (sender != null)
                    sender.ExecutionFinishedWithSuccess();
        }

        /// <summary>
        /// Switches communication only when it differs from the requested state and the matching
        /// command is writable; in every other case it returns at once.
        /// </summary>
        [Sequence]
        public void Sequence_SwitchCommunication(SequenceContext context, bool enable)
        {
            CoRoutine.ExecuteSequenceFunction(context, Sequence_SwitchCommunication_Steps(context, enable));
        }

        /// <summary>The sequence's body: it goes on after each wait once the answer is there.</summary>
        private IEnumerable Sequence_SwitchCommunication_Steps(SequenceContext context, bool enable)
        {
            DeviceModelCommandDataObject command = null;
            CoroutineCommandWaiter waiter = null;


                if (enable == _onlineSession.Information.InternalMasterEnabled.Value)
                    goto NO_CHANGE;

                command = enable ? _onlineSession.Management.EnableCommunication : _onlineSession.Management.DisableCommunication;
                if (!command.IsDAWritable)
                    goto NO_CHANGE;

                // The waiter runs the command and answers this request once the command has
                // finished.
                waiter = new CoroutineCommandWaiter(_moduleTimerServer);
                waiter.StartCommandAndWaitFinishedRequest(context.RequestIdentifier, command);

            yield return context.WaitForResponse();

            NO_CHANGE:
            yield break;
        }

        /// <summary>
        /// Marquee mode shows 50 of 100 as a static middle position; otherwise the bar starts at 0;
        /// labels and status are cleared either way.
        /// </summary>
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

        #endregion

        #region Helper Methods

        /// <summary>
        /// The device states during which a snapshot command is still running; a run refuses to
        /// start in these, and polling keeps going in them.
        /// </summary>
        private static bool IsCommandActive(int state)
        {
            switch (state)
            {
                case (int)SnapshotStateEnum.InProgress:
                case (int)SnapshotStateEnum.HoldInProgress:
                case (int)SnapshotStateEnum.HoldRequestReceived:
                case (int)SnapshotStateEnum.WaitingForStep:
                case (int)SnapshotStateEnum.WaitingForAllOutputsReady:
                case (int)SnapshotStateEnum.ReadFinalOutputs:
                case (int)SnapshotStateEnum.SnapshotFinalCycle:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// States after which polling ends with success; they include the canceled states.
        /// </summary>
        private static bool HasCommandFinishedSuccessfully(int state)
        {
            switch (state)
            {
                case (int)SnapshotStateEnum.IdleAfterSuccess:
                case (int)SnapshotStateEnum.IdleAfterStepSuccess:
                case (int)SnapshotStateEnum.SnapshotCanceled:
                case (int)SnapshotStateEnum.HoldRequestCanceled:
                case (int)SnapshotStateEnum.IdleAfterFinalStepSuccess:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Any state above 17 counts as failure; nonzero states up to 17 that are neither active
        /// nor successful hit DbC.Fail in the poll.
        /// </summary>
        private static bool HasCommandFailed(int state)
        {
            if (state > 17)
                return true;

            return false;
        }

        /// <summary>
        /// Fixed placeholder texts and an empty Guid fill the descriptive report fields; protocol
        /// revision and capabilities come from the online session, and the report is analysed
        /// before it is returned.
        /// </summary>
        private Fdh1LoggingReport CreateSnapshotReport(Fdh1SnapshotNodesExtended snapshot, Fdh1SnapshotNodesExtended[] snapshotSteps, bool isCommissioningRun)
        {
            var snapshotReport = Fdh1LoggingReport.CreateFromSnapshotNodesExtended(_resourceManager,
                "N/A",
                "N/A",
                "-",
                string.Empty,
                "-",
                Guid.Empty,
                _onlineSession.DeviceIdentification.PROTOCOL_REVISION.Compatible.Value,
                _onlineSession.Capabilities.Value,
                isCommissioningRun,
                snapshot,
                snapshotSteps);

            snapshotReport.Analyse(false, _resourceManager);
            return snapshotReport;
        }

        #endregion
    }
}
