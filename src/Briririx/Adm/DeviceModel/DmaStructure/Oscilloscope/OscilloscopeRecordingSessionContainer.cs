/*
 * Drives an oscilloscope recording on a device as a chain of resumable sequences. It exposes
 * commands to start, cancel and continue a recording, plus data objects for state, error,
 * progress, record metadata and the recorded bytes. Starting runs the main sequence: it takes
 * direct communication, resets and configures the device, and then handles each requested record
 * in turn. For each record it starts the device, polls its state until data is recorded, reads the
 * result values, pulls the data in parallel blocks and stops the device. Between records it waits
 * for the continue command, and a cancel sequence sets a flag that the recording steps check.
 * SetExplicitCommunicationServers and Activate must run before a recording, because the sequences
 * use what they store.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DataAccessServiceProvider;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Infrastructure.Helper;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.DataTypes;
using Briririx.Services.CommonLibrary;
using Briririx.Services.Exceptions;
using Briririx.Services.Implementation.Communication.DeviceModelCommunicationService;

#endregion

namespace Briririx.Adm.DeviceModel.DmaStructure.Oscilloscope
{
	/// <summary>
	/// Session container for oscilloscope recording
	/// </summary>
    [SessionOnlyContainer]
    public class OscilloscopeRecordingSessionContainer : OscilloscopeRecordingContainer, ISyncSubscriber
    {
        #region Constants

        /// <summary>
        /// Number of block request containers in D_OSZI_DATA_REQUESTS, and so the most data blocks
        /// requested in one round trip of the transfer loop.
        /// </summary>
        private const int ParallelRequests = 10;
        /// <summary>
        /// Bytes per data block when the device is not mobile. With 10 parallel requests, one round
        /// reads at most 2000 bytes. The value must stay below 256 because each block size is
        /// converted to a byte.
        /// </summary>
        private const int StationaryRequestDataSize = 200;
        /// <summary>
        /// Bytes per data block when $.General.IsMobile is true, giving at most 2500 bytes per
        /// round. Like the stationary size, it must fit in a byte.
        /// </summary>
        private const int MobileRequestDataSize = 250;

        #endregion // Constants

        #region Public Command Objects

        /// <summary>
        /// Starts a recording. The command argument is converted to a byte and used as the segment
        /// id for direct communication, the description provider and the C_OSZI_START write. Its
        /// writability is recomputed in ChangedIndication.
        /// </summary>
        [VirtualDeviceParameter]
        [DAWritable]
        [NoConstraints]
        [Dependency(typeof(OsciCommandSynchronizedRule), "C_OSZI_START")]
		[DynamicHelp("Briririx.Adm.DeviceModel", "Oscilloscope.StartRecordingCommand.Help", "daf3c35e-316b-47ff-b043-b64da60f2556", "Performs an oscilloscope recording with the adjusted settings.", "Device Model Parameter")]
		[DynamicLabel("Briririx.Adm.DeviceModel", "Oscilloscope.StartRecordingCommand.Label", "b9f80787-1bf7-48ce-afbc-1cec251eddf4", "Start Recording", "Device Model Parameter")]
        public CommandDataObject StartRecording;

        /// <summary>
        /// Cancels a running recording. It is not writable at first; the main sequence makes it
        /// writable in its first step and non-writable again in its final step. Both the cancel
        /// sequence and the main sequence may finish it, whichever sees it still executing first.
        /// </summary>
        [VirtualDeviceParameter]
        [DAWritable(Initial = false, FreezeSessionBeforeWrite = false)]
        [NoConstraints]
        [Dependency(typeof(OsciCommandSynchronizedRule), "C_OSZI_START")]
		[ConstantHelp("Briririx.Adm.DeviceModel", "Oscilloscope.CancelRecordingCommand.Help", "366d9e55-8215-4410-b394-cf602de397ee", "Cancels the currently running osciloscope recording.", "Device Model Parameter")]
		[ConstantLabel("Briririx.Adm.DeviceModel", "Oscilloscope.CancelRecordingCommand.Label", "62212530-4fa7-4d02-a81b-20f8b07fba95", "Cancel Recording", "Device Model Parameter")]
        public CommandDataObject CancelRecording;

        /// <summary>
        /// Resumes the main sequence while it waits between records of a multi-record run. It is
        /// rejected unless _multiRecordSyncId holds a waiting request.
        /// </summary>
        [DAWritable]
        [NoConstraints]
        public CommandDataObject ContinueRecording;

        #endregion // Public Command Objects

        #region Public DataObjects

        /// <summary>
        /// Progress of the current run, moving through Started, Initializing, TriggerAndRecord,
        /// Recording, TransferData, WaitForMultiRecord and finally Finished or Error. Error also
        /// makes IsRecordingAborted true.
        /// </summary>
        [NoConstraints]
        public GenericNonExtendableEnumerationDataObject<OsciRecordingState> RecordingState;

        /// <summary>
        /// Reason for the last failure. It is reset to None when the device is initialized and at
        /// each record start.
        /// </summary>
        [NoConstraints]
        public GenericNonExtendableEnumerationDataObject<OsciRecordingError> RecordingError;

        [NoConstraints]
        [Dependency(typeof(OsciRecordingErrorRule), "RecordingError")]
        [IsNotApplicable]
        public LocalizedStringDataObject RecordingErrorMessage;

        /// <summary>
        /// Shown only while a run is in progress. The sequences switch it between marquee and a
        /// determinate bar, whose Max is either the trigger timeout or the record's data size.
        /// </summary>
        [NoConstraints]
        [AttributeDependency("Label", typeof(OsciRecordingProgressLabelRule), "RecordingState")]
        [DynamicAttribute("IsMarquee")]
        [DynamicAttribute("Max")]
        [IsNotApplicable]
        public ProgressDataObject RecordingProgress;

        /// <summary>
        /// Metadata of the current record. It is reassigned after the result values are read and
        /// again after the additional data is parsed, so listeners see both updates.
        /// </summary>
        [NoConstraints]
        public GenericValueDataObject<OsciRecordingData> RecordingData;

        /// <summary>
        /// Receives the bytes transferred so far. It is cleared at each record start and replaced
        /// with a growing prefix after every round of block reads.
        /// </summary>
        [NoConstraints]
        public ByteArrayDataObject RecordedData;


        /// <summary>
        /// One container per parallel block request. Each round fills them from index 0, so the
        /// first n entries always match the n requests just sent.
        /// </summary>
        [DataObjectContainerArray(ParallelRequests)]
        public OsciDataRequestContainer[] D_OSZI_DATA_REQUESTS;

        /// <summary>
        /// Holds the extra data block. When its D_OSZI_DATA is applicable, block requests are built
        /// in the newer form and the 22-byte additional data is read after the transfer.
        /// </summary>
        public OsciAdditionalDataRequestContainer D_ADDITIONAL_OSZI_DATA;

        /// <summary>
        /// When true, StartRecording becomes non-writable through ChangedIndication.
        /// </summary>
        [NoConstraints]
        [ConstantBooleanDefault(false)]
        public BooleanDataObject RecordingProhibited;

        #endregion // Public DataObjects

        #region Private Fields

        /// <summary>
        /// Segment id taken from the StartRecording argument. It is used for direct communication,
        /// the record description and the start write.
        /// </summary>
        private byte _segmentId;
        /// <summary>
        /// Set by the cancel sequence and cleared at the start of each run. IsRecordingAborted and
        /// CanContinueRecording read it, so an in-flight step stops at its next check.
        /// </summary>
        private bool _sequenceCanceled;
        /// <summary>
        /// Number of records requested. It is read from the record settings once per run, after
        /// initialization.
        /// </summary>
        private uint _recordCount;
        /// <summary>
        /// 1-based index of the current record, incremented by StartNextRecord. For RecordCount 3,
        /// the values 1, 2 and 3 occur, and the run ends when 3 &lt; 3 fails.
        /// </summary>
        private int _currentRecord;
        /// <summary>
        /// Fixed at the start of each run. When true, record metadata is not filled in, the
        /// pretrigger is not written, an infinite timeout is forced, and a cancel reports no error
        /// text.
        /// </summary>
        private bool _isExternalRecording;
        /// <summary>
        /// Settings values cached after initialization. Every record of a run therefore uses the
        /// same values, even if the settings change in between.
        /// </summary>
        private int _cachedRecordingDataSize;
        private int _cachedRecordLengthValue;
        private int _cachedAmplitudeValue;
        private byte _cachedTriggerLevel;
        private OsciRecordingData _currentRecordData;
        private IOscilloscopeDescriptionProvider _descriptionProvider;
        private string _sequenceDomain;
        private IExplicitDataObjectCommunicationServer _explicitCommServer;
        private IExplicitDataObjectCommunicationServer _explicitMainPortCommServer;
        private IDatasetSessionManager _sessionManager;
        private IUIModeOnlineSessionContainer _uiMode;
        private OscilloscopeContainer _oscilloscopeDeviceModel;
        private OscilloscopeSessionContainer _oscilloscope;
        private GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum> _fieldbusType;
        private StringDataObject _deviceName;
        private StringDataObject _deviceFwVersion;
        private LocalizedStringDataObject _dtmName;
        private StringDataObject _dtmVersion;
        private BooleanDataObject _isMobile;
        /// <summary>
        /// Request identifier of the main sequence while it waits for ContinueRecording, or -1 when
        /// it is not waiting.
        /// </summary>
        private int _multiRecordSyncId = -1;

        #endregion // Private Fields

        #region Initialization

        /// <summary>
        /// Takes the sequence domain and session manager from initData and requires both before
        /// base initialization. A missing or wrongly typed entry becomes null and fails the
        /// contract.
        /// </summary>
        public override void Initialize(IDictionary initData)
        {
            _sequenceDomain = initData["SequenceDomain"] as string;
            _sessionManager = initData["SessionManager"] as IDatasetSessionManager;
            
            BrinoLin.Infrastructure.DesignByContract.DbC.RequireMemberNotNull(this, _sequenceDomain);
            BrinoLin.Infrastructure.DesignByContract.DbC.RequireMemberNotNull(this, _sessionManager);

            base.Initialize(initData);
        }

        /// <summary>
        /// Hooks the three command handlers after base decoration. It defers the tree lookups to
        /// Decoration_Finished, when the whole tree is decorated.
        /// </summary>
        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            base.Decorate(name, forceInternal, initializationFinished, isSession);

            StartRecording.ExecuteCommandEvent += new System.EventHandler<CommandExecutionEventArgs>(StartRecording_ExecuteCommand);
            CancelRecording.ExecuteCommandEvent += new System.EventHandler<CommandExecutionEventArgs>(CancelRecording_ExecuteCommandEvent);
            ContinueRecording.ExecuteCommandEvent += new System.EventHandler<CommandExecutionEventArgs>(ContinueRecording_ExecuteCommandEvent);
            
            initializationFinished.DecorationFinished += new DecorationFinishedDelegate(Decoration_Finished);
        }

        /// <summary>
        /// Resolves identification and environment nodes by path. A missing node or a type mismatch
        /// leaves the field null, which the metadata fill in StartOsci tolerates.
        /// </summary>
        private void Decoration_Finished()
        {
            _dtmName = this.Treenode.FindDataObject("$.DtmInformation.DtmName") as LocalizedStringDataObject;
            _dtmVersion = this.Treenode.FindDataObject("$.DtmInformation.Version") as StringDataObject;
            
            _deviceName = this.Treenode.FindDataObject("$.DeviceIdentification.PRODUCT_CODE") as StringDataObject;
            _deviceFwVersion = this.Treenode.FindDataObject("$.DeviceIdentification.SW_REVISION") as StringDataObject;

            _isMobile = this.Treenode.FindDataObject("$.General.IsMobile") as BooleanDataObject;
        }

        #endregion // Initialization

        #region Public Methods

        /// <summary>
        /// Stores two explicit communication servers. The main-port one carries the data block
        /// reads and the additional data read; the other carries control writes, state polls and
        /// result reads.
        /// </summary>
        public void SetExplicitCommunicationServers(IExplicitDataObjectCommunicationServer explicitMainPortCommSvr, IExplicitDataObjectCommunicationServer explicitCommSvr)
        {
            BrinoLin.Infrastructure.DesignByContract.DbC.RequireMemberNotNull(this, explicitMainPortCommSvr, explicitCommSvr);

            _explicitMainPortCommServer = explicitMainPortCommSvr;
            _explicitCommServer = explicitCommSvr;
        }

        /// <summary>
        /// Stores the collaborators the sequences depend on and registers for changes of the lock,
        /// the prohibition flag and the oscilloscope node state. Each change then recomputes
        /// StartRecording's writability. It also hooks PreApplyEvent to convert the trigger level.
        /// </summary>
        public void Activate(IUIModeOnlineSessionContainer uiModeOnline,
            OscilloscopeContainer oscilloscopeContainer,
            OscilloscopeSessionContainer oscilloscopeSessionContainer,
            GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum> fieldbusTypeDataObject,
            IOscilloscopeDescriptionProvider descriptionProvider)
        {
            BrinoLin.Infrastructure.DesignByContract.DbC.RequireParameterNotNull(this, uiModeOnline, oscilloscopeContainer, oscilloscopeSessionContainer, fieldbusTypeDataObject, descriptionProvider);

            _uiMode = uiModeOnline;
            _oscilloscopeDeviceModel = oscilloscopeContainer;
            _oscilloscope = oscilloscopeSessionContainer;
            _fieldbusType = fieldbusTypeDataObject;
            _descriptionProvider = descriptionProvider;
            RecordingLocked.AddListeningSubscriberFireUpdate(this);
            RecordingProhibited.AddListeningSubscriberFireUpdate(this);
            _oscilloscope.Treenode.NodeStateDataObject.AddListeningSubscriberFireUpdate(this);
            _sessionManager.SessionManager.PreApplyEvent += new DataObjectSessionEventDelegate(SessionManager_PreApplyEvent);
        }

        /// <summary>
        /// Undoes the registrations made by Activate. A freshly created delegate can be removed
        /// because delegate equality compares target and method.
        /// </summary>
        public void Deactivate()
        {
            BrinoLin.Infrastructure.DesignByContract.DbC.RequireParameterNotNull(this, _sessionManager, _oscilloscope);

            // Removes the PreApplyEvent handler added in Activate.
            _sessionManager.SessionManager.PreApplyEvent -= new DataObjectSessionEventDelegate(SessionManager_PreApplyEvent);
            _oscilloscope.Treenode.NodeStateDataObject.RemoveListeningSubscriber(this);
            RecordingLocked.RemoveListeningSubscriber(this);
            RecordingProhibited.RemoveListeningSubscriber(this);
        }

        #endregion // Public Methods

        #region Event Handling Methods

        /// <summary>
        /// Runs a whole recording for the segment in the argument. Convert.ToByte throws for values
        /// outside 0 to 255. A new context is created each time, because a finished context is
        /// disposed and cannot be reused.
        /// </summary>
        private void StartRecording_ExecuteCommand(object sender, CommandExecutionEventArgs e)
        {
            _segmentId = Convert.ToByte(e.Argument);

            SequenceContext ctx = new SequenceContext(_sequenceDomain);
            Sequence_PerformOsciRecording(ctx);
        }

        /// <summary>
        /// Starts the cancel sequence in a fresh context of the same sequence domain. It then runs
        /// alongside the recording sequence.
        /// </summary>
        private void CancelRecording_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            SequenceContext ctx = new SequenceContext(_sequenceDomain);
            Sequence_CancelOsciRecording(ctx);
        }

        /// <summary>
        /// Resumes the main sequence parked in step 5, which continues at step 6 and starts the
        /// next record.
        /// </summary>
        private void ContinueRecording_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, _multiRecordSyncId != -1, "Continue recording not allowed in current state. (Recording algorithm is not waiting to continue)");

            CoRoutine.ContinueSequence(_multiRecordSyncId);
            ContinueRecording.ExecutionFinishedWithSuccess();
        }

        /// <summary>
        /// Before the session is applied, recomputes the device trigger level from the GUI trigger
        /// level and the measurement amplitude. This happens only when the trigger event uses the
        /// input level.
        /// </summary>
        private void SessionManager_PreApplyEvent(IDataObjectSession sender)
        {
            if (_oscilloscope.RecordSettings.C_OSZI_TRIGGER_EVENT.InputLevel.Value == true)
            {
                _oscilloscope.RecordSettings.C_OSZI_TRIGGER_LEVEL.Value =
                    Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies.OsciTriggerLevelCalculationRule.CalculateDeviceTriggerLevel(
                        _oscilloscope.RecordSettings.GUI_OSZI_TRIGGER_LEVEL.Value,
                        _oscilloscope.RecordSettings.C_OSZI_MEASUREMENT.Amplitude.Value);
            }
        }

        /// <summary>
        /// Called for the three sources registered in Activate. StartRecording is writable only
        /// while the oscilloscope node's constraints hold and recording is neither locked nor
        /// prohibited.
        /// </summary>
        public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
        {
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(this,
                    sender == _oscilloscope.Treenode.NodeStateDataObject ||
                    sender == RecordingLocked ||
                    sender == RecordingProhibited, "Unexpected sender for ChangedIndication!");

            StartRecording.IsDAWritable = _oscilloscope.Treenode.NodeStateDataObject.AreConstraintsSatisfied && !RecordingLocked.Value && !RecordingProhibited.Value;
        }

        #endregion // Event Handling Methods

        #region Sequences

		/// <summary>
		/// Breaks into the debugger when the coroutine diagnostics report an automatic breakpoint
		/// for this context.
		/// </summary>
		private static void ProcessAutomaticBreak(SequenceContext context)
		{
			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				System.Diagnostics.Debugger.Break();
		}

		// Returns true if the sequence has to be left until the response for the given position arrives.
		private static bool SuspendUntilResponse(SequenceContext context, int position)
		{
			// The caller has already started a child request. Yield hands control back, and
			// WaitForResponse decides whether this sequence must leave and be re-entered at the
			// given position. On false, the caller continues inline with a goto to that position.
			context.Yield();
			if (context.WaitForResponse(position))
				return true;
			context.BreakAfterYield = true;
			ProcessAutomaticBreak(context);
			return false;
		}

		/// <summary>
		/// A run counts as aborted after a cancel or after any step has set the Error state. The
		/// remaining steps then skip their device work but still stop the device and clean up.
		/// </summary>
		private bool IsRecordingAborted()
		{
			return _sequenceCanceled || (RecordingState.Value == OsciRecordingState.Error);
		}

		/// <summary>
		/// Each _Impl method is a resumable state machine. On every resume the coroutine runtime
		/// re-enters it with ExecutionPosition set to the case to run. A negative position or one
		/// past the last case is rejected, and only the fall-through at the end marks it Finished.
		/// </summary>
		private void Sequence_CancelOsciRecording_Impl_C162EBBA(SequenceContext context)
		{
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			if (context.ExecutionPosition > 1)
				throw new ExecutionFinishedException();
			ProcessAutomaticBreak(context);

			switch (context.ExecutionPosition)
			{
				case 0:
					// Set before the write, so that the recording sequence stops at its next check
					// even while the stop write is pending.
					_sequenceCanceled = true;

					// Stages Run = false with the WriteToDevice flag, then sends the C_OSZI_START
					// write to halt the device.
					C_OSZI_START.Run.SetVariantValueAndFlags(new BooleanValue(false), 0, EDataObjectFlags.WriteToDevice);
					_explicitCommServer.Sequence_WriteDataObjectRequest(context.NewChild(), _oscilloscope.Recording.C_OSZI_START);
					if (SuspendUntilResponse(context, 1))
						return;
					goto case 1;
				case 1:
					DbC.AssertResponseType(this, context, typeof(ExplicitDataObjectCommunicationClientData.WriteDataObjectResponse));

					// The main sequence's final step also finishes this command. Whichever side
					// runs first does it.
					if (this.CancelRecording.State == ECommandState.Executing)
						this.CancelRecording.ExecutionFinishedWithSuccess();
					break;
			}

			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		[SequenceImplementationFound]
		private void Sequence_CancelOsciRecording_Proxy_C162EBBA(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_CancelOsciRecording_Impl_C162EBBA(context);
		}

		/// <summary>
		/// Binds the proxy to the context and starts it with no arguments. A null context is
		/// replaced by a new one. A disposed context, left over from a finished run, is rejected.
		/// </summary>
		private void Sequence_CancelOsciRecording(SequenceContext context)
		{
			SequenceFunction localSequenceFunction = new SequenceFunction(Sequence_CancelOsciRecording_Proxy_C162EBBA);
			if(context == null) context = new SequenceContext();
			if(context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. " +
					"Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = localSequenceFunction;
			object[] args = new object[0];
			CoRoutine.ExecuteSequence(context, args);
		}

		/// <summary>
		/// Main recording state machine. Step 0 locks and initializes, and step 1 caches the
		/// settings and starts the first record. Steps 2 to 4 trigger, transfer and stop. Step 5
		/// either waits for ContinueRecording or releases communication, step 6 resumes after the
		/// wait, and step 7 finishes the command.
		/// </summary>
		private void Sequence_PerformOsciRecording_Impl_CB157E39(SequenceContext context)
		{
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			if (context.ExecutionPosition > 7)
				throw new ExecutionFinishedException();
			ProcessAutomaticBreak(context);

			switch (context.ExecutionPosition)
			{
				case 0:
					// Locks recording on the device model for the whole run. Step 7 unlocks it,
					// and through ChangedIndication the lock can make StartRecording non-writable.
					_oscilloscopeDeviceModel.Recording.RecordingLocked.Value = true;

					_isExternalRecording = _oscilloscope.RecordSettings.C_OSZI_MEASUREMENT.ExternalRecording.IsApplicable && _oscilloscope.RecordSettings.C_OSZI_MEASUREMENT.ExternalRecording.Value;
					_currentRecord = 0;
					_sequenceCanceled = false;
					// Cancelling is allowed only while this run is active. Step 7 revokes it.
					CancelRecording.IsDAWritable = true;
					
					this.RecordingState.Value = OsciRecordingState.Started;

					if (!IsRecordingAborted())
					{
						Sequence_InitializeOsci(context.NewChild());
						if (SuspendUntilResponse(context, 1))
							return;
					}
					goto case 1;
				case 1:
					// Read only after initialization, so any settings applied during
					// InitializeOsci are the ones cached for all records of this run.
					_recordCount = _oscilloscope.RecordSettings.RecordCount.Value;
					
					_cachedRecordingDataSize = _oscilloscope.RecordSettings.Osci_RecordDataSize.Value;
					_cachedRecordLengthValue = _oscilloscope.RecordSettings.C_OSZI_MEASUREMENT.RecordLength.Value;
					_cachedAmplitudeValue = _oscilloscope.RecordSettings.C_OSZI_MEASUREMENT.Amplitude.Value;
					_cachedTriggerLevel = _oscilloscope.RecordSettings.C_OSZI_TRIGGER_LEVEL.Value;

					// StartNextRecord suspends this sequence at position 2 when the start write is
					// pending. Otherwise execution falls through to step 2.
					if (StartNextRecord(context))
						return;
					goto case 2;
				case 2:
					if (!IsRecordingAborted())
					{
						Sequence_TriggerAndRecordData(context.NewChild());
						if (SuspendUntilResponse(context, 3))
							return;
					}
					goto case 3;
				case 3:
					if (!IsRecordingAborted())
					{
						Sequence_TransferData(context.NewChild());
						if (SuspendUntilResponse(context, 4))
							return;
					}
					goto case 4;
				case 4:
					// Runs for every record, even after a cancel or an error, so the device
					// receives a stop write before communication is released.
					Sequence_StopOsci(context.NewChild());
					if (SuspendUntilResponse(context, 5))
						return;
					goto case 5;
				case 5:
					// After record 2 of 3, for example, the run waits here. After record 3, 3 < 3
					// fails and communication is released instead.
					if (!IsRecordingAborted() && (_currentRecord < _recordCount))
					{
						RecordingState.Value = OsciRecordingState.WaitForMultiRecord;
						// Exposes this sequence's request identifier so that ContinueRecording can
						// resume it at step 6.
						_multiRecordSyncId = context.RequestIdentifier;
						if (SuspendUntilResponse(context, 6))
							return;
						goto case 6;
					}

					_uiMode.Sequence_ReleaseDirectCommunication(context.NewChild());
					if (SuspendUntilResponse(context, 7))
						return;
					goto case 7;
				case 6:
					// Clears the wait marker, so a second ContinueRecording is rejected until the
					// next wait.
					_multiRecordSyncId = -1;

					// Rechecked because a cancel may arrive during the wait. A cancel releases
					// communication without starting another record.
					if (!IsRecordingAborted() && (_currentRecord < _recordCount))
					{
						if (StartNextRecord(context))
							return;
						goto case 2;
					}

					_uiMode.Sequence_ReleaseDirectCommunication(context.NewChild());
					if (SuspendUntilResponse(context, 7))
						return;
					goto case 7;
				case 7:
					// Final step, reached on every path once communication is released. It hides
					// progress, unlocks recording and closes the cancel command before deciding
					// the outcome.
					RecordingProgress.IsNotApplicable = true;
					_oscilloscopeDeviceModel.Recording.RecordingLocked.Value = false;
					if (CancelRecording.State == ECommandState.Executing)
						CancelRecording.ExecutionFinishedWithSuccess();
					CancelRecording.IsDAWritable = false;
					
					// A cancel ends the command as canceled with state Error. External recordings
					// report no error reason, and the others report ErrorRecordingCanceled.
					if(_sequenceCanceled)
					{
						if (!_isExternalRecording)
							this.RecordingError.Value = OsciRecordingError.ErrorRecordingCanceled;
						else
							this.RecordingError.Value = OsciRecordingError.None;
						this.RecordingState.Value = OsciRecordingState.Error;
					
						this.StartRecording.ExecutionCanceled();
					}
					else if(this.RecordingState.Value == OsciRecordingState.Error)
					{
						this.StartRecording.ExecutionFinishedWithError();
					}
					else
					{
						this.RecordingState.Value = OsciRecordingState.Finished;
					
						this.StartRecording.ExecutionFinishedWithSuccess();
					}
					break;
			}

			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		/// <summary>
		/// Opens a new record with an empty metadata object. It returns true when the start write
		/// suspended this sequence at position 2, and false when the run is aborted or the response
		/// is already there.
		/// </summary>
		private bool StartNextRecord(SequenceContext context)
		{
			_currentRecord++;

			_currentRecordData = new OsciRecordingData();

			if (IsRecordingAborted())
				return false;

			Sequence_StartOsci(context.NewChild());
			return SuspendUntilResponse(context, 2);
		}

		[SequenceImplementationFound]
		private void Sequence_PerformOsciRecording_Proxy_CB157E39(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_PerformOsciRecording_Impl_CB157E39(context);
		}

		private void Sequence_PerformOsciRecording(SequenceContext context)
		{
			SequenceFunction localSequenceFunction = new SequenceFunction(Sequence_PerformOsciRecording_Proxy_CB157E39);
			if(context == null) context = new SequenceContext();
			if(context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. " +
					"Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = localSequenceFunction;
			object[] args = new object[0];
			CoRoutine.ExecuteSequence(context, args);
		}

		/// <summary>
		/// Device preparation. Step 0 takes direct communication for the segment, and step 1
		/// applies a frozen session and reads C_OSZI_START. Steps 2 and 3 stop a device that is
		/// still running, step 4 polls its state until it is 0, and step 5 checks the settings
		/// write.
		/// </summary>
		private void Sequence_InitializeOsci_Impl_1013E724(SequenceContext context)
		{
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			if (context.ExecutionPosition > 5)
				throw new ExecutionFinishedException();
			ProcessAutomaticBreak(context);

			switch (context.ExecutionPosition)
			{
				case 0:
					RecordingError.Value = OsciRecordingError.None;
					RecordingState.Value = OsciRecordingState.Initializing;
					RecordingProgress.Value = 0;
					RecordingProgress.Max = 1;
					RecordingProgress.IsMarquee = true;
					RecordingProgress.IsNotApplicable = false;

					// Requests direct communication for the segment, converted from the segment
					// id, with the flags and 5000 argument passed as shown. The result is checked
					// in step 1.
					this._uiMode.Sequence_RequestDirectCommunication(context.NewChild(), SegmentEnumHelper.ConvertFromSegmentId(_segmentId), true, true, 5000);
					if (SuspendUntilResponse(context, 1))
						return;
					goto case 1;
				case 1:
					// Without direct communication, the run fails with ErrorUiMode. The remaining
					// main steps then skip their device work because the state is Error.
					if (!context.ExecutionResult.IsSuccessful())
					{
						RecordingError.Value = OsciRecordingError.ErrorUiMode;
						RecordingState.Value = OsciRecordingState.Error;
						break;
					}

					// Pending settings are applied before anything is written to the device. This
					// is the same session manager whose PreApplyEvent recomputes the trigger
					// level.
					if (_sessionManager.SessionManager.Frozen)
					{
						_sessionManager.SessionManager.Unfreeze();
						_sessionManager.SessionManager.Apply();
					}

					_explicitCommServer.Sequence_ReadDataObjectRequest(context.NewChild(), C_OSZI_START);
					if (SuspendUntilResponse(context, 2))
						return;
					goto case 2;
				case 2:
					DbC.AssertResponseType(this, context, typeof(ExplicitDataObjectCommunicationClientData.ReadDataObjectResponse));
					if (!CanContinueRecording(context))
						break;

					// If the device still reports Run, it is first stopped and then polled until
					// its state reads 0, before the new settings are written.
					if (C_OSZI_START.Run.Value)
					{
						C_OSZI_START.Run.SetVariantValueAndFlags(new BooleanValue(false), 0, EDataObjectFlags.WriteToDevice);
						_explicitCommServer.Sequence_WriteDataObjectRequest(context.NewChild(), _oscilloscope.Recording.C_OSZI_START);
						if (SuspendUntilResponse(context, 3))
							return;
						goto case 3;
					}

					if (WriteRecordSettings(context))
						return;
					goto case 5;
				case 3:
					DbC.AssertResponseType(this, context, typeof(ExplicitDataObjectCommunicationClientData.WriteDataObjectResponse));
					// A cancel while the stop write is pending ends initialization silently. Only
					// a genuine write failure is mapped through CheckCOsciStartResult.
					if (!context.ExecutionResult.IsSuccessful() || _sequenceCanceled)
					{
						if (!_sequenceCanceled)
						{
							RecordingError.Value = CheckCOsciStartResult((ExplicitDataObjectCommunicationClientData.WriteDataObjectResponse)context.ExecutionResult.Result);
							this.RecordingState.Value = OsciRecordingState.Error;
						}
						break;
					}

					_explicitCommServer.Sequence_ReadDataObjectRequest(context.NewChild(), D_OSZI_STATE);
					if (SuspendUntilResponse(context, 4))
						return;
					goto case 4;
				case 4:
					DbC.AssertResponseType(this, context, typeof(ExplicitDataObjectCommunicationClientData.ReadDataObjectResponse));
					if (!CanContinueRecording(context))
						break;

					// Polls by re-entering this same step until D_OSZI_STATE reads 0. There is no
					// retry limit; only a failed read or a cancel breaks the loop.
					if ((int)D_OSZI_STATE.Value != 0)
					{
						_explicitCommServer.Sequence_ReadDataObjectRequest(context.NewChild(), D_OSZI_STATE);
						if (SuspendUntilResponse(context, 4))
							return;
						goto case 4;
					}

					if (WriteRecordSettings(context))
						return;
					goto case 5;
				case 5:
					DbC.AssertResponseType(this, context, typeof(ExplicitDataObjectCommunicationClientData.WriteMultipleDataObjectsResponse));
					// The result only records a communication error. The sequence ends here either
					// way.
					CanContinueRecording(context);
					break;
			}

			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		/// <summary>
		/// Writes the record settings in one request and returns true if the caller must suspend.
		/// The parent resumes at step 5 either way. External recordings force an infinite timeout
		/// and omit the pretrigger.
		/// </summary>
		private bool WriteRecordSettings(SequenceContext context)
		{
			IDataObjectBase[] recordSettings;

			if (_isExternalRecording)
			{
				// Forcing Infinite keeps an external recording from timing out. It also makes
				// TriggerAndRecordData use a marquee progress bar.
				if (!this._oscilloscope.RecordSettings.C_OSZI_TIMEOUT.Infinite.Value)
					this._oscilloscope.RecordSettings.C_OSZI_TIMEOUT.Infinite.Value = true;

				recordSettings = new IDataObjectBase[]
				{
					_oscilloscope.RecordSettings.C_OSZI_MEASUREMENT,
					_oscilloscope.RecordSettings.C_OSZI_TRIGGER_EVENT,
					_oscilloscope.RecordSettings.C_OSZI_TRIGGER_ADDRESS,
					_oscilloscope.RecordSettings.C_OSZI_TRIGGER_LEVEL,
					_oscilloscope.RecordSettings.C_OSZI_TIMEOUT
				};
			}
			else
			{
				recordSettings = new IDataObjectBase[]
				{
					_oscilloscope.RecordSettings.C_OSZI_MEASUREMENT,
					_oscilloscope.RecordSettings.C_OSZI_TRIGGER_EVENT,
					_oscilloscope.RecordSettings.C_OSZI_TRIGGER_ADDRESS,
					_oscilloscope.RecordSettings.C_OSZI_TRIGGER_LEVEL,
					_oscilloscope.RecordSettings.C_OSZI_PRETRIGGER,
					_oscilloscope.RecordSettings.C_OSZI_TIMEOUT
				};
			}

			_explicitCommServer.Sequence_WriteMultipleDataObjectsRequest(context.NewChild(), 1042, recordSettings);
			return SuspendUntilResponse(context, 5);
		}

		[SequenceImplementationFound]
		private void Sequence_InitializeOsci_Proxy_1013E724(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_InitializeOsci_Impl_1013E724(context);
		}

		private void Sequence_InitializeOsci(SequenceContext context)
		{
			SequenceFunction localSequenceFunction = new SequenceFunction(Sequence_InitializeOsci_Proxy_1013E724);
			if(context == null) context = new SequenceContext();
			if(context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. " +
					"Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = localSequenceFunction;
			object[] args = new object[0];
			CoRoutine.ExecuteSequence(context, args);
		}

		/// <summary>
		/// Starts one record. Step 0 resets progress and RecordedData, fills the record metadata
		/// for non-external recordings, and writes the segment with Run = true. Step 1 maps a
		/// failed write to an error unless the run was cancelled.
		/// </summary>
		private void Sequence_StartOsci_Impl_70F429D8(SequenceContext context)
		{
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			if (context.ExecutionPosition > 1)
				throw new ExecutionFinishedException();
			ProcessAutomaticBreak(context);

			switch (context.ExecutionPosition)
			{
				case 0:
					this.RecordingError.Value = OsciRecordingError.None;
					this.RecordingState.Value = OsciRecordingState.Initializing;
					this.RecordingProgress.IsMarquee = true;
					this.RecordingProgress.Value = 0;
					this.RecordingProgress.Max = 1;
					this.RecordedData.Value = new byte[0];
					
					// External recordings leave the fresh OsciRecordingData empty apart from what
					// the later steps set.
					if(!_isExternalRecording)
					{
						_currentRecordData.DataSize = _cachedRecordingDataSize;
						_currentRecordData.IsRawData = D_ADDITIONAL_OSZI_DATA.D_OSZI_DATA.IsApplicable;
						_currentRecordData.FieldbusType = _fieldbusType.Value;
						_currentRecordData.TriggerEvent = null;
						_currentRecordData.TriggerPosition = Double.NaN;
						// The cached device trigger level is stored here. TransferData replaces it
						// with NaN unless the trigger result is 0x8000.
						_currentRecordData.TriggerLevel = _cachedTriggerLevel;
						_currentRecordData.RecordingAmplitude = OsciRecordAmplitudeEnum.GetAmplitudeValue(_cachedAmplitudeValue);
						// Each identification value is copied only when its node was found and
						// holds a non-empty value.
						if (_deviceName != null && !string.IsNullOrEmpty(_deviceName.Value))
							_currentRecordData.RecordingDevice = _deviceName.Value;
						if (_deviceFwVersion != null && !string.IsNullOrEmpty(_deviceFwVersion.Value))
							_currentRecordData.RecordingDeviceFwRevision = _deviceFwVersion.Value;
						if (_dtmName != null && _dtmName.Value.Value != LocalizedString.Empty)
							_currentRecordData.RecordingSoftware = _dtmName.Value.Value;
						if (_dtmVersion != null && !string.IsNullOrEmpty(_dtmVersion.Value))
							_currentRecordData.RecordingSoftwareVersion = _dtmVersion.Value;
						LocalizedString recordingNumberExceptSingleRecord = null;
						string descriptionFormat = "{0}";
						LocalizedString segmentDescription = _descriptionProvider.GetDescription(_segmentId);
						// The description is the segment description, extended only for
						// multi-record runs. For record 2 of 3 the format becomes "{0}; {1}",
						// giving the segment description, then a semicolon, then the localized
						// "Recording 2 of 3".
						if (_recordCount > 1)
						{
							recordingNumberExceptSingleRecord = new LocalizedString("Briririx.Adm.DeviceModel", "Oscilloscope.ResultDescription.MultiRecordNumber", "08646852-1820-4680-afba-6545cffb457e", "Recording {0} of {1}", "Text that reflects the record number in a group of recordings. Text appears in the description (notes) area of an osci recording.", _currentRecord.ToString(NumberFormatInfo.InvariantInfo), _recordCount.ToString(NumberFormatInfo.InvariantInfo));
							descriptionFormat += "; {1}";
						}
						_currentRecordData.Description = new UnlocalizedString(descriptionFormat, new object[] { segmentDescription, recordingNumberExceptSingleRecord });
					}
					
					C_OSZI_START.Segment.SetVariantValueAndFlags(new U8Value(_segmentId), 0, EDataObjectFlags.WriteToDevice);
					C_OSZI_START.Run.SetVariantValueAndFlags(new BooleanValue(true), 0, EDataObjectFlags.WriteToDevice);

					_explicitCommServer.Sequence_WriteDataObjectRequest(context.NewChild(), _oscilloscope.Recording.C_OSZI_START);
					if (SuspendUntilResponse(context, 1))
						return;
					goto case 1;
				case 1:
					DbC.AssertResponseType(this, context, typeof(ExplicitDataObjectCommunicationClientData.WriteDataObjectResponse));

					// Failure or cancel both end the step. Only a failure without a cancel sets an
					// error, mapped from the write response.
					if(!(context.ExecutionResult.IsSuccessful() && !_sequenceCanceled))
					{
						if(!_sequenceCanceled)
						{
							this.RecordingError.Value = CheckCOsciStartResult((ExplicitDataObjectCommunicationClientData.WriteDataObjectResponse)context.ExecutionResult.Result);
							this.RecordingState.Value = OsciRecordingState.Error;
						}
					}
					break;
			}

			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		[SequenceImplementationFound]
		private void Sequence_StartOsci_Proxy_70F429D8(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_StartOsci_Impl_70F429D8(context);
		}

		private void Sequence_StartOsci(SequenceContext context)
		{
			SequenceFunction localSequenceFunction = new SequenceFunction(Sequence_StartOsci_Proxy_70F429D8);
			if(context == null) context = new SequenceContext();
			if(context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. " +
					"Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = localSequenceFunction;
			object[] args = new object[0];
			CoRoutine.ExecuteSequence(context, args);
		}

		/// <summary>
		/// Stops the device by writing segment 0 with Run = false. It only checks the response
		/// type; a failed write does not change the recording state.
		/// </summary>
		private void Sequence_StopOsci_Impl_E1CDBB00(SequenceContext context)
		{
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			if (context.ExecutionPosition > 1)
				throw new ExecutionFinishedException();
			ProcessAutomaticBreak(context);

			switch (context.ExecutionPosition)
			{
				case 0:
					C_OSZI_START.Segment.SetVariantValueAndFlags(new U8Value(0), 0, EDataObjectFlags.WriteToDevice);
					C_OSZI_START.Run.SetVariantValueAndFlags(new BooleanValue(false), 0, EDataObjectFlags.WriteToDevice);

					_explicitCommServer.Sequence_WriteDataObjectRequest(context.NewChild(), _oscilloscope.Recording.C_OSZI_START);
					if (SuspendUntilResponse(context, 1))
						return;
					goto case 1;
				case 1:
					DbC.AssertResponseType(this, context, typeof(ExplicitDataObjectCommunicationClientData.WriteDataObjectResponse));
					break;
			}

			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		[SequenceImplementationFound]
		private void Sequence_StopOsci_Proxy_E1CDBB00(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_StopOsci_Impl_E1CDBB00(context);
		}

		private void Sequence_StopOsci(SequenceContext context)
		{
			SequenceFunction localSequenceFunction = new SequenceFunction(Sequence_StopOsci_Proxy_E1CDBB00);
			if(context == null) context = new SequenceContext();
			if(context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. " +
					"Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = localSequenceFunction;
			object[] args = new object[0];
			CoRoutine.ExecuteSequence(context, args);
		}

		/// <summary>
		/// Waits for the trigger and for data recording by polling D_OSZI_STATE. Step 1 waits while
		/// the state is 0 or Triggering, and step 2 waits while it is DataRecording. The locals are
		/// rebuilt on every resume, so two of them are carried across suspensions on the context
		/// stack.
		/// </summary>
		private void Sequence_TriggerAndRecordData_Impl_16B8EDF0(SequenceContext context)
		{
			bool showTimeoutProgress = false;
			DateTime triggerStartTime = DateTime.MinValue;
			bool suspended = false;

			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			if (context.ExecutionPosition != 0)
			{
				// Popped in reverse of the push order at the end of this method: the start time
				// first, then the timeout flag.
				triggerStartTime = (DateTime)context.PopObject();
				showTimeoutProgress = (bool)context.PopObject();
			}
			if (context.ExecutionPosition > 2)
				throw new ExecutionFinishedException();
			ProcessAutomaticBreak(context);

			switch (context.ExecutionPosition)
			{
				case 0:
					this.RecordingState.Value = OsciRecordingState.TriggerAndRecord;
					
					// A determinate bar is used only when the timeout can run out. External or
					// infinite-timeout recordings show a marquee.
					showTimeoutProgress = (!_isExternalRecording && !this._oscilloscope.RecordSettings.C_OSZI_TIMEOUT.Infinite.Value);
					if (showTimeoutProgress)
					{
						this.RecordingProgress.Max = (uint)_oscilloscope.RecordSettings.C_OSZI_TIMEOUT.Timeout.Value;
						this.RecordingProgress.IsMarquee = false;
					}
					else
					{
						this.RecordingProgress.IsMarquee = true;
					}
					
					triggerStartTime = DateTime.Now;

					_explicitCommServer.Sequence_ReadDataObjectRequest(context.NewChild(), D_OSZI_STATE);
					suspended = SuspendUntilResponse(context, 1);
					if (!suspended)
						goto case 1;
					break;
				case 1:
					DbC.AssertResponseType(this, context, typeof(ExplicitDataObjectCommunicationClientData.ReadDataObjectResponse));
					if (!CanContinueRecording(context))
						break;

					if (showTimeoutProgress)
					{
						TimeSpan elapsedTime = (DateTime.Now - triggerStartTime);
						// Elapsed seconds are rounded by Convert.ToUInt32 and capped at Max. With
						// a Timeout of 30, 12.4 s shows 12 and 45 s shows 30.
						this.RecordingProgress.Value = Math.Min(Convert.ToUInt32(elapsedTime.TotalSeconds), RecordingProgress.Max);
					}

					if (((int)D_OSZI_STATE.Value == 0) || (D_OSZI_STATE.Value == OsciDeviceState.Triggering))
					{
						_explicitCommServer.Sequence_ReadDataObjectRequest(context.NewChild(), D_OSZI_STATE);
						suspended = SuspendUntilResponse(context, 1);
						if (!suspended)
							goto case 1;
						break;
					}

					// A device timeout fails the run with ErrorTriggerTimeout. The main sequence
					// then skips the transfer and goes on to stop the device.
					if (D_OSZI_STATE.Value == OsciDeviceState.Timeout)
					{
						RecordingError.Value = OsciRecordingError.ErrorTriggerTimeout;
						RecordingState.Value = OsciRecordingState.Error;
						break;
					}

					// The recording date is set when the trigger is seen. For FF fieldbus devices,
					// ReadAdditionalData may replace it with the device's own time.
					_currentRecordData.RecordingDate = DateTime.Now;
					
					this.RecordingState.Value = OsciRecordingState.Recording;

					if (D_OSZI_STATE.Value == OsciDeviceState.DataRecording)
					{
						_explicitCommServer.Sequence_ReadDataObjectRequest(context.NewChild(), D_OSZI_STATE);
						suspended = SuspendUntilResponse(context, 2);
						if (!suspended)
							goto case 2;
						break;
					}

					// Any state other than the ones handled above is treated as a contract
					// violation, not as a recording error.
					DbC.Assert(this, D_OSZI_STATE.Value == OsciDeviceState.DataRecorded, "Unexpected device error while recording data!");
					break;
				case 2:
					DbC.AssertResponseType(this, context, typeof(ExplicitDataObjectCommunicationClientData.ReadDataObjectResponse));
					if (!CanContinueRecording(context))
						break;

					if (D_OSZI_STATE.Value == OsciDeviceState.DataRecording)
					{
						_explicitCommServer.Sequence_ReadDataObjectRequest(context.NewChild(), D_OSZI_STATE);
						suspended = SuspendUntilResponse(context, 2);
						if (!suspended)
							goto case 2;
						break;
					}

					DbC.Assert(this, D_OSZI_STATE.Value == OsciDeviceState.DataRecorded, "Unexpected device error while recording data!");
					break;
			}

			// Only a suspension saves the locals. A finished or broken step marks the sequence
			// Finished instead.
			if (suspended)
			{
				context.PushObject(showTimeoutProgress);
				context.PushObject(triggerStartTime);
				return;
			}

			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		[SequenceImplementationFound]
		private void Sequence_TriggerAndRecordData_Proxy_16B8EDF0(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_TriggerAndRecordData_Impl_16B8EDF0(context);
		}

		private void Sequence_TriggerAndRecordData(SequenceContext context)
		{
			SequenceFunction localSequenceFunction = new SequenceFunction(Sequence_TriggerAndRecordData_Proxy_16B8EDF0);
			if(context == null) context = new SequenceContext();
			if(context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. " +
					"Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = localSequenceFunction;
			object[] args = new object[0];
			CoRoutine.ExecuteSequence(context, args);
		}

		/// <summary>
		/// Reads the trigger and measurement results, then fills the buffer block by block. Step 1
		/// builds the metadata and sends the first round, step 2 copies each round and requests the
		/// next, and step 3 follows the optional additional data read. Four locals survive
		/// suspensions on the context stack.
		/// </summary>
		private void Sequence_TransferData_Impl_562A06BC(SequenceContext context)
		{
			byte[] receivedData = null;
			uint transferredDataSize = 0;
			int requestedDataSize = 0;
			IDataObjectBase[] dataRequests = null;
			bool suspended = false;

			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			if (context.ExecutionPosition != 0)
			{
				// Popped in the reverse of the push order used when suspending.
				dataRequests = (IDataObjectBase[])context.PopObject();
				requestedDataSize = (int)context.PopObject();
				transferredDataSize = (uint)context.PopObject();
				receivedData = (byte[])context.PopObject();
			}
			if (context.ExecutionPosition > 3)
				throw new ExecutionFinishedException();
			ProcessAutomaticBreak(context);

			switch (context.ExecutionPosition)
			{
				case 0:
					List<IDataObjectBase> resultObjects = new List<IDataObjectBase>();
					resultObjects.Add(D_OSZI_TRIGGER_RESULT);
					resultObjects.Add(D_OSZI_TRIGGER_ADDRESS);
					// The 32-bit position and byte count are preferred when applicable. The
					// measurement values are read only when the device provides them.
					if (D_OSZI_TRIGGER_POSITION_32.IsApplicable)
						resultObjects.Add(D_OSZI_TRIGGER_POSITION_32);
					else
						resultObjects.Add(D_OSZI_TRIGGER_POSITION);
					if (D_OSZI_BYTE_COUNT_32.IsApplicable)
						resultObjects.Add(D_OSZI_BYTE_COUNT_32);
					else if (D_OSZI_BYTE_COUNT.IsApplicable)
						resultObjects.Add(D_OSZI_BYTE_COUNT);
					if (D_OSZI_MEASUREMENT.IsApplicable)
						resultObjects.Add(D_OSZI_MEASUREMENT);
					if (D_OSZI_MEASUREMENT_TRIGGER_RESULT.IsApplicable)
						resultObjects.Add(D_OSZI_MEASUREMENT_TRIGGER_RESULT);

					_explicitCommServer.Sequence_ReadMultipleDataObjectsRequest(context.NewChild(), 1042, resultObjects.ToArray());
					suspended = SuspendUntilResponse(context, 1);
					if (!suspended)
						goto case 1;
					break;
				case 1:
					DbC.AssertResponseType(this, context, typeof(ExplicitDataObjectCommunicationClientData.ReadMultipleDataObjectsResponse));
					if (!CanContinueRecording(context))
						break;
						
					// With the 32-bit count, the size is the smaller of the cached setting and the
					// reported count. The other count replaces the size only when it is non-zero.
					// Otherwise the size set in StartOsci stays.
					if(D_OSZI_BYTE_COUNT_32.IsApplicable)
						_currentRecordData.DataSize = Math.Min(_cachedRecordingDataSize, Convert.ToInt32(this.D_OSZI_BYTE_COUNT_32.Value));
					else if(D_OSZI_BYTE_COUNT.IsApplicable && (D_OSZI_BYTE_COUNT.Value != 0))
						_currentRecordData.DataSize = Convert.ToInt32(D_OSZI_BYTE_COUNT.Value);
					_currentRecordData.RecordingLength = OsciRecordLengthEnumGenerator.GetRecordLengthTime(_cachedRecordLengthValue, _currentRecordData.DataSize);
						
					// When the device reports its measurement, its amplitude and record length
					// override the values derived from the cached settings.
					if(this.D_OSZI_MEASUREMENT.IsApplicable)
					{
						_currentRecordData.RecordingAmplitude = OsciRecordAmplitudeEnum.GetAmplitudeValue(this.D_OSZI_MEASUREMENT.Amplitude.Value);
						_currentRecordData.RecordingLength = OsciRecordLengthEnumGenerator.GetRecordLengthTime(this.D_OSZI_MEASUREMENT.RecordLength.Value, _currentRecordData.DataSize);
					}
						
					// The trigger event text is the label of the enumeration entry for the current
					// trigger result value.
					_currentRecordData.TriggerEvent = ((EnumerationDataObjectBase)this.D_OSZI_TRIGGER_RESULT).EnumEntries[this.D_OSZI_TRIGGER_RESULT.VariantValue as I32Value].Label.Value;
					// For a non-zero trigger result, the position is taken and the event label is
					// formatted with the trigger address.
					if(this.D_OSZI_TRIGGER_RESULT.Value != 0)
					{
						if(this.D_OSZI_TRIGGER_POSITION_32.IsApplicable)
							_currentRecordData.TriggerPosition = this.D_OSZI_TRIGGER_POSITION_32.Value;
						else
							_currentRecordData.TriggerPosition = this.D_OSZI_TRIGGER_POSITION.Value;
						
						_currentRecordData.TriggerEvent = new LocalizedString(_currentRecordData.TriggerEvent, this.D_OSZI_TRIGGER_ADDRESS.Value);
						
						// For trigger results 0x800 and 0x1000 with a non-zero measurement
						// bitmask, each set bit contributes its label, formatted with the trigger
						// address, on its own line. For example, a value with two matching bits
						// yields their two labels separated by a newline.
						if((this.D_OSZI_TRIGGER_RESULT.Value == 0x800) || (this.D_OSZI_TRIGGER_RESULT.Value == 0x1000))
						{
							if(this.D_OSZI_MEASUREMENT_TRIGGER_RESULT.IsApplicable && (this.D_OSZI_MEASUREMENT_TRIGGER_RESULT.Value != 0))
							{
								uint value = this.D_OSZI_MEASUREMENT_TRIGGER_RESULT.Value;
								LocalizedString measurementTriggerResultDesc = null;
						
								foreach(OsciMeasurementTriggerResult currentTrigger in Enum.GetValues(typeof(OsciMeasurementTriggerResult)))
								{
									if((value & (uint)currentTrigger) != 0) //value contains current trigger
									{
										LocalizedString singleTriggerDesc = new LocalizedString(((BitEnumerationDataObjectBase)this.D_OSZI_MEASUREMENT_TRIGGER_RESULT).EnumEntries[(int)currentTrigger].Label.Value, this.D_OSZI_TRIGGER_ADDRESS.Value);
						
										if (measurementTriggerResultDesc == null)
											measurementTriggerResultDesc = singleTriggerDesc;
										else
											measurementTriggerResultDesc = new UnlocalizedString("{0}{1}{2}", measurementTriggerResultDesc, Environment.NewLine, singleTriggerDesc);
									}
								}

								// With a list, the trigger event becomes a pointer to the
								// description, and the description gains the list after its
								// existing text.
								_currentRecordData.TriggerEvent = new LocalizedString("Briririx.Adm.DeviceModel", "Oscilloscope.ResultDescription.MultiMeasurementTriggerResultHint", "ae120421-6f2d-4a45-a521-830ffeb26d4f", "see description for more details", "Text that appears as trigger event reason when several measurement trigger events occurred.");
								_currentRecordData.Description = new LocalizedString("Briririx.Adm.DeviceModel", "Oscilloscope.ResultDescription.MultiMeasurementTriggerResult", "a946013f-828c-4981-8190-f9ab0a3f8487", "{1}{0}The following trigger events occurred:{0}{2}", "Text that is appended to oscilloscope record's description if several measurement trigger events occurred.",
									Environment.NewLine,
									_currentRecordData.Description,
									measurementTriggerResultDesc);
							}
						}
					}

					// The trigger level is kept only for trigger result 0x8000. Every other result
					// sets it to NaN.
					if(this.D_OSZI_TRIGGER_RESULT.Value != 0x8000)
						_currentRecordData.TriggerLevel = Double.NaN;
					// Published before the transfer begins, so listeners see the metadata and the
					// size that sets the progress maximum.
					RecordingData.Value = _currentRecordData;
					this.RecordingState.Value = OsciRecordingState.TransferData;
						
					RecordingProgress.Value = 0;
					RecordingProgress.Max = Convert.ToUInt32(RecordingData.Value.DataSize);
					RecordingProgress.IsMarquee = false;
						
					// Full-size buffer filled at each block's offset. A DataSize of 0 sends no
					// block request and goes straight to the additional data.
					receivedData = new byte[RecordingData.Value.DataSize];
					transferredDataSize = 0;
						
					requestedDataSize = StationaryRequestDataSize;
					if (_isMobile.Value == true)
					{
						requestedDataSize = MobileRequestDataSize;
					}

					if (transferredDataSize < RecordingData.Value.DataSize)
					{
						dataRequests = RequestNextDataBlocks(context, ref transferredDataSize, requestedDataSize);
						suspended = SuspendUntilResponse(context, 2);
						if (!suspended)
							goto case 2;
						break;
					}

					suspended = ReadAdditionalDataIfApplicable(context);
					break;
				case 2:
					DbC.AssertResponseType(this, context, typeof(ExplicitDataObjectCommunicationClientData.ReadMultipleDataObjectsResponse));
					if (!CanContinueRecording(context))
						break;
						
					// The request containers are filled from index 0, so entry i holds the block
					// requested at its stored RequestOffset.
					for (int i = 0; i < dataRequests.Length; ++i)
					{
						D_OSZI_DATA_REQUESTS[i].D_OSZI_DATA.Value.CopyTo(receivedData, (int)D_OSZI_DATA_REQUESTS[i].RequestOffset.Value);
					}
						
					// Only the contiguous prefix received so far is published. For 4500 bytes with
					// 200-byte blocks, that is 2000, then 4000, then 4500.
					byte[] recordedBytes = new byte[transferredDataSize];
					Array.Copy(receivedData, 0, recordedBytes, 0, (int)transferredDataSize);
					RecordedData.SetVariantValueAndFlags(new ByteArrayValue(recordedBytes, false), 0, EDataObjectFlags.WriteToDevice);
					RecordingProgress.Value = Convert.ToUInt32(transferredDataSize);

					// Rounds repeat through this step until every byte is requested and copied.
					// Afterwards, the additional data is read if applicable.
					if (transferredDataSize < RecordingData.Value.DataSize)
					{
						dataRequests = RequestNextDataBlocks(context, ref transferredDataSize, requestedDataSize);
						suspended = SuspendUntilResponse(context, 2);
						if (!suspended)
							goto case 2;
						break;
					}

					suspended = ReadAdditionalDataIfApplicable(context);
					break;
				// Resumed after the additional data read. Nothing is left to do.
				case 3:
					break;
			}

			// Saved so that the next resume can pop them back in reverse order.
			if (suspended)
			{
				context.PushObject(receivedData);
				context.PushObject(transferredDataSize);
				context.PushObject(requestedDataSize);
				context.PushObject(dataRequests);
				return;
			}

			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		/// <summary>
		/// Fills up to ParallelRequests containers with consecutive blocks, advancing
		/// transferredDataSize by each block size, and sends them in one read on the main port. For
		/// 4500 bytes with 200-byte blocks: the first round covers 0 to 2000, the second 2000 to
		/// 4000, and the third sends 200, 200 and 100.
		/// </summary>
		private IDataObjectBase[] RequestNextDataBlocks(SequenceContext context, ref uint transferredDataSize, int requestedDataSize)
		{
			List<IDataObjectBase> dataRequests = new List<IDataObjectBase>();

			for (int i = 0; (i < D_OSZI_DATA_REQUESTS.Length) && (transferredDataSize < RecordingData.Value.DataSize); ++i)
			{
				// The last block is shortened to the remaining bytes. Both block sizes are below
				// 256, so the conversion to a byte fits.
				byte currentDataSize = Convert.ToByte(Math.Min(requestedDataSize, RecordingData.Value.DataSize - transferredDataSize));
				ModbusCommunicationContext.OsziSettings osziSettings;
				if(D_ADDITIONAL_OSZI_DATA.D_OSZI_DATA.IsApplicable)
					osziSettings = new ModbusCommunicationContext.OsziSettings(transferredDataSize, currentDataSize, 1, false, false);
				else
				{
					// Devices without the additional data block get the other request form, which
					// is asserted not to be an extended request.
					osziSettings = new ModbusCommunicationContext.OsziSettings(transferredDataSize, currentDataSize, 1, true, false);
					DbC.Assert(this, !osziSettings.ExtendedRequest, "ExtendedRequest not supported by old devices!");
				}
						
				this.D_OSZI_DATA_REQUESTS[i].RequestOffset.Value = transferredDataSize;
				this.D_OSZI_DATA_REQUESTS[i].D_OSZI_DATA.SetContextEntry("Area", "System");
				this.D_OSZI_DATA_REQUESTS[i].D_OSZI_DATA.SetContextEntry("Adm.OsziSettings", osziSettings);
				dataRequests.Add(this.D_OSZI_DATA_REQUESTS[i].D_OSZI_DATA);
				// The counter counts bytes requested, not yet received. The caller copies them
				// after the response.
				transferredDataSize += currentDataSize;
			}

			DbC.Assert(this, transferredDataSize <= RecordingData.Value.DataSize, "Invalid osci state: transferred data > recording datasize");

			IDataObjectBase[] requestedObjects = dataRequests.ToArray();
			_explicitMainPortCommServer.Sequence_ReadMultipleDataObjectsRequest(context.NewChild(), 1042, requestedObjects);
			return requestedObjects;
		}

		/// <summary>
		/// Starts the additional data read only when the device provides it. It returns true when
		/// the transfer must suspend at position 3.
		/// </summary>
		private bool ReadAdditionalDataIfApplicable(SequenceContext context)
		{
			if (!D_ADDITIONAL_OSZI_DATA.D_OSZI_DATA.IsApplicable)
				return false;

			Sequence_ReadAdditionalData(context.NewChild());
			return SuspendUntilResponse(context, 3);
		}

		[SequenceImplementationFound]
		private void Sequence_TransferData_Proxy_562A06BC(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_TransferData_Impl_562A06BC(context);
		}

		private void Sequence_TransferData(SequenceContext context)
		{
			SequenceFunction localSequenceFunction = new SequenceFunction(Sequence_TransferData_Proxy_562A06BC);
			if(context == null) context = new SequenceContext();
			if(context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. " +
					"Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = localSequenceFunction;
			object[] args = new object[0];
			CoRoutine.ExecuteSequence(context, args);
		}

		/// <summary>
		/// Reads the extra data block from the main port and parses it only when the read succeeds
		/// and exactly 22 bytes arrive. Otherwise the record stays as it is, and the sequence still
		/// finishes without an error.
		/// </summary>
		private void Sequence_ReadAdditionalData_Impl_987C8047(SequenceContext context)
		{
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			if (context.ExecutionPosition > 1)
				throw new ExecutionFinishedException();
			ProcessAutomaticBreak(context);

			switch (context.ExecutionPosition)
			{
				case 0:
					D_ADDITIONAL_OSZI_DATA.D_OSZI_DATA.SetContextEntry("Area", "System");
					ModbusCommunicationContext.OsziSettings osziSettings = new ModbusCommunicationContext.OsziSettings(0, 0, 1, false, true);
					D_ADDITIONAL_OSZI_DATA.D_OSZI_DATA.SetContextEntry("Adm.OsziSettings", osziSettings);

					_explicitMainPortCommServer.Sequence_ReadDataObjectRequest(context.NewChild(), D_ADDITIONAL_OSZI_DATA.D_OSZI_DATA);
					if (SuspendUntilResponse(context, 1))
						return;
					goto case 1;
				case 1:
					DbC.AssertResponseType(this, context, typeof(ExplicitDataObjectCommunicationClientData.ReadDataObjectResponse));

					if(context.ExecutionResult.IsSuccessful()
						&& (D_ADDITIONAL_OSZI_DATA.D_OSZI_DATA.Value.Length == 22))
					{
						// Layout, little-endian: 18 bytes of time, then one byte for the internal
						// master, one byte for the primary mode, and a UInt16 correction factor,
						// making 22 bytes in total.
						using (MemoryStream additionalDataStream = new MemoryStream(D_ADDITIONAL_OSZI_DATA.D_OSZI_DATA.Value))
						using (EndianBinaryReader additionalDataReader = new EndianBinaryReader(additionalDataStream, Endianness.LittleEndian))
						{
							// For fieldbus devices: the time of oscilloscope data rendition according to the fieldbus clock
							if (_currentRecordData.FieldbusType == FieldbusTypeEnum.FF)
							{
								// Only FF fieldbus devices use the 18-byte time. A MinValue result
								// keeps the date set when the trigger was seen.
								DateTime recordingDate = CommonFunctions.ConvertFromFFBusTime(additionalDataReader.ReadBytes(18));
								if (recordingDate != DateTime.MinValue) _currentRecordData.RecordingDate = recordingDate;
							}
							else
							{
								additionalDataReader.ReadBytes(18);
							}
					
							_currentRecordData.InternalMasterEnabled = Convert.ToBoolean(additionalDataReader.ReadByte());
							_currentRecordData.InternalMasterPrimaryModeEnabled = Convert.ToBoolean(additionalDataReader.ReadByte());
							// The factor is stored in tenths. A raw value of 125 becomes 12.5.
							_currentRecordData.InternalMasterAdcCorrectionFactor = additionalDataReader.ReadUInt16() / 10d;
							// Reassigned so the updated metadata is published again.
							RecordingData.Value = _currentRecordData;
						}
					}
					break;
			}

			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		[SequenceImplementationFound]
		private void Sequence_ReadAdditionalData_Proxy_987C8047(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_ReadAdditionalData_Impl_987C8047(context);
		}

		private void Sequence_ReadAdditionalData(SequenceContext context)
		{
			SequenceFunction localSequenceFunction = new SequenceFunction(Sequence_ReadAdditionalData_Proxy_987C8047);
			if(context == null) context = new SequenceContext();
			if(context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. " +
					"Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = localSequenceFunction;
			object[] args = new object[0];
			CoRoutine.ExecuteSequence(context, args);
		}
		
		/// <summary>
		/// A failed response sets ErrorCommunication and Error and returns false. A successful
		/// response returns false only after a cancel, which leaves the error for the main
		/// sequence's final step.
		/// </summary>
		private bool CanContinueRecording(SequenceContext context)
		{
			if (!context.ExecutionResult.IsSuccessful())
			{
				RecordingError.Value = OsciRecordingError.ErrorCommunication;
				RecordingState.Value = OsciRecordingState.Error;
				return false;
			}
			
			return (_sequenceCanceled != true);
		}
		
		/// <summary>
		/// An AdmModbusCommunicationException with ExceptionCode 4 maps to ErrorCouldNotStart.
		/// Anything else, including a response code of another type, maps to ErrorCommunication.
		/// </summary>
		private OsciRecordingError CheckCOsciStartResult(ExplicitDataObjectCommunicationClientData.WriteDataObjectResponse res)
		{
			AdmModbusCommunicationException exception = res.ResponseCode as AdmModbusCommunicationException;
					
			if(exception != null && exception.ExceptionCode == 4)
			{
				return OsciRecordingError.ErrorCouldNotStart;
			}
			else
			{
				return OsciRecordingError.ErrorCommunication;
			}
		}
		
        #endregion // Sequences
	}
}
