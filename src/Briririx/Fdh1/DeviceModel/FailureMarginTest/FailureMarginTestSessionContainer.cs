/*
 * Runs a segment failure margin test as a chain of user commands, each of which starts a resumable
 * sequence. The steps are: reset the outputs and record the master state, switch to robust master
 * mode, take a segment snapshot, run the device measurement and read its result, then restore the
 * original base snapshot and master state. Each Sequence_ method wraps a body that can suspend at
 * numbered positions, saving its locals on the context and resuming in the matching branch. The
 * flags _activeStartSnapshot, _activeStartInjection and _canceled, together with
 * _requestIdentifierCanceled, let the cancel sequence stop whichever step is running and wait for
 * it to end. Initialize supplies the services and Activate the port and session, and the injection
 * step needs the logging report and base snapshot backup left by the snapshot step.
 */
#region Using Directives

using System;
using System.Collections;

using PrireLin;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using System.Globalization;
using Briririx.Services.Snapshot;
using Briririx.Services;
using Briririx.DataTypes.Snapshot;
using Briririx.DataTypes.Snapshot.DataStore;
using Briririx.Fdh1.DeviceModel.Snapshot;
using Briririx.Fdh1.DeviceModel.Upload;
using System.Collections.Generic;
using Briririx.DataTypes.Fdh1;
using BrinoLin.Infrastructure;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Exceptions;
using PrireLin.Frameworks.DataObjects.Framework;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.Infrastructure.AsynchronousExecution;
using Briririx.DataTypes;

#endregion

namespace Briririx.Fdh1.DeviceModel.FailureMarginTest
{
	/// <summary>
	/// Holds the per-session commands and outputs of the test. The four step commands are writable
	/// only while IsConnected is true. CancelFailureMarginTest has no such rule, so it can still
	/// run after the connection is lost, and its last step then reports NoConnection.
	/// </summary>
	[SessionOnlyContainer]
	public class FailureMarginTestSessionContainer : FailureMarginTestDeviceModelContainer, ISyncSubscriber
	{
        /// <summary>
        /// Chunk size for reading the device result. Each read asks for at most 200 bytes from the
        /// current offset, and a reply shorter than 200 bytes ends the read loop in the injection
        /// sequence.
        /// </summary>
        private const byte MaxFailureMarginResponseBytes = 200;

        /// <summary>
        /// Outcome of the current run. It starts as NotTested, which is also the value ResetMembers
        /// restores. The step sequences set SnapshotFailed, Passed, Error or Canceled, and the
        /// cancel sequence replaces only NotTested, so an outcome already set by a step is kept.
        /// </summary>
        [ConstantEnumerationDefault((int)FailureMarginTestResultEnum.NotTested)]
        [NoConstraints]
        public GenericNonExtendableEnumerationDataObject<FailureMarginTestResultEnum> Result;

        /// <summary>
        /// When true, the injection step starts the noise variant of the device test instead of the
        /// plain one. Turning it on through a value change leads to the confirmation dialog in
        /// Sequence_CheckNoise, and any answer other than Yes sets it back to false.
        /// </summary>
        [NoConstraints]
        [DAWritable]
        [ConstantLabel("Briririx.Adm.DeviceModel", "FailureMarginTest.CheckNoise.Label", 
            "8d16777a-a5e1-4e62-a493-5cf2a8c836ee", "Check Noise", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "FailureMarginTest.CheckNoise.Help", 
            "6782f4c3-5789-46e4-8f9b-64db1b2995d8", "Check noise in addition to jitter and signal level", "Device Model Parameter")]
        public BooleanDataObject CheckNoise;

        /// <summary>
        /// Drives writability of the four step commands through DAWritableIfTrueRule; the cancel
        /// sequence also reads it at its end to choose NoConnection as the result.
        /// </summary>
        [NoConstraints]
        public BooleanDataObject IsConnected;

        /// <summary>
        /// Serialized report of the snapshot taken by a successful snapshot step; ResetMembers sets
        /// it back to an empty string at the start of each run.
        /// </summary>
        [NoConstraints]
        public StringDataObject SnapshotReport;

        /// <summary>
        /// Serialized failure margin report, built from the parsed device result with the logging
        /// report's snapshot copied in; written only when parsing succeeds.
        /// </summary>
        [NoConstraints]
        public StringDataObject FailureMarginReport;

        /// <summary>
        /// First step of a run. It starts no sequence: its handler resets the outputs, records the
        /// master state and completes at once.
        /// </summary>
        [NoConstraints]
        [DAWritable]
        [Dependency(typeof(DAWritableIfTrueRule), "IsConnected")]
        public CommandDataObject StartFailureMarginTest;

        /// <summary>
        /// Runs Sequence_EnableRobustMaster, which disables the master and then enables it again in
        /// robust mode.
        /// </summary>
        [NoConstraints]
        [DAWritable]
        [Dependency(typeof(DAWritableIfTrueRule), "IsConnected")]
        public CommandDataObject EnableMaster;

        /// <summary>
        /// Runs Sequence_StartSnapshot, which produces the logging report that the injection step
        /// requires.
        /// </summary>
        [NoConstraints]
        [DAWritable]
        [Dependency(typeof(DAWritableIfTrueRule), "IsConnected")]
        public CommandDataObject StartSnapshot;

        /// <summary>
        /// Runs Sequence_StartInjection, which needs the logging report and base snapshot backup
        /// left by StartSnapshot.
        /// </summary>
        [NoConstraints]
        [DAWritable]
        [Dependency(typeof(DAWritableIfTrueRule), "IsConnected")]
        public CommandDataObject StartInjection;

        /// <summary>
        /// Has no IsConnected rule, so a run can be stopped and its base snapshot and master state
        /// restored after the connection drops.
        /// </summary>
        [NoConstraints]
        [DAWritable]
        public CommandDataObject CancelFailureMarginTest;
        
        /// <summary>
        /// Domain given to every SequenceContext that a command handler or ChangedIndication
        /// creates.
        /// </summary>
        private string _sequenceDomain;
        /// <summary>
        /// Used both for the chunked read of FAILURE_MARGIN_TEST and for the combined read of test
        /// state and progress while polling.
        /// </summary>
        private IExplicitDataObjectCommunicationServer _commServer;
        /// <summary>
        /// Provides the one second delays of Sequence_DisableMaster and the synchronize request at
        /// the start of cancel, and it is handed to the command waiter in Sequence_EnableMaster.
        /// </summary>
        private PrireLin.Services.Infrastructure.ModuleTimerService.IModuleTimerServer _moduleTimerServer;
        private BrinoLin.Infrastructure.Localization.IResourceManager _resourceManager;
        /// <summary>
        /// Shows the Yes/No warning in Sequence_CheckNoise.
        /// </summary>
        private BrinoLin.Services.Application.UserInteraction.MessagingService.IMessagingServer _messagingServer;

        /// <summary>
        /// Set by Activate. Every step sequence dereferences this field and _session without a null
        /// check, so Activate must run before any command executes.
        /// </summary>
        private StaticMainPort _staticMainPort;
        private FailureMarginTestSession _session;

        /// <summary>
        /// Master state recorded when a run starts; Sequence_RestoreMaster re-enables the master at
        /// the end only when this was true.
        /// </summary>
        private bool _initialMasterEnabled;

        /// <summary>
        /// True while the snapshot step runs. The cancel sequence reads it to decide whether to
        /// cancel snapshot creation and then wait for the step to finish.
        /// </summary>
        private bool _activeStartSnapshot;
        /// <summary>
        /// True while the injection step runs. The cancel sequence reads it to decide whether to
        /// send the device-side cancel and wait for the step to finish.
        /// </summary>
        private bool _activeStartInjection;
        /// <summary>
        /// Set near the start of the cancel sequence and cleared at its end. While it is set, the
        /// snapshot and injection steps report Canceled instead of success or error, and the
        /// polling loop stops at its next check.
        /// </summary>
        private bool _canceled;

        /// <summary>
        /// Copy of the device model's base snapshot, taken before the snapshot step replaces it
        /// with an empty one. The injection step or the cancel sequence writes it back and then
        /// sets this field to null, so it is restored once.
        /// </summary>
        private Fdh1BaseSnapshotValue _baseSnapshotBackup;

        /// <summary>
        /// Logging report produced by a successful snapshot step. The injection step requires it
        /// and copies its snapshot into the failure margin report.
        /// </summary>
        private Fdh1LoggingReport _loggingReport;

        /// <summary>
        /// This function must be called internally by derived classes to 
        /// tell this base class to hook to specific data object events after
        /// the data object tree has been created.
        /// </summary>
        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            // Base decoration runs first, as the summary requires, before the command events are
            // hooked below.
            base.Decorate(name, forceInternal, initializationFinished, isSession);

            // Adding hooks for command execution events
            this.StartFailureMarginTest.ExecuteCommandEvent +=
                new EventHandler<CommandExecutionEventArgs>(this.StartFailureMarginTestExecuteCommandEvent);
            this.EnableMaster.ExecuteCommandEvent +=
                new EventHandler<CommandExecutionEventArgs>(this.EnableMasterExecuteCommandEvent);
            this.StartSnapshot.ExecuteCommandEvent +=
                new EventHandler<CommandExecutionEventArgs>(this.StartSnapshotExecuteCommandEvent);
            this.StartInjection.ExecuteCommandEvent +=
                new EventHandler<CommandExecutionEventArgs>(this.StartInjectionExecuteCommandEvent);
            this.CancelFailureMarginTest.ExecuteCommandEvent +=
                new EventHandler<CommandExecutionEventArgs>(this.CancelFailureMarginTestExecuteCommandEvent);

            // Sets a marquee bar at 50 of 100 with empty label and status text, so a new session
            // shows no leftover progress.
            ResetProgressBar(true);
        }

        public override void Initialize(IDictionary initData)
        {
            base.Initialize(initData);

            // Each service is taken from initData by its key. An entry of the wrong type becomes
            // null through the as cast, and the DbC check below covers it like a missing one.
            this._sequenceDomain = initData["SequenceDomain"] as string;
            this._commServer = initData["ExplicitMainPortDataObjectCommunicationServer"] as IExplicitDataObjectCommunicationServer;
            this._moduleTimerServer = initData["ModuleTimerServer"] as PrireLin.Services.Infrastructure.ModuleTimerService.IModuleTimerServer;
            this._resourceManager = initData["ResourceManager"] as BrinoLin.Infrastructure.Localization.IResourceManager;
            this._messagingServer = initData["MessagingService"] as BrinoLin.Services.Application.UserInteraction.MessagingService.IMessagingServer;
           
            DbC.RequireMemberNotNull(this, _sequenceDomain, 
                _commServer, _moduleTimerServer,_resourceManager, _messagingServer);

            // Registers for change notifications of CheckNoise, which arrive in ChangedIndication
            // and can start the noise confirmation dialog.
            CheckNoise.AddAlgorithmSubscriber(this);
        }

        /// <summary>
        /// Setter to initialize member variables after the device connection has been established.
        /// </summary>
        public void Activate(StaticMainPort mainPort, FailureMarginTestSession session)
        {
            // Both arguments are checked before they are stored, because the step sequences use
            // them later without checking again.
            DbC.RequireParameterNotNull(this, mainPort, session);

            this._staticMainPort = mainPort;
            this._session = session;
        }

        /// <summary>
        /// Handles the first step without a sequence. ResetMembers clears the reports and sets
        /// Result to NotTested, the current internal master flag is saved for
        /// Sequence_RestoreMaster, and the command completes with success straight away. It reads
        /// _session, so Activate must have run first.
        /// </summary>
        private void StartFailureMarginTestExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // Failure Margin Test with injection shall be started
            ResetMembers();

            // Backup initial master state
            this._initialMasterEnabled = this._session.Information.InternalMasterEnabled.Value;

            e.Command.ExecutionFinishedWithSuccess();
        }

        /// <summary>
        /// Each of these handlers starts its sequence in a new context of the sequence domain and
        /// passes the command along. The sequence later completes the command as success, error or
        /// cancel, so the handler returns before the work is done.
        /// </summary>
        private void EnableMasterExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // Master Mode shall be started
            this.Sequence_EnableRobustMaster(new SequenceContext(this._sequenceDomain), e.Command);
        }

        private void StartSnapshotExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // Snapshot shall be started
            this.Sequence_StartSnapshot(new SequenceContext(this._sequenceDomain), e.Command);
        }

        private void StartInjectionExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // Failure Margin Test without Snapshot shall be started
            this.Sequence_StartInjection(new SequenceContext(this._sequenceDomain), e.Command);
        }

        private void CancelFailureMarginTestExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // Cancel of Failure Margin Test shall be started
            this.Sequence_CancelFailureMarginTest(new SequenceContext(this._sequenceDomain), e.Command);
        }

        /// <summary>
        /// Wrapper shape shared by every Sequence_ method in this class. It binds the proxy as the
        /// sequence function, creates a context when null is passed, rejects a disposed context,
        /// and hands the parameter array to CoRoutine.ExecuteSequence, which then calls the proxy.
        /// </summary>
        private void Sequence_EnableRobustMaster(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, CommandDataObject sender)
        {
            BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction seqfunc
                    = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(this.Sequence_EnableRobustMaster_Proxy_92CA3F36);
            if (null == context) context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
            if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = seqfunc;
            object[] pars = new object[] { sender };
            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, pars);
        }
        /// <summary>
        /// Unpacks the parameter array saved on the context and calls the body with typed
        /// arguments; on resume the body has put the command back into slot 0 before suspending.
        /// </summary>
        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
        private void Sequence_EnableRobustMaster_Proxy_92CA3F36(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_EnableRobustMaster_Impl_92CA3F36(context, (PrireLin.Frameworks.DataObjects.CommandDataObject)parameters[0]);
        }
        /// <summary>
        /// Disables the master, then enables it with messages in robust mode, and maps both results
        /// to the command outcome. Position 1 is the resume point after disabling and position 2
        /// the resume point after enabling.
        /// </summary>
        private void Sequence_EnableRobustMaster_Impl_92CA3F36(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, PrireLin.Frameworks.DataObjects.CommandDataObject sender)
        {
            // A negative position means the sequence was never started. A position above the last
            // resume point, 2 here, means the sequence has already finished and cannot be entered
            // again.
            if (context.ExecutionPosition < 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Running;
            int position = context.ExecutionPosition;
            if (position > 2) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            // Every suspension point has the same form. It starts a child or request, yields, and
            // if WaitForResponse reports a pending wait, it saves the command and any locals on
            // the context and returns. Re-entry arrives with ExecutionPosition set to the number
            // passed to WaitForResponse.
            if (position == 0)
            {
                // Stops in an attached debugger only when the diagnostics report an automatic
                // breakpoint for this context; otherwise it has no effect on the flow.
                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                this.Sequence_DisableMaster(context.NewChild());
                context.Yield();
                if (context.WaitForResponse(1))
                {
                    context.SequenceParameters[0] = sender;
                    return;
                }
                context.BreakAfterYield = true;
            }
            // Stays true on a resume at position 2, because the enable step is reached only after
            // a successful disable.
            bool masterDisabled = true;
            if (position <= 1)
            {
                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                masterDisabled = context.ExecutionResult.IsSuccessful();
                if (masterDisabled)
                {
                    this.Sequence_EnableMaster(context.NewChild(), true, true);
                    context.Yield();
                    if (context.WaitForResponse(2))
                    {
                        context.SequenceParameters[0] = sender;
                        return;
                    }
                    context.BreakAfterYield = true;
                }
            }
            if (masterDisabled)
            {
                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                // Success needs both a successful child result and the EnableCommunication command
                // in state Finished. Any other combination is reported as Canceled rather than as
                // Error.
                if (context.ExecutionResult.IsSuccessful() && this._session.Management.EnableCommunication.State == PrireLin.DataTypes.ECommandState.Finished)
                {
                    sender.ExecutionFinishedWithSuccess();
                }
                else
                {
                    this.Result.Value = FailureMarginTestResultEnum.Canceled;
                    sender.ExecutionCanceled();
                }
            }
            else
            {
                // Reached only when disabling the master failed, which is the one path of this
                // sequence that reports Error.
                this.Result.Value = FailureMarginTestResultEnum.Error;
                sender.ExecutionFinishedWithError();
            }
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Same wrapper shape as Sequence_EnableRobustMaster; the command is the only parameter.
        /// </summary>
        private void Sequence_StartSnapshot(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, PrireLin.Frameworks.DataObjects.CommandDataObject sender)
        {
            BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction seqfunc
                    = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(this.Sequence_StartSnapshot_Proxy_C02AB7C0);
            if (null == context) context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
            if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = seqfunc;
            object[] pars = new object[] { sender };
            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, pars);
        }
        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
        private void Sequence_StartSnapshot_Proxy_C02AB7C0(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_StartSnapshot_Impl_C02AB7C0(context, (PrireLin.Frameworks.DataObjects.CommandDataObject)parameters[0]);
        }
        /// <summary>
        /// Installs an empty base snapshot, creates a segment snapshot as a child, and on success
        /// keeps the logging report and publishes its serialized snapshot. The locals survive the
        /// single suspension at position 1 by being pushed onto the context and popped on resume.
        /// </summary>
        private void Sequence_StartSnapshot_Impl_C02AB7C0(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, PrireLin.Frameworks.DataObjects.CommandDataObject sender)
        {
            string segmentUuid = null;
            SnapshotDataStore logReportSnapshotCopy = null;
            int tmpCallerRequestID = 0;
            if (context.ExecutionPosition < 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Running;
            int position = context.ExecutionPosition;
            // Locals are popped in the reverse of their push order at the suspension point, so any
            // change to one list must be mirrored in the other.
            if (position != 0)
            {
                // Restore the locals saved when the sequence was suspended
                tmpCallerRequestID = (System.Int32)context.PopObject();
                logReportSnapshotCopy = (Briririx.DataTypes.Snapshot.DataStore.SnapshotDataStore)context.PopObject();
                segmentUuid = (System.String)context.PopObject();
            }
            if (position > 1) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            if (position == 0)
            {
                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                // Set before any awaited step, so a cancel that arrives during snapshot creation
                // knows to cancel it and wait.
                this._activeStartSnapshot = true;

                // Save original base snapshot
                this._baseSnapshotBackup = this._staticMainPort.OnlineDeviceModel.BaseSnapshot.Value.Clone() as Fdh1BaseSnapshotValue;

                // Segment id saved before the base snapshot is replaced; it is written into the
                // logging report as its segment Id after creation.
                segmentUuid = this._staticMainPort.OnlineDeviceModel.CommInformation.SegmentUuid.Value;

                // Builds an empty datastore with the current fieldbus type and segment tag but the
                // unspecific segment id; it is installed as the base snapshot for the creation
                // below.
                logReportSnapshotCopy = Fdh1SnapshotHelper.CreateEmptyDatastore(
                    this._session.Snapshot.System.C_FIELDBUS_TYPE.Value,
                    this._session.Snapshot.Segment.TAG.Value,
                    Fdh1Const.UnspecificSegmentUuid);

                // The original base snapshot is already held in _baseSnapshotBackup at this point,
                // so this replacement can be undone by the injection step or by cancel.
                this._staticMainPort.OnlineDeviceModel.BaseSnapshot.Value = new Fdh1BaseSnapshotValue(SnapshotReader.Serialize(logReportSnapshotCopy.SerializableReport), 0);

                // Snapshot creation runs as a child sequence, and its result object is read below
                // as the logging report.
                this._session.Segment.SnapshotCreation.Sequence_CreateSnapshot(context.NewChild(), false);
                context.Yield();
                if (context.WaitForResponse(1))
                {
                    context.PushObject(segmentUuid);
                    context.PushObject(logReportSnapshotCopy);
                    context.PushObject(tmpCallerRequestID);
                    context.SequenceParameters[0] = sender;
                    return;
                }
                context.BreakAfterYield = true;
            }
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();

            // Cancel has priority over the creation result: once _canceled is set, even a
            // successful creation is reported as canceled and no logging report is kept.
            if (context.ExecutionResult.IsSuccessful() && 
                !this._canceled)
            {
                this._loggingReport = context.ExecutionResult.Result.ToObject() as Fdh1LoggingReport;
                DbC.RequireMemberNotNull(this, this._loggingReport);
                // new Guid throws if segmentUuid is null or not in a GUID format, so the segment
                // id must be a valid GUID string.
                this._loggingReport.Snapshot.Segment.Id = new Guid(segmentUuid); // set correct segment Id because this will source of user log file name

                // Only qualities ordered below Invalid count as usable. Invalid and every value
                // ordered after it end the step with SnapshotFailed and a canceled command.
                if (EnumerationConverter.ConvertQuality(this._loggingReport.Snapshot.ReportResult) <
                    SnapshotQualityEnum.Invalid)
                {
                    SnapshotReport.Value = SnapshotReader.Serialize(
                        this._loggingReport.Snapshot.
                        SerializableReport);
                    sender.ExecutionFinishedWithSuccess();
                }
                else
                {
                    this.Result.Value = FailureMarginTestResultEnum.SnapshotFailed;
                    sender.ExecutionCanceled();
                }
            }
            else if (this._canceled)
            {
                // Cancel command shall be performed instead of this command
                this.Result.Value = FailureMarginTestResultEnum.Canceled;
                sender.ExecutionCanceled();
            }
            else
            {
                this.Result.Value = FailureMarginTestResultEnum.Error;
                sender.ExecutionFinishedWithError();
            }

            // Cleared before a waiting cancel is resumed, so when cancel goes on it treats the
            // snapshot step as finished.
            this._activeStartSnapshot = false;

            // A cancel sequence that is waiting has stored its request id here. The field is reset
            // to -1 before ContinueSequence, so the same cancel is not resumed a second time.
            if (this._requestIdentifierCanceled != -1)
            {
                tmpCallerRequestID = this._requestIdentifierCanceled;
                this._requestIdentifierCanceled = -1;
                BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ContinueSequence(tmpCallerRequestID);
            }
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Same wrapper shape as Sequence_EnableRobustMaster; the command is the only parameter.
        /// </summary>
        private void Sequence_StartInjection(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, PrireLin.Frameworks.DataObjects.CommandDataObject sender)
        {
            BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction seqfunc
                    = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(this.Sequence_StartInjection_Proxy_C8CC3EF1);
            if (null == context) context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
            if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = seqfunc;
            object[] pars = new object[] { sender };
            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, pars);
        }
        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
        private void Sequence_StartInjection_Proxy_C8CC3EF1(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_StartInjection_Impl_C8CC3EF1(context, (PrireLin.Frameworks.DataObjects.CommandDataObject)parameters[0]);
        }
        /// <summary>
        /// Starts the device test with or without noise, polls until the result is ready, reads the
        /// result in chunks, builds the failure margin report, and then reports the outcome and
        /// restores base snapshot and master. Resume positions are 1 or 2 after the start, 3 after
        /// polling, 4 after each chunk read and 5 after restoring the master.
        /// </summary>
        private void Sequence_StartInjection_Impl_C8CC3EF1(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, PrireLin.Frameworks.DataObjects.CommandDataObject sender)
        {
            List<byte> fmTestResult = null;
            ushort offset = 0;
            Fdh1FailureMarginReport failureMarginReport = null;
            int tmpCallerRequestID = 0;
            if (context.ExecutionPosition < 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Running;
            int position = context.ExecutionPosition;
            if (position != 0)
            {
                // Restore the locals saved when the sequence was suspended
                tmpCallerRequestID = (System.Int32)context.PopObject();
                failureMarginReport = (Briririx.DataTypes.Fdh1.Fdh1FailureMarginReport)context.PopObject();
                offset = (UInt16)context.PopObject();
                fmTestResult = (List<System.Byte>)context.PopObject();
            }
            if (position > 5) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            if (position == 0)
            {
                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                // The logging report of a successful snapshot step must exist before the test
                // starts, because its snapshot is copied into the final report.
                DbC.RequireMemberNotNull(this, this._loggingReport);

                this._activeStartInjection = true;
                ResetProgressBar(true);

                // The two start variants suspend at different positions, 1 and 2, but both resume
                // into the same check below, which runs for every position up to 2.
                if (CheckNoise.Value)
                {
                    this._staticMainPort.OnlineDeviceModel.Management.Sequence_StartFailureMarginTestNoise(
                        context.NewChild());
                    context.Yield();
                    if (context.WaitForResponse(1))
                    {
                        SaveStartInjectionState(context, sender, fmTestResult, offset, failureMarginReport, tmpCallerRequestID);
                        return;
                    }
                }
                else
                {
                    this._staticMainPort.OnlineDeviceModel.Management.Sequence_StartFailureMarginTest(
                        context.NewChild());
                    context.Yield();
                    if (context.WaitForResponse(2))
                    {
                        SaveStartInjectionState(context, sender, fmTestResult, offset, failureMarginReport, tmpCallerRequestID);
                        return;
                    }
                }
                context.BreakAfterYield = true;
            }
            // Defaults to true, so a resume at position 3 or 4 goes on with the read steps without
            // checking the start result again.
            bool testRunning = true;
            if (position <= 2)
            {
                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                // A failed start or a cancel skips polling and reading; the final block still
                // reports the outcome and restores base snapshot and master.
                testRunning = context.ExecutionResult.IsSuccessful() && !this._canceled;
                if (testRunning)
                {
                    // Wait until the failure margin test result is available
                    this.Sequence_PollFailureMarginState(context.NewChild());
                    context.Yield();
                    if (context.WaitForResponse(3))
                    {
                        SaveStartInjectionState(context, sender, fmTestResult, offset, failureMarginReport, tmpCallerRequestID);
                        return;
                    }
                    context.BreakAfterYield = true;
                }
            }
            if (testRunning && position <= 3)
            {
                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                testRunning = context.ExecutionResult.IsSuccessful() && !this._canceled;
                if (testRunning)
                {
                    // Buffer and offset start afresh only once polling has ended; on a resume at
                    // position 4 they are the values restored from the context.
                    fmTestResult = new List<byte>();
                    offset = 0;
                }
            }
            if (testRunning && position <= 4)
            {
                // On a resume at position 4 the first pass skips sending and handles the reply
                // that has just arrived; each later pass sends the next request.
                bool resumeRead = (position == 4);
                bool moreData;
                do
                {
                    if (!resumeRead)
                    {
                        // Set offset for segment snapshot depending on how many bytes of the segment snapshot
                        // have been requested and received.
                        this.FAILURE_MARGIN_TEST.SetContextEntry("Fdh1.FailureMarginTest.StartOffset", offset);
                        this.FAILURE_MARGIN_TEST.SetContextEntry("Fdh1.FailureMarginTest.MaxResponseBytes", 
                            MaxFailureMarginResponseBytes);
                        // Reads FAILURE_MARGIN_TEST with the start offset and maximum reply size
                        // set above as context entries on the same data object.
                        this._commServer.Sequence_ReadDataObjectRequest(
                            context.NewChild(),
                            FAILURE_MARGIN_TEST);
                        context.Yield();
                        if (context.WaitForResponse(4))
                        {
                            SaveStartInjectionState(context, sender, fmTestResult, offset, failureMarginReport, tmpCallerRequestID);
                            return;
                        }
                        context.BreakAfterYield = true;
                    }
                    resumeRead = false;
                    if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                    // The reply must be a read data object response before its value is used.
                    DbC.AssertResponseType(this, context, typeof(ExplicitDataObjectCommunicationClientData.ReadDataObjectResponse));

                    moreData = false;
                    if (context.ExecutionResult.IsSuccessful())
                    {
                        // Increment offset about bytes received already
                        offset += (ushort)FAILURE_MARGIN_TEST.Value.Length;

                        // Save received data for later processing
                        fmTestResult.AddRange(FAILURE_MARGIN_TEST.Value);

                        // Example with 450 result bytes: replies of 200, 200 and 50 bytes move
                        // offset to 200, 400 and 450, and the 50 byte reply ends the loop. With
                        // exactly 400 bytes a third request is sent and its empty reply ends the
                        // loop. A failed read also ends it, with moreData false.
                        moreData = FAILURE_MARGIN_TEST.Value.Length >= MaxFailureMarginResponseBytes;
                    }
                }
                while (moreData);

                // Checks the last read only. Because the loop stops at the first failed read, this
                // is false whenever any chunk failed.
                if (context.ExecutionResult.IsSuccessful())
                {
                    // Process result
                    // Convert failure margin test result
                    failureMarginReport = 
                        Fdh1FailureMarginReportReader.ReadFailureMarginData(fmTestResult.ToArray());

                    // A result the reader cannot parse becomes an exception result of the
                    // sequence, and Result is not set to Passed.
                    if (failureMarginReport == null)
                    {
                        context.SetSequenceResult(new CoDIAException());
                    }
                    else
                    {
                        // Copy snapshot from log report into failure margin report
                        failureMarginReport.Snapshot = 
                            Fdh1SnapshotHelper.SerializeSnapshotStore(
                            this._loggingReport.Snapshot);

                        // Serialize failure margin report datastore
                        this.FailureMarginReport.Value = Fdh1FailureMarginReport.Serialize(failureMarginReport);

                        this.Result.Value = FailureMarginTestResultEnum.Passed;
                    }
                }
            }
            // Runs for every position up to 4, so that cancel, error and success are each reported
            // before restoration starts.
            if (position <= 4)
            {
                // On cancel Result is left unchanged here; the cancel sequence later sets Canceled
                // if it is still NotTested.
                if (this._canceled)
                {
                    sender.ExecutionCanceled();
                }
                else if (!context.ExecutionResult.IsSuccessful())
                {
                    // Covers a failed start, failed polling and a failed read alike, all reported
                    // as Error.
                    this.Result.Value = FailureMarginTestResultEnum.Error;
                    sender.ExecutionFinishedWithError();
                }
                else
                {
                    sender.ExecutionFinishedWithSuccess();
                }

                // Restore original base snapshot
                DbC.Require(this, this._baseSnapshotBackup != null, "No base snapshot available");
                // The backup left by the snapshot step must still be present. It is written back
                // and then dropped, so the cancel sequence does not restore it a second time.
                this._staticMainPort.OnlineDeviceModel.BaseSnapshot.Value = this._baseSnapshotBackup;
                this._baseSnapshotBackup = null;

                // Master restoration starts after the command has already been completed, and its
                // result is not checked afterwards, so it does not change the outcome already
                // reported.
                Sequence_RestoreMaster(context.NewChild());
                context.Yield();
                if (context.WaitForResponse(5))
                {
                    SaveStartInjectionState(context, sender, fmTestResult, offset, failureMarginReport, tmpCallerRequestID);
                    return;
                }
                context.BreakAfterYield = true;
            }
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            
            // Cleared before a waiting cancel is resumed, so when cancel goes on it treats the
            // injection step as finished.
            this._activeStartInjection = false;
            if (this._requestIdentifierCanceled != -1)
            {
                tmpCallerRequestID = this._requestIdentifierCanceled;
                this._requestIdentifierCanceled = -1;
                BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ContinueSequence(tmpCallerRequestID);
            }
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Pushes the locals in the order that the resume branch of the injection body pops them in
        /// reverse. It also puts the command back as the first sequence parameter, so the proxy can
        /// pass it on after resume.
        /// </summary>
        private static void SaveStartInjectionState(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, PrireLin.Frameworks.DataObjects.CommandDataObject sender,
            List<byte> fmTestResult, ushort offset, Fdh1FailureMarginReport failureMarginReport, int tmpCallerRequestID)
        {
            context.PushObject(fmTestResult);
            context.PushObject(offset);
            context.PushObject(failureMarginReport);
            context.PushObject(tmpCallerRequestID);
            context.SequenceParameters[0] = sender;
        }

        /// <summary>
        /// Same wrapper shape as Sequence_EnableRobustMaster, with no parameters.
        /// </summary>
        private void Sequence_PollFailureMarginState(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction seqfunc
                    = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(this.Sequence_PollFailureMarginState_Proxy_000CBF68);
            if (null == context) context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
            if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = seqfunc;
            object[] pars = new object[] { };
            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, pars);
        }
        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
        private void Sequence_PollFailureMarginState_Proxy_000CBF68(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_PollFailureMarginState_Impl_000CBF68(context);
        }
        /// <summary>
        /// Polls the test state and progress until the state reports result available (4), an
        /// unknown state appears, a read fails or cancel is set. States 1 to 3 only update the
        /// status text. There is no delay between reads in this loop.
        /// </summary>
        private void Sequence_PollFailureMarginState_Impl_000CBF68(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            int state = 0;
            ushort progress = 0;
            ushort noiseLevel = 0;
            double frequency = 0;
            string msg = null;
            IDataObjectBase[] dataObjects = null;
            object[] jitterArgs = null;
            object[] signalArgs = null;
            object[] noiseArgs = null;
            if (context.ExecutionPosition < 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Running;
            int position = context.ExecutionPosition;
            if (position != 0)
            {
                // Restore the locals saved when the sequence was suspended
                noiseArgs = (System.Object[])context.PopObject();
                signalArgs = (System.Object[])context.PopObject();
                jitterArgs = (System.Object[])context.PopObject();
                dataObjects = (IDataObjectBase[])context.PopObject();
                msg = (System.String)context.PopObject();
                frequency = (Double)context.PopObject();
                noiseLevel = (UInt16)context.PopObject();
                progress = (UInt16)context.PopObject();
                state = (Int32)context.PopObject();
            }
            if (position > 1) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            if (position == 0)
            {
                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            }
            // On a resume at position 1 the loop body runs once even if cancel has been set
            // meanwhile, so the reply that has arrived is still processed.
            bool resumeRead = (position == 1);
            bool testFinished = false;
            while (resumeRead || !this._canceled)
            {
                if (!resumeRead)
                {
                    dataObjects = new IDataObjectBase[] { this.D_H1_FAILURE_MARGIN_TEST_STATE, this.D_H1_FAILURE_MARGIN_TEST_PROGRESS };
                    // State and progress are read in one request, so the progress always matches
                    // the state it is interpreted under.
                    this._commServer.Sequence_ReadMultipleDataObjectsRequest(context.NewChild(), context.RequestIdentifier, dataObjects);
                    context.Yield();
                    if (context.WaitForResponse(1))
                    {
                        context.PushObject(state);
                        context.PushObject(progress);
                        context.PushObject(noiseLevel);
                        context.PushObject(frequency);
                        context.PushObject(msg);
                        context.PushObject(dataObjects);
                        context.PushObject(jitterArgs);
                        context.PushObject(signalArgs);
                        context.PushObject(noiseArgs);
                        return;
                    }
                    context.BreakAfterYield = true;
                }
                resumeRead = false;
                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                // A failed read leaves the loop with testFinished false, so the read result
                // becomes the sequence result below.
                if (!context.ExecutionResult.IsSuccessful())
                {
                    break;
                }
                state = (int)this.
                    D_H1_FAILURE_MARGIN_TEST_STATE.Value;

                // State 0 shows no text and loops straight back to read again.
                if (state != 0)
                {
                    progress = 
                        this.D_H1_FAILURE_MARGIN_TEST_PROGRESS.Value;

                    switch (state)
                    {
                        case 1: // Jitter Measurement
                            // BitTimes are in 0.1 unit which is µs in Scan M5.
                            // Time base has been changed in DCD
                            // => Convert BitTimes to µs in following statement.
                            jitterArgs = new object[] { progress / 10.0 };
                            // Example: progress 25 gives jitterArgs of 2.5 and, with format f1,
                            // the text "Jitter level: 2.5µs".
                            this.Status.Value = new LocalizedStringValue("Briririx.Adm.DeviceModel", "FailureMarginTest.Jitter",
                                "05dcbba3-93aa-4b84-bd98-dc7df0c0f85e", "Jitter level: {0:f1}µs", "Description of the failure margin test progress bar for jitter level.", jitterArgs);
                            break;
                        case 2: // Signal Level Measurement
                            // Progress is shown unchanged as millivolts; for example progress 300
                            // gives "Signal level: 300mV".
                            signalArgs = new object[] { progress };
                            this.Status.Value = new LocalizedStringValue("Briririx.Adm.DeviceModel", "FailureMarginTest.Signal",
                                "e823c713-1a9b-4b65-8fd2-26b6dbfc825a", "Signal level: {0}mV", "Description of the failure margin test progress bar for signal level.", signalArgs);
                            break;
                        case 3: // Noise Level Measurement
                            // Split progress into noise level in mV and signal frequency in kHz
                            // Bit 0-11: noise level in mV, upper bits: signal frequency in steps of 31.25kHz
                            noiseLevel = (ushort)(progress & 0xFFF);
                            // progress holds 16 bits, so the mask keeps bits 12 to 15 and
                            // frequency ranges from 0 to 15 × 31.25 kHz. Example: progress 0x3064
                            // gives a noise level of 0x064 = 100 mV and a frequency of 3 × 31.25 =
                            // 93.75 kHz.
                            frequency = ((progress & 0xFFFFF000) >> 12) * 31.250;

                            noiseArgs = new object[] { frequency, noiseLevel };
                            this.Status.Value = new LocalizedStringValue("Briririx.Adm.DeviceModel", "FailureMarginTest.Noise",
                                "dbfed040-2072-41e1-968d-d0e95fefd526", "Signal frequency: {0:f2}kHz / Noise level: {1}mV", "Description of the failure margin test progress bar for noise level.", noiseArgs);
                            break;
                        // The read result is passed on as the sequence result, and the injection
                        // step treats its success as the signal to read the result data.
                        case 4: // FM Test Result available
                            // This command can be canceled only in FM test step. 
                            // => Next state shall be ScanM4 module in Snapshot state.
                            context.SetSequenceResult(context.ExecutionResult.Result);
                            testFinished = true;
                            break;
                        default: // Undefined
                            // An unknown state ends polling with an error result, which the
                            // injection step then reports as Error.
                            msg = "Unknown failure margin test state: " + state.ToString(CultureInfo.InvariantCulture);
                            Log.Error(this, msg, null);
                            context.SetSequenceResult(new BrinoLin.Infrastructure.Exceptions.CoDIAException(msg));
                            testFinished = true;
                            break;
                    }

                    if (testFinished)
                    {
                        break;
                    }
                }
            }

            // Reached after a cancel or a failed read; the last read result then becomes the
            // sequence result.
            if (!testFinished)
            {
                context.SetSequenceResult(context.ExecutionResult.Result);
            }

            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Public and also callable with a null sender; the end of the body then skips completing a
        /// command.
        /// </summary>
        public void Sequence_CancelFailureMarginTest(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, PrireLin.Frameworks.DataObjects.CommandDataObject sender)
        {
            BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction seqfunc
                    = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(this.Sequence_CancelFailureMarginTest_Proxy_9A8AAE0E);
            if (null == context) context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
            if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = seqfunc;
            object[] pars = new object[] { sender };
            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, pars);
        }
        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
        private void Sequence_CancelFailureMarginTest_Proxy_9A8AAE0E(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_CancelFailureMarginTest_Impl_9A8AAE0E(context, (PrireLin.Frameworks.DataObjects.CommandDataObject)parameters[0]);
        }
        /// <summary>
        /// Synchronizes with the timer server and marks the run canceled. It then cancels and waits
        /// for a running snapshot step, cancels and waits for a running injection step, restores
        /// base snapshot and master, and finally sets Result. Positions 3 and 5 are the waits that
        /// the step sequences end by calling ContinueSequence with _requestIdentifierCanceled.
        /// </summary>
        private void Sequence_CancelFailureMarginTest_Impl_9A8AAE0E(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, PrireLin.Frameworks.DataObjects.CommandDataObject sender)
        {
            if (context.ExecutionPosition < 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Running;
            int position = context.ExecutionPosition;
            if (position > 6) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            if (position == 0)
            {
                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                // Resets the bar before anything else, so the cancelled run's status text is gone
                // while cancel proceeds.
                ResetProgressBar(true);
                this._moduleTimerServer.SynchronizeRequest(context.RequestIdentifier);
                context.Yield();
                if (context.WaitForResponse(1))
                {
                    context.SequenceParameters[0] = sender;
                    return;
                }
                context.BreakAfterYield = true;
            }

            // On a resume at position 2 or 3 the snapshot branch has already been chosen, so the
            // flag is rebuilt from the position instead of from _activeStartSnapshot.
            bool waitForSnapshot = (position == 2 || position == 3);
            if (position <= 1)
            {
                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                this._canceled = true;
                // Snapshot creation is cancelled and waited for only when a snapshot step is
                // running at this moment.
                waitForSnapshot = this._activeStartSnapshot;
                if (waitForSnapshot)
                {
                    this._session.Segment.SnapshotCreation.Sequence_Cancel(context.NewChild(), null);
                    context.Yield();
                    if (context.WaitForResponse(2))
                    {
                        context.SequenceParameters[0] = sender;
                        return;
                    }
                    context.BreakAfterYield = true;
                }
            }
            if (waitForSnapshot)
            {
                // At position 3 the wait has just ended, so no new wait is set up.
                if (position != 3)
                {
                    if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                    // Wait until the snapshot sequence has been finished
                    this._requestIdentifierCanceled = context.RequestIdentifier;
                    // The yield suspends until the snapshot step, at its end, calls
                    // ContinueSequence with the stored request id.
                    context.Yield();
                    if (context.WaitForResponse(3))
                    {
                        context.SequenceParameters[0] = sender;
                        return;
                    }
                    context.BreakAfterYield = true;
                }
                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            }

            // On a resume at position 4 or 5 the injection branch has already been chosen, so the
            // flag is rebuilt from the position.
            bool waitForInjection = (position == 4 || position == 5);
            if (position <= 3)
            {
                waitForInjection = this._activeStartInjection;
                if (waitForInjection)
                {
                    // Sends the device-side cancel as a child; the injection step then ends its
                    // own sequence and resumes this one through ContinueSequence.
                    this._staticMainPort.OnlineDeviceModel.Management.Sequence_CancelFailureMarginTest(context.NewChild());
                    context.Yield();
                    if (context.WaitForResponse(4))
                    {
                        context.SequenceParameters[0] = sender;
                        return;
                    }
                    context.BreakAfterYield = true;
                }
            }
            if (waitForInjection)
            {
                if (position != 5)
                {
                    if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                    // Wait until the injection sequence has been finished
                    this._requestIdentifierCanceled = context.RequestIdentifier;
                    context.Yield();
                    if (context.WaitForResponse(5))
                    {
                        context.SequenceParameters[0] = sender;
                        return;
                    }
                    context.BreakAfterYield = true;
                }
                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            }

            if (position <= 5)
            {
                // The backup is still set only if no injection step has restored it, for example
                // when the run is stopped during or after the snapshot step.
                if (_baseSnapshotBackup != null)
                {
                    this._staticMainPort.OnlineDeviceModel.BaseSnapshot.Value = this._baseSnapshotBackup;
                    this._baseSnapshotBackup = null;
                }

                // Restores the master to the state recorded at the start of the run; as in the
                // injection step, the result is not checked.
                Sequence_RestoreMaster(context.NewChild());
                context.Yield();
                if (context.WaitForResponse(6))
                {
                    context.SequenceParameters[0] = sender;
                    return;
                }
                context.BreakAfterYield = true;
            }
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            // Cleared before the final outcome, so the steps of a following run are not treated as
            // canceled.
            this._canceled = false;
            // NoConnection takes priority over Canceled, and an outcome already set by a step,
            // such as Passed or SnapshotFailed, is left as it is.
            if (!this.IsConnected.Value)
            {
                // Command and connection has been canceled
                this.Result.Value = FailureMarginTestResultEnum.NoConnection;
            }
            else if (this.Result.Value == FailureMarginTestResultEnum.NotTested)
            {
                // Command has been canceled separately
                this.Result.Value = FailureMarginTestResultEnum.Canceled;
            }
            if (null != sender)
                sender.ExecutionFinishedWithSuccess();
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
        }
        
        /// <summary>
        /// Same wrapper shape as Sequence_EnableRobustMaster, with no parameters.
        /// </summary>
        private void Sequence_CheckNoise(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction seqfunc
                    = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(this.Sequence_CheckNoise_Proxy_6BAD297E);
            if (null == context) context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
            if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = seqfunc;
            object[] pars = new object[] { };
            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, pars);
        }
        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
        private void Sequence_CheckNoise_Proxy_6BAD297E(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_CheckNoise_Impl_6BAD297E(context);
        }
        /// <summary>
        /// Asks the user to confirm noise injection with a Yes/No warning whose default is No. Any
        /// answer other than Yes unchecks CheckNoise and clears its session-modified flag, so the
        /// box looks untouched.
        /// </summary>
        private void Sequence_CheckNoise_Impl_6BAD297E(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            BrinoLin.Services.Implementation.Clients.Application.UserInteraction.MessagingService.MessagingClientData.ShowInputDialogResponse response = null;
            if (context.ExecutionPosition < 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Running;
            int position = context.ExecutionPosition;
            if (position != 0)
            {
                // Restore the local saved when the sequence was suspended
                response = (BrinoLin.Services.Implementation.Clients.Application.UserInteraction.MessagingService.MessagingClientData.ShowInputDialogResponse)context.PopObject();
            }
            if (position > 1) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            if (position == 0)
            {
                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                this._messagingServer.ShowInputDialogRequest(context.RequestIdentifier, 
                    new LocalizedStringValue(
                        "Briririx.Fdh1.DeviceModel.Strings",
                        "FailureMarginTest.CheckNoise.Title",
                        "f1c061e1-5e79-47a8-b79b-201301b7d2f9",
                        "Noise Injection",
                        "Message box title which occurs when failure margin test with noise is selected by the user."),

                    new LocalizedStringValue(
                        "Briririx.Fdh1.DeviceModel.Strings",
                        "FailureMarginTest.CheckNoise.Text",
                        "46e6c216-573b-4da4-a05c-6c43415a6489",
                        "Injecting noise to the segment will disturb communication. Do you really like to proceed?",
                        "Message box text which occurs when failure margin test with noise is selected by the user."),

                    InputDialogIcon.Warn, 
                    InputDialogButtons.YesNo, 
                    InputDialogButton.No);
                    
                context.Yield();
                if (context.WaitForResponse(1))
                {
                    context.PushObject(response);
                    return;
                }
                context.BreakAfterYield = true;
            }
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();

            // The reply must be an input dialog response before its button is read.
            DbC.AssertResponseType(this, context, typeof(BrinoLin.Services.Implementation.Clients.Application.UserInteraction.MessagingService.MessagingClientData.ShowInputDialogResponse));
            response = (context.ExecutionResult.Result as BrinoLin.Services.Implementation.Clients.Application.UserInteraction.MessagingService.MessagingClientData.ShowInputDialogResponse);
            if (response.MessageBoxButton != InputDialogButton.Yes)
            {
                // Clear noise checkbox
                this.CheckNoise.Value = false;
                this.CheckNoise.IsSessionModified = false;
            }

            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Same wrapper shape as Sequence_EnableRobustMaster, with the two flags as parameters.
        /// </summary>
        private void Sequence_EnableMaster(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, bool showMessages, bool robust)
        {
            BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction seqfunc
                    = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(this.Sequence_EnableMaster_Proxy_30AFFFC3);
            if (null == context) context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
            if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = seqfunc;
            object[] pars = new object[] { showMessages, robust };
            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, pars);
        }
        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
        private void Sequence_EnableMaster_Proxy_30AFFFC3(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_EnableMaster_Impl_30AFFFC3(context, (System.Boolean)parameters[0], (System.Boolean)parameters[1]);
        }
        /// <summary>
        /// Starts the EnableCommunication command through a command waiter and finishes when the
        /// waiter reports back. It sets no result of its own, so the caller reads the result of the
        /// wait.
        /// </summary>
        private void Sequence_EnableMaster_Impl_30AFFFC3(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, bool showMessages, bool robust)
        {
            CoroutineCommandWaiter waiter = null;
            string[] parameters = null;
            if (context.ExecutionPosition < 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Running;
            int position = context.ExecutionPosition;
            if (position != 0)
            {
                // Restore the locals saved when the sequence was suspended
                parameters = (System.String[])context.PopObject();
                waiter = (CoroutineCommandWaiter)context.PopObject();
            }
            if (position > 1) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            if (position == 0)
            {
                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();

                // Unlike the waiter in Sequence_DisableMaster, this one is built with the timer
                // server.
                waiter = new CoroutineCommandWaiter(this._moduleTimerServer);

                // The arguments are the two flags joined with a semicolon. Convert.ToString on a
                // bool gives True or False, so the robust call sends "True;True" and the restore
                // call sends "False;False".
                parameters = new string[] { 
                    Convert.ToString(showMessages), 
                    Convert.ToString(robust) };

                waiter.StartCommandAndWaitFinishedRequest(
                    context.RequestIdentifier,
                    this._session.Management.EnableCommunication,
                    string.Join(";", parameters));

                context.Yield();
                if (context.WaitForResponse(1))
                {
                    context.PushObject(waiter);
                    context.PushObject(parameters);
                    context.SequenceParameters[0] = showMessages;
                    context.SequenceParameters[1] = robust;
                    return;
                }
                context.BreakAfterYield = true;
            }
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();

            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Same wrapper shape as Sequence_EnableRobustMaster, with no parameters.
        /// </summary>
        private void Sequence_DisableMaster(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction seqfunc
                    = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(this.Sequence_DisableMaster_Proxy_4CC1E7DB);
            if (null == context) context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
            if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = seqfunc;
            object[] pars = new object[] { };
            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, pars);
        }
        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
        private void Sequence_DisableMaster_Proxy_4CC1E7DB(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_DisableMaster_Impl_4CC1E7DB(context);
        }
        /// <summary>
        /// Disables the internal master when it is on, then waits up to three one-second delays for
        /// EnableCommunication to become writable again. A failure of the command or of the wait
        /// sets an exception result that callers read as an unsuccessful result.
        /// </summary>
        private void Sequence_DisableMaster_Impl_4CC1E7DB(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            CoroutineCommandWaiter commandWaiter = null;
            bool success = false;
            int triesCount = 0;
            if (context.ExecutionPosition < 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Running;
            int position = context.ExecutionPosition;
            if (position != 0)
            {
                // Restore the locals saved when the sequence was suspended
                triesCount = (System.Int32)context.PopObject();
                success = (System.Boolean)context.PopObject();
                commandWaiter = (CoroutineCommandWaiter)context.PopObject();
            }
            if (position > 2) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            if (position == 0)
            {
                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                // If the master is already off, the sequence finishes at once without waiting and
                // without setting a result.
                if (!this._session.Information.InternalMasterEnabled.Value)
                {
                    // Internal master is not enabled, nothing to do
                    context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
                    return;
                }

                commandWaiter = new CoroutineCommandWaiter();
                commandWaiter.StartCommandAndWaitFinishedRequest(
                    context.RequestIdentifier, 
                    this._session.Management.DisableCommunication);
                context.Yield();
                if (context.WaitForResponse(1))
                {
                    context.PushObject(commandWaiter);
                    context.PushObject(success);
                    context.PushObject(triesCount);
                    return;
                }
                context.BreakAfterYield = true;
            }
            if (position <= 1)
            {
                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();

                // When the disable command fails, success stays false, the delay loop is skipped
                // and the failure result is set below.
                success = context.ExecutionResult.IsSuccessful();
                if (success)
                {
                    // Command has been completed
                    // => wait until mode has been set to SLAVE
                    triesCount = 3;
                }
            }

            if (success)
            {
                // On a resume at position 2 the loop is entered once to count the delay that has
                // just ended, whatever the writable state is.
                bool resumeDelay = (position == 2);

                // Start waiting for master disabled.
                while (resumeDelay || (!this._session.Management.EnableCommunication.IsDAWritable && (triesCount > 0)))
                {
                    if (!resumeDelay)
                    {
                        this._moduleTimerServer.DelayRequest(context.RequestIdentifier, TimeSpan.FromSeconds(1));
                        context.Yield();
                        if (context.WaitForResponse(2))
                        {
                            context.PushObject(commandWaiter);
                            context.PushObject(success);
                            context.PushObject(triesCount);
                            return;
                        }
                        context.BreakAfterYield = true;
                    }
                    resumeDelay = false;
                    if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                    triesCount--;
                }

                // Example: writable after the second delay leaves triesCount at 1, which is
                // success. Never writable runs three delays down to 0, which is failure. Writable
                // at once leaves 3 with no delay at all.
                success = (triesCount > 0);
            }

            if (!success)
            {
                context.SetSequenceResult(new CoDIAException("Disabling internal master failed"));
            }

            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Same wrapper shape as Sequence_EnableRobustMaster, with no parameters.
        /// </summary>
        private void Sequence_RestoreMaster(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction seqfunc
                    = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(this.Sequence_RestoreMaster_Proxy_3A03C0C2);
            if (null == context) context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
            if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = seqfunc;
            object[] pars = new object[] { };
            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, pars);
        }
        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
        private void Sequence_RestoreMaster_Proxy_3A03C0C2(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_RestoreMaster_Impl_3A03C0C2(context);
        }
        /// <summary>
        /// Disables the master, then re-enables it without messages and not robust, but only if it
        /// was on when the run started. A failed disable is only logged and leaves the master as it
        /// is. This sequence sets no result of its own.
        /// </summary>
        private void Sequence_RestoreMaster_Impl_3A03C0C2(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            if (context.ExecutionPosition < 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Running;
            int position = context.ExecutionPosition;
            if (position > 2) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            if (position == 0)
            {
                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                this.Sequence_DisableMaster(context.NewChild());
                context.Yield();
                if (context.WaitForResponse(1))
                {
                    return;
                }
                context.BreakAfterYield = true;
            }
            // On a resume at position 2 the enable step has already run, and only the debugger
            // check remains.
            bool enablingMaster = (position == 2);
            if (position <= 1)
            {
                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                if (!context.ExecutionResult.IsSuccessful())
                {
                    BrinoLin.Infrastructure.Logging.Log.Warn(this, "Disabling internal master failed - still in robust mode", null);
                }
                else if (this._initialMasterEnabled)
                {
                    this.Sequence_EnableMaster(context.NewChild(), false, false);
                    context.Yield();
                    if (context.WaitForResponse(2))
                    {
                        return;
                    }
                    context.BreakAfterYield = true;
                    enablingMaster = true;
                }
            }
            if (enablingMaster)
            {
                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            }

            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Set or reset progress bar to marquee or normal and initialize to default values.
        /// </summary>
        /// <param name="isMarquee">marquee mode</param>
        private void ResetProgressBar(bool isMarquee)
        {
            Progress.IsMarquee = isMarquee;

            // Marquee mode uses the midpoint 50 of the 0 to 100 range, and normal mode starts at
            // 0; label and status text are cleared in both cases.
            if (isMarquee)
            {
                Progress.Value = 50;
            }
            else
            {
                Progress.Value = 0;
            }

            Progress.Max = 100;
            Progress.Label = LocalizedStringValue.Empty;
            Status.Value = LocalizedStringValue.Empty;
        }

        /// <summary>
        /// Clears only the outputs of the previous run; the logging report stays until the next
        /// successful snapshot step replaces it.
        /// </summary>
        private void ResetMembers()
        {
            SnapshotReport.Value = string.Empty;
            FailureMarginReport.Value = string.Empty;
            Result.Value = FailureMarginTestResultEnum.NotTested;
        }

        #region Implementation of ISyncSubscriber

        /// <summary>
        /// Acts only on value changes of CheckNoise that turn it on. The dialog runs in a new
        /// context of the sequence domain. Setting the box back to false after a refusal fails the
        /// check, so it does not open the dialog again.
        /// </summary>
        public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
        {
            // Action that is executed when CheckNoise has changed
            if ((sender == this.CheckNoise) && reason.ValueChanged)
            {
                if (this.CheckNoise.Value)
                {
                    this.Sequence_CheckNoise(new SequenceContext(this._sequenceDomain));
                }
            }
        }
        #endregion

        /// <summary>
        /// -1 means no cancel sequence is waiting. The cancel sequence stores its request id here
        /// before each wait, and the finishing step resets the field to -1 before resuming that
        /// sequence.
        /// </summary>
        private int _requestIdentifierCanceled = -1;
	}
}
