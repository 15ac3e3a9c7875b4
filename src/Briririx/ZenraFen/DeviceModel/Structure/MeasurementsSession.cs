/*
 * Keeps one selected ADM segment under live monitoring, records a snapshot of it on command
 * (optionally with oscilloscope records) and stores the analysed report. SelectedSegment encodes
 * ADM and segment as value / 4 and value % 4. Changing it restarts a SnapshotMonitoringFiller,
 * which Sequence_Monitoring polls every 200 ms to set MonitoringInitialized; that flag,
 * OscilloscopeAvailable and the recording lock decide which snapshot commands are writable.
 * Command handlers start coroutine sequences that share state only through private flags and a
 * parked request identifier. Each sequence has an entry method that starts CoRoutine, a proxy that
 * unpacks parameters, and an Impl step machine that saves its locals on the context stack when it
 * suspends.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;

using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.Logging;
using PrireLin.DataTypes;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.Infrastructure.ModuleTimerService;

using Briririx.Adm.DeviceModel;
using Briririx.Adm.DeviceModel.Algorithms.Snapshot;
using Briririx.Adm.DeviceModel.DmaStructure.Oscilloscope;
using Briririx.Adm.DeviceModel.Snapshot;
using Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser;
using Briririx.DataTypes;
using Briririx.DataTypes.ZenraFen;
using Briririx.DataTypes.Snapshot;
using Briririx.ZenraFen.DeviceModel.Structure.Algorithm;
using OscilloscopeDescriptionProvider = Briririx.ZenraFen.DeviceModel.Structure.Algorithm.OscilloscopeDescriptionProvider;
using Briririx.ZenraFen.DeviceModel.Structure.Container;
using Briririx.ZenraFen.DeviceModel.Structure.Container.UIMode;
using AdmCompatibleConatiner = Briririx.ZenraFen.DeviceModel.Structure.Container.AdmCompatibleConatiner;

namespace Briririx.ZenraFen.DeviceModel.Structure
{
	/// <summary>
	/// Session container whose public data objects and nested containers make up its tree; Decorate
	/// wires their change and command events, and Initialize supplies the services the sequences
	/// below depend on.
	/// </summary>
	[SessionOnlyContainer()]
	[TreenodeCommContext("Area", "Device")]
	public class MeasurementsSession : SystemOnlineSession
	{
		#region Public fields

		/// <summary>
		/// Selected segment
		/// </summary>
		[ConstantI32Default(-1)]
		[NoConstraints()]
		[DAWritable()]
		public I32DataObject SelectedSegment;

		/// <summary>
		/// Snapshot container
		/// </summary>
		public SnapshotContainer Snapshot;

		/// <summary>
		/// Oscilloscope session container
		/// </summary>
		[TreenodeCommContext("Area", "System")]
		[TreenodeContextEntry("IgnoreImplicitCommunication", true)]
		public class DgwOscilloscopeSessionContainer : OscilloscopeSessionContainer
		{
		}

		/// <summary>
		/// Oscilloscope session container
		/// </summary>
		public DgwOscilloscopeSessionContainer Oscilloscope;

		/// <summary>
		/// UIMode container
		/// </summary>
		[TreenodeCommContext("Area", "System")]
		public class DgwUIModeOnlineSessionContainer : UIModeOnlineSessionContainer
		{
		}
		/// <summary>
		/// UIMode container
		/// </summary>
		public DgwUIModeOnlineSessionContainer UiMode;

		/// <summary>
		/// Management container
		/// </summary>
		[TreenodeCommContext("Area", "System")]
		public class DgwManagementContainer : AdmCompatibleConatiner.ManagementContainer
		{
		}
		/// <summary>
		/// Management container
		/// </summary>
		public DgwManagementContainer Management;

		/// <summary>
		/// DeviceIdentification container
		/// </summary>
		[TreenodeCommContext("Area", "System")]
		public class DgwDeviceIdentificationContainer : AdmCompatibleConatiner.DeviceIdentificationContainer
		{
		}
		/// <summary>
		/// DeviceIdentification container
		/// </summary>
		public DgwDeviceIdentificationContainer DeviceIdentification;

		/// <summary>
		/// General container
		/// </summary>
		[TreenodeCommContext("Area", "System")]
		public class DgwGeneralContainer : AdmCompatibleConatiner.GeneralContainer
		{
		}
		/// <summary>
		/// General container
		/// </summary>
		public DgwGeneralContainer General;

		/// <summary>
		/// Snapshot container for the current snapshot
		/// </summary>
		public SnapshotOscilloscopeContainer SnapshotOscilloscope;

		/// <summary>
		/// Availibility of oscilloscope
		/// </summary>
		[NoConstraints()]
		public BooleanDataObject OscilloscopeAvailable;

		/// <summary>
		/// Indicates if monitoring based on Snapshot is initialized
		/// </summary>
		[NoConstraints()]
		public BooleanDataObject MonitoringInitialized;
		#endregion


		#region Private fields
		/// <summary>
		/// Explict ADM communication
		/// </summary>
		private ExplicitDataObjectCommunicationClient _explicitCommClient;

		private IExplicitDataObjectCommunicationServer _explicitCommServer;

		/// <summary>
		/// Schedules the 200 ms, 100 ms and 10 ms delays and the synchronize request the sequences
		/// suspend on; also handed to the oscilloscope cancel waiter through ModuleTimerServer.
		/// </summary>
		private IModuleTimerServer _moduleTimerServer;
		/// <summary>
		/// Passed to the report analysis and exposed by ResourceManager; Initialize does not
		/// require it, so it may be null.
		/// </summary>
		private IResourceManager _resourceManager;

		/// <summary>
		/// Destination of Sequence_StoreRecordedSnapshot; Initialize requires it non-null.
		/// </summary>
		private SnapshotStoreDeviceModel _snapshotStore;

		/// <summary>
		/// -1 means no cancel sequence is parked. Sequence_CancelSnapshotIntern stores its own
		/// request id here while it waits for an oscilloscope-backed snapshot run to end, and
		/// FinishStep of Sequence_StartSnapshot resets it to -1 and resumes that request.
		/// </summary>
		private int _requestIdentifierCancelSnapshot = -1;
		/// <summary>
		/// Request id of the child context that reads the raw snapshot; the progress handler
		/// ignores notifications with any other client reference, so other multiple-reads do not
		/// move the bar.
		/// </summary>
		private int _requestIdentifierReadSnapshot = -1;

		/// <summary>
		/// Live filler for the current SelectedSegment, replaced on every segment change and null
		/// while no segment is selected or a kill is in progress; Sequence_StartSnapshot uses a
		/// separate filler of its own.
		/// </summary>
		private SnapshotMonitoringFiller _snapshotMonitoring;

		/// <summary>
		/// Set by Sequence_KillMonitoring to make the monitoring loop end at its next
		/// CheckKillStep; while it is true, segment changes start no new filler.
		/// </summary>
		private bool _killMonitoring;

		/// <summary>
		/// True from the first step of Sequence_Monitoring until it completes;
		/// StartMonitoringSequence uses it to avoid a second loop, and Sequence_KillMonitoring
		/// polls it.
		/// </summary>
		private bool _sequenceMonitoringActive;
		/// <summary>
		/// True while Sequence_StartSnapshot runs; a cancel issued while it is false only sets and
		/// clears the cancel flag.
		/// </summary>
		private bool _sequenceSnapshotActive;
		/// <summary>
		/// Raised at the start of Sequence_CancelSnapshotIntern and cleared at its end;
		/// Sequence_StartSnapshot checks it between steps to abandon the run, and the progress
		/// handler stops updating while it is set.
		/// </summary>
		private bool _sequenceSnapshotCanceled;
		/// <summary>
		/// True only while oscilloscope records are generated; while set, a cancel stops the
		/// oscilloscope recording instead of the commissioning sequence.
		/// </summary>
		private bool _osciRecordingActive;

		/// <summary>
		/// Domain that each SequenceContext created by the command handlers and
		/// StartMonitoringSequence is bound to.
		/// </summary>
		private string _sequenceDomain;

		/// <summary>
		/// Report built and analysed by the last snapshot run that got past the header check;
		/// Sequence_StoreRecordedSnapshot serializes it and requires it to be non-null.
		/// </summary>
		private AdmRawLoggingReport _loggingReport;
		/// <summary>
		/// Created by ActivateOscilloscope and given the selected ADM's block name and segment tags
		/// in Sequence_SelectOscilloscopeAdm.
		/// </summary>
		private OscilloscopeDescriptionProvider _descriptionProvider;

		// Oscilloscope
		private IExplicitDataObjectCommunicationServer _directCommunicationServer;
		/// <summary>
		/// Host oscilloscope model whose MODBUS_ADDRESS is rewritten each time an ADM is selected
		/// for recording.
		/// </summary>
		private SystemOnlineDeviceModel _oscilloscopeDeviceModel;

		/// <summary>
		/// Progress label shown while Sequence_ReadSnapshot reads the raw snapshot.
		/// </summary>
		private readonly LocalizedStringValue _msgReadingSnapshot = new LocalizedStringValue(
			"Briririx.ZenraFen.DeviceModel.Strings", "Monitoring.ReadingSnapshot", "bf323741-531e-4f95-bb1c-dc0771585eea", "Reading Snapshot", "Progress bar status message");
		#endregion


		/// <summary>
		/// Runs the base decoration first so the data objects exist, then routes changes of six
		/// objects into ChangedIndication and binds each Snapshot command to its handler here.
		/// </summary>
		public override void Decorate(string name, bool forceInternal,
			DecorationFinishedHandler initializationFinished, bool isSession)
		{
			base.Decorate(name, forceInternal, initializationFinished, isSession);

			SelectedSegment.FreezeBeforeWrite = false;
			SelectedSegment.NoApplyOnWrite = true;
			// SelectedSegment and StartSnapshotWithOsciRecords use the FireUpdate subscription
			// variant and the other four use the plain one; ChangedIndication handles all six.
			SelectedSegment.AddUsingSubscriberFireUpdate(this);
			MonitoringInitialized.AddUsingSubscriber(this);
			OscilloscopeAvailable.AddUsingSubscriber(this);
			Oscilloscope.Recording.RecordingLocked.AddUsingSubscriber(this);

			Snapshot.StartSnapshot.AddUsingSubscriber(this);
			Snapshot.StartSnapshotWithOsciRecords.AddUsingSubscriberFireUpdate(this);

			// ResetMinMax and ResetNodeMinMax complete synchronously; the other four commands each
			// start a coroutine sequence in a new context.
			Snapshot.ResetMinMax.ExecuteCommandEvent += ResetMinMax_ExecuteCommandEvent;
			Snapshot.ResetNodeMinMax.ExecuteCommandEvent += ResetNodeMinMax_ExecuteCommandEvent;
			Snapshot.StartSnapshot.ExecuteCommandEvent += StartSnapshot_ExecuteCommandEvent;
			Snapshot.StartSnapshotWithOsciRecords.ExecuteCommandEvent += StartSnapshotWithOsciRecords_ExecuteCommandEvent;
			Snapshot.CancelSnapshot.ExecuteCommandEvent += CancelSnapshot_ExecuteCommandEvent;
			Snapshot.StoreRecordedSnapshot.ExecuteCommandEvent += StoreRecordedSnapshot_ExecuteCommandEvent;
		}

		/// <summary>
		/// Pulls its services out of initData through as-casts, so a null or mistyped entry becomes
		/// null and fails the contract checks below; base.Initialize runs only after all of them
		/// are in place.
		/// </summary>
		public override void Initialize(IDictionary initData)
		{
			_sequenceDomain = initData["SequenceDomain"] as String;
			_moduleTimerServer = initData["ModuleTimerServer"] as IModuleTimerServer;
			_resourceManager = initData["ResourceManager"] as IResourceManager;

			_explicitCommClient = initData["ExplicitDataObjectCommunicationClient"] as ExplicitDataObjectCommunicationClient;
			_explicitCommServer = initData["ExplicitDataObjectCommunicationServer"] as IExplicitDataObjectCommunicationServer;

			// SequenceDomain, ModuleTimerServer and both communication objects must be present;
			// ResourceManager is not checked.
			DbC.RequireMemberNotNull(this, _sequenceDomain);
			DbC.RequireMemberNotNull(this, _moduleTimerServer);
			DbC.RequireMemberNotNull(this, _explicitCommClient);
			DbC.RequireMemberNotNull(this, _explicitCommServer);

			_snapshotStore = initData["SnapshotDataStore"] as SnapshotStoreDeviceModel;
			DbC.RequireMemberNotNull(this, _snapshotStore);

			base.Initialize(initData);
		}


		/// <summary>
		/// Handles two cases: a changed SelectedSegment value restarts live monitoring, and any
		/// value or flag change of the other five subscribed objects recomputes which snapshot
		/// commands are writable. All other senders go to the base class.
		/// </summary>
		public override void ChangedIndication(object sender, IPublishingReasons reason, object argument)
		{
			if (sender == SelectedSegment)
			{
				if (!reason.ValueChanged)
					return;

				// Cleared first, so through the branch below both snapshot commands become
				// unwritable until the new filler has completed a successful round in
				// Sequence_Monitoring.
				MonitoringInitialized.Value = false;

				// The old filler is ended before a new one is created, so at most one live filler
				// exists.
				if (_snapshotMonitoring != null)
				{
					_snapshotMonitoring.EndMonitoring();
					_snapshotMonitoring = null;
				}

				// The default -1 means no selection. During a kill no filler is started, so
				// _snapshotMonitoring stays null and the monitoring loop only waits.
				if (SelectedSegment.Value < 0 || _killMonitoring)
				{
					return;
				}

				// Example: SelectedSegment 6 starts a filler for ADM id 1 and segment id 2.
				_snapshotMonitoring = new SnapshotMonitoringFiller(this, SelectedAdmId, SelectedSegmentId);
				_snapshotMonitoring.BeginMonitoring(true);

			}
			else if (sender == MonitoringInitialized
				|| sender == OscilloscopeAvailable
				|| sender == Oscilloscope.Recording.RecordingLocked
				|| sender == Snapshot.StartSnapshot
				|| sender == Snapshot.StartSnapshotWithOsciRecords)
			{
				// Subscription updates that change neither value nor flags leave writability as it
				// is.
				if (!(reason.ValueChanged || reason.FlagsChanged))
				{
					return;
				}

				// Without initialized monitoring both snapshot commands are blocked. While one of
				// them executes, the other is blocked and the executing one keeps its state. When
				// neither runs, StartSnapshot is allowed and the oscilloscope variant only when an
				// oscilloscope is active and its recording is not locked. Example:
				// OscilloscopeAvailable true and RecordingLocked true make only StartSnapshot
				// writable.
				if (MonitoringInitialized.Value)
				{
					if (Snapshot.StartSnapshot.State == ECommandState.Executing)
					{
						Snapshot.StartSnapshotWithOsciRecords.IsDAWritable = false;
					}
					else if (Snapshot.StartSnapshotWithOsciRecords.State == ECommandState.Executing)
					{
						Snapshot.StartSnapshot.IsDAWritable = false;
					}
					else
					{
						Snapshot.StartSnapshot.IsDAWritable = true;
						Snapshot.StartSnapshotWithOsciRecords.IsDAWritable = (OscilloscopeAvailable.Value && !Oscilloscope.Recording.RecordingLocked.Value);
					}
				}
				else
				{
					Snapshot.StartSnapshot.IsDAWritable = false;
					Snapshot.StartSnapshotWithOsciRecords.IsDAWritable = false;
				}
			}
			else
			{
				base.ChangedIndication(sender, reason, argument);
			}
		}


		/// <summary>
		/// Activates oscilloscope functions
		/// </summary>
		/// <param name="oscilloscopeDeviceModel">oscilloscope device model from host app</param>
		/// <param name="admEthernetMainPortCommunicationServer">ADM-Ethernet communication server of the main port</param>
		/// <param name="admEthernetSessionCommunicationServer">ADM-Ethernet communication server of the session port</param>
		public void ActivateOscilloscope(SystemOnlineDeviceModel oscilloscopeDeviceModel, IExplicitDataObjectCommunicationServer admEthernetMainPortCommunicationServer, IExplicitDataObjectCommunicationServer admEthernetSessionCommunicationServer)
		{
			DbC.RequireParameterNotNull(this, oscilloscopeDeviceModel, admEthernetMainPortCommunicationServer, admEthernetSessionCommunicationServer);
			// Rejects a second activation until DeactivateOscilloscope has cleared
			// OscilloscopeAvailable.
			DbC.Require(this, !OscilloscopeAvailable.Value, "ActivateOscilloscope() was already called");

			_oscilloscopeDeviceModel = oscilloscopeDeviceModel;

			// The main-port server is kept for the direct reads done in
			// Sequence_SelectOscilloscopeAdm.
			_directCommunicationServer = admEthernetMainPortCommunicationServer;

			UiMode.SetAdmEthernetDirectCommunicationServer(admEthernetMainPortCommunicationServer as AdmEthernetDirectCommunicationServer);
			UiMode.Activate();

			_descriptionProvider = new OscilloscopeDescriptionProvider();

			// Recording gets both servers, the field bus type object and the description provider,
			// which Sequence_SelectOscilloscopeAdm later fills for each selected ADM.
			Oscilloscope.Recording.SetExplicitCommunicationServers(admEthernetMainPortCommunicationServer, admEthernetSessionCommunicationServer);
			Oscilloscope.Recording.Activate(UiMode, _oscilloscopeDeviceModel.Oscilloscope, Oscilloscope, Management.D_FIELDBUS_TYPE, _descriptionProvider);

			// Set last, after everything is activated; through the subscription from Decorate this
			// re-runs ChangedIndication and can make StartSnapshotWithOsciRecords writable.
			OscilloscopeAvailable.Value = true;
		}

		/// <summary>
		/// Deactivates the oscilloscope functions
		/// </summary>
		public void DeactivateOscilloscope()
		{
			DbC.Require(this, OscilloscopeAvailable.Value, "Call ActivateOscilloscope() before");

			// Cleared before UiMode and recording shut down, so ChangedIndication blocks the
			// oscilloscope snapshot command first.
			OscilloscopeAvailable.Value = false;
			UiMode.Deactivate();
			Oscilloscope.Recording.Deactivate();
		}

		/// <summary>
		/// Start the snapshot monitoring
		/// </summary>
		public void StartMonitoringSequence()
		{
			// Starts the loop in a new context of the session domain and does nothing while a loop
			// is already running; Sequence_KillMonitoring is the only sequence here that ends it.
			if (!_sequenceMonitoringActive)
				Sequence_Monitoring(new SequenceContext(_sequenceDomain));
		}


		/// <summary>
		/// Resource manager for getting localized text
		/// </summary>
		public IResourceManager ResourceManager
		{
			get
			{
				return _resourceManager;
			}
		}

		/// <summary>
		/// Module timer server implemenattion to delay/schedule timebased execution
		/// </summary>
		public IModuleTimerServer ModuleTimerServer
		{
			get
			{
				return _moduleTimerServer;
			}
		}


		#region Sequence_Monitoring
		/// <summary>
		/// Poll loop: each round runs the current filler's Sequence_DoMonitoring once, evaluates
		/// the expert system status on success, then waits 200 ms. It completes only when
		/// CheckKillStep sees _killMonitoring, and rounds without a filler go straight to the
		/// delay.
		/// </summary>
		private void Sequence_Monitoring_Impl_057131DB(SequenceContext context)
		{
			// The named steps never suspend, so the sequence can only be resumed at positions 0 to
			// 2; the numbered cases are the resume points passed to WaitForResponse.
			const int CheckKillStep = 10;
			const int DelayStep = 11;
			const int StopCheckStep = 12;

			ExpertSystemStatusEnum overallState = default(ExpertSystemStatusEnum);

			// Resume protocol shared by every Impl here: position 0 is a fresh start. Any other
			// position restores the locals pushed at the end of the previous call and continues at
			// that case. A position past the last resume point means the sequence has already
			// completed.
			if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			// One local is saved, so one pop mirrors the single PushObject at the end.
			if (context.ExecutionPosition != 0) overallState = (ExpertSystemStatusEnum)context.PopObject();
			if (context.ExecutionPosition > 2) throw new ExecutionFinishedException();

			int step = context.ExecutionPosition;
			bool suspended = false;
			// Steps run synchronously until a WaitForResponse call returns true; then the loop
			// ends and the locals are saved for the resumption. When it returns false,
			// BreakAfterYield is set and the next case runs in the same call.
			while (!suspended)
			{
				switch (step)
				{
					case 0:
						// Automatic breakpoints are evaluated at the start and at each resume
						// point of every sequence.
						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
						_sequenceMonitoringActive = true;
						step = CheckKillStep;
						break;

					case CheckKillStep:
						// Checked at the top of every round, which is the loop's only exit;
						// clearing _sequenceMonitoringActive here is what Sequence_KillMonitoring
						// waits for.
						if (_killMonitoring)
						{
							_sequenceMonitoringActive = false;
							context.ExecutionState = SequenceContext.SequenceExecutionState.Completed;
							return;
						}
						// No filler means no segment is selected or a kill is in progress; the
						// loop keeps ticking every 200 ms until one appears.
						if (_snapshotMonitoring == null)
						{
							step = DelayStep;
							break;
						}
						// The filler's round runs in a child context; the loop continues at case 1
						// once it has answered.
						_snapshotMonitoring.Sequence_DoMonitoring(context.NewChild());
						context.Yield();
						if (context.WaitForResponse(1)) { suspended = true; break; }
						context.BreakAfterYield = true;
						step = 1;
						break;

					case 1:
						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
						// After a failed round MonitoringInitialized keeps its previous value.
						if (context.ExecutionResult.IsSuccessful())
						{
							overallState = (ExpertSystemStatusEnum)TransducerBlockAdm[SelectedAdmId].Segment[SelectedSegmentId].EXPERT_SYSTEM.OVERALL_STATUS.Value;
							// Relies on the enum order: every status below SegmentIsSimulating
							// counts as initialized. That value and all above it clear the flag,
							// which blocks both snapshot commands through ChangedIndication.
							MonitoringInitialized.Value = ((int)overallState < (int)ExpertSystemStatusEnum.SegmentIsSimulating);
						}
						step = DelayStep;
						break;

					case DelayStep:
						// check if monitoring is still active
						if (_killMonitoring && _snapshotMonitoring != null)
						{
							_snapshotMonitoring.EndMonitoring();
							_snapshotMonitoring = null;
							step = StopCheckStep;
							break;
						}
						// Waits 200 ms between rounds; the module timer resumes the request at
						// case 2.
						_moduleTimerServer.DelayRequest(context.RequestIdentifier, TimeSpan.FromMilliseconds(200));
						context.Yield();
						if (context.WaitForResponse(2)) { suspended = true; break; }
						context.BreakAfterYield = true;
						step = 2;
						break;

					case 2:
						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
						step = StopCheckStep;
						break;

					case StopCheckStep:
						// check if monitoring is still active
						if (_killMonitoring && _snapshotMonitoring != null)
						{
							_snapshotMonitoring.EndMonitoring();
							_snapshotMonitoring = null;
						}
						step = CheckKillStep;
						break;
				}
			}

			// Reached only after a suspension, because every completion returns earlier; saves
			// overallState for the next resumption.
			context.PushObject(overallState);
		}

		/// <summary>
		/// Initial Proxy function
		/// </summary>
		/// <param name="context">sequencecontext</param>
		[SequenceImplementationFound()]
		private void Sequence_Monitoring_Proxy_057131DB(SequenceContext context)
		{
			object[] _params = context.SequenceParameters;
			// CoRoutine calls the proxy that the entry method bound into the context, and the
			// proxy forwards to the Impl.
			Sequence_Monitoring_Impl_057131DB(context);
			/* void method, do nothing */
		}
		/// <summary>
		/// Start the snapshot monitoring
		/// </summary>
		private void Sequence_Monitoring(SequenceContext context)
		{
			var _targetMethod = new SequenceFunction(Sequence_Monitoring_Proxy_057131DB);
			// Every entry method has this shape. A null context becomes a new one without a
			// domain, and a disposed one is rejected. The proxy and the argument array are then
			// handed to CoRoutine.ExecuteSequence, and the Impl writes its arguments back into
			// that array before suspending.
			if (context == null) context = new SequenceContext();
			if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = _targetMethod;
			var _params = new object[] { };
			CoRoutine.ExecuteSequence(context, _params);
		}
		#endregion
		#region Sequence_KillMonitoring
		/// <summary>
		/// Raises _killMonitoring and polls every 10 ms until Sequence_Monitoring has completed,
		/// then lowers the flag. It then runs Sequence_CancelSnapshotIntern, resets SelectedSegment
		/// and logs how long all of this took.
		/// </summary>
		private void Sequence_KillMonitoring_Impl_55287CC2(SequenceContext context)
		{
			const int WaitForMonitoringStep = 10;

			DateTime start = default(DateTime),
			end = default(DateTime);
			TimeSpan duration = default(TimeSpan);

			if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			// Popped in reverse of the push order at the end: duration, end, start.
			if (context.ExecutionPosition != 0)
			{
				duration = (TimeSpan)context.PopObject();
				end = (DateTime)context.PopObject();
				start = (DateTime)context.PopObject();
			}
			if (context.ExecutionPosition > 2) throw new ExecutionFinishedException();

			int step = context.ExecutionPosition;
			bool suspended = false;
			while (!suspended)
			{
				switch (step)
				{
					case 0:
						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
						start = DateTime.Now;
						step = WaitForMonitoringStep;
						break;

					case WaitForMonitoringStep:
						// When the loop never started, the flag stays false and the kill proceeds
						// at once to cancelling the snapshot.
						if (_sequenceMonitoringActive)
						{
							// stop algorithm
							_killMonitoring = true;
							// 10 ms polling interval; case 1 returns here to check again.
							_moduleTimerServer.DelayRequest(context.RequestIdentifier, TimeSpan.FromMilliseconds(10));
							context.Yield();
							if (context.WaitForResponse(1)) { suspended = true; break; }
							context.BreakAfterYield = true;
							step = 1;
							break;
						}
						// Lowered before the segment reset, so later selections can start a filler
						// again; the loop has already completed and will not see the lowered flag.
						_killMonitoring = false;
						// Cancels a snapshot run in progress; when none is active, the cancel
						// sequence finishes at once.
						Sequence_CancelSnapshotIntern(context.NewChild());
						context.Yield();
						if (context.WaitForResponse(2)) { suspended = true; break; }
						context.BreakAfterYield = true;
						step = 2;
						break;

					case 1:
						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
						step = WaitForMonitoringStep;
						break;

					case 2:
						// The default -1 written next goes through ChangedIndication, which clears
						// MonitoringInitialized and starts no filler, so both snapshot commands
						// end up unwritable.
						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
						//reset selected segment to default
						SelectedSegment.Value = SelectedSegment.Default;
						end = DateTime.Now;
						duration = end.Subtract(start);
						// Measured with DateTime.Now, so the duration includes every 10 ms wait
						// and the cancel.
						Log.Debug(this, "Sequence_KillMonitoring Duration [ms]: " + duration.TotalMilliseconds);
						context.ExecutionState = SequenceContext.SequenceExecutionState.Completed;
						return;
				}
			}

			context.PushObject(start);
			context.PushObject(end);
			context.PushObject(duration);
		}
		/// <summary>
		/// Initial Proxy function
		/// </summary>
		/// <param name="context">sequencecontext</param>
		[SequenceImplementationFound()]
		private void Sequence_KillMonitoring_Proxy_55287CC2(SequenceContext context)
		{
			object[] _params = context.SequenceParameters;
			Sequence_KillMonitoring_Impl_55287CC2(context);
			/* void method, do nothing */
		}
		/// <summary>
		/// Stops the snapshot monitoring
		/// </summary>
		public void Sequence_KillMonitoring(SequenceContext context)
		{
			var _targetMethod = new SequenceFunction(Sequence_KillMonitoring_Proxy_55287CC2);
			if (context == null) context = new SequenceContext();
			if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = _targetMethod;
			var _params = new object[] { };
			CoRoutine.ExecuteSequence(context, _params);
		}
		#endregion
		#region Sequence_StartSnapshot
		/// <summary>
		/// Records one snapshot of the segment selected when it starts, for the StartSnapshot or
		/// StartSnapshotWithOsciRecords command passed as sender. It monitors until one round
		/// succeeds, triggers commissioning on the ADM, then reads back and checks the raw
		/// snapshot. It builds and analyses _loggingReport, optionally adds oscilloscope records,
		/// and reports success, error or cancel on sender.
		/// </summary>
		private void Sequence_StartSnapshot_Impl_D2B2A7F7(SequenceContext context, CommandDataObject sender)
		{
			// Steps 8 to 12 never suspend; the resume points are 1 to 7, hence the check against 7
			// below.
			const int MonitoringLoopStep = 8;
			const int EndMonitoringStep = 9;
			const int EnableStoreStep = 10;
			const int WrongSnapshotStep = 11;
			const int FinishStep = 12;

			int admId = default(int);
			TBAdmOnlineSessionContainer admSession = default(TBAdmOnlineSessionContainer);
			int segmentId = default(int);
			TBAdmSegmentOnlineSessionContainer segmentSession = default(TBAdmSegmentOnlineSessionContainer);
			SnapshotEntry dgwSnapshotData = default(SnapshotEntry);
			TopologyInformation topologyInformation = default(TopologyInformation);
			bool isPlantMode = default(bool);
			SnapshotMonitoringFiller monitoring = default(SnapshotMonitoringFiller);
			DgwSnapshotRawData.Header dgwSnapshotHeader = default(DgwSnapshotRawData.Header);
			SnapshotRawData.Lengths snapshotRawDataLengths = default(SnapshotRawData.Lengths);
			byte[] rawSegmentData = default(byte[]);
			SnapshotRawData snapshotSegmentData = default(SnapshotRawData);
			byte[] rawNodeData = default(byte[]);
			SnapshotRawData snapshotNodeData = default(SnapshotRawData);
			AdmCapabilities admCapabilities = default(AdmCapabilities);
			int requestIdentifierCancelSnapshot = default(int);
			// Not saved across suspensions, because WrongSnapshotStep sets it and FinishStep reads
			// it in the same call with no wait in between.
			bool wrongSnapshot = false;

			if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			// Sixteen locals are restored here in exact reverse of the pushes at the end; a new
			// local has to be added to both lists in mirrored order.
			if (context.ExecutionPosition != 0)
			{
				requestIdentifierCancelSnapshot = (int)context.PopObject();
				admCapabilities = (AdmCapabilities)context.PopObject();
				snapshotNodeData = (SnapshotRawData)context.PopObject();
				rawNodeData = (byte[])context.PopObject();
				snapshotSegmentData = (SnapshotRawData)context.PopObject();
				rawSegmentData = (byte[])context.PopObject();
				snapshotRawDataLengths = (SnapshotRawData.Lengths)context.PopObject();
				dgwSnapshotHeader = (DgwSnapshotRawData.Header)context.PopObject();
				monitoring = (SnapshotMonitoringFiller)context.PopObject();
				isPlantMode = (bool)context.PopObject();
				topologyInformation = (TopologyInformation)context.PopObject();
				dgwSnapshotData = (SnapshotEntry)context.PopObject();
				segmentSession = (TBAdmSegmentOnlineSessionContainer)context.PopObject();
				segmentId = (int)context.PopObject();
				admSession = (TBAdmOnlineSessionContainer)context.PopObject();
				admId = (int)context.PopObject();
			}
			if (context.ExecutionPosition > 7) throw new ExecutionFinishedException();

			int step = context.ExecutionPosition;
			bool suspended = false;
			while (!suspended)
			{
				switch (step)
				{
					case 0:
						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
						// Marks the run as active so a cancel interrupts it, enables
						// CancelSnapshot, and blocks storing until this run produces a new report.
						_sequenceSnapshotActive = true;
						Snapshot.CancelSnapshot.IsDAWritable = true;
						Snapshot.StoreRecordedSnapshot.IsDAWritable = false;
						// Suspends on a synchronize request of the module timer; the selection is
						// read only after resuming in case 1.
						_moduleTimerServer.SynchronizeRequest(context.RequestIdentifier);
						context.Yield();
						if (context.WaitForResponse(1)) { suspended = true; break; }
						context.BreakAfterYield = true;
						step = 1;
						break;

					case 1:
						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
						// ADM and segment are captured here, and all later steps use these locals,
						// so changing SelectedSegment afterwards does not redirect this run.
						admId = SelectedAdmId;
						admSession = TransducerBlockAdm[admId];
						segmentId = SelectedSegmentId;
						segmentSession = admSession.Segment[segmentId];
						dgwSnapshotData = null;
						topologyInformation = null;
						isPlantMode = false;

						// A filler separate from the live one in _snapshotMonitoring, started with
						// false where the live filler uses true; EndMonitoringStep ends it on both
						// ways out of the monitoring loop.
						monitoring = new SnapshotMonitoringFiller(this, admId, segmentId);
						monitoring.BeginMonitoring(false);
						step = MonitoringLoopStep;
						break;

					case MonitoringLoopStep:
						// A cancel is checked before each monitoring round.
						if (_sequenceSnapshotCanceled)
						{
							step = EndMonitoringStep;
							break;
						}
						monitoring.Sequence_DoMonitoring(context.NewChild());
						context.Yield();
						if (context.WaitForResponse(2)) { suspended = true; break; }
						context.BreakAfterYield = true;
						step = 2;
						break;

					case 2:
						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
						// Response parameter 0 of a successful round is the snapshot entry later
						// passed to the report; topology and the DS_PLANT check are taken from the
						// segment at the same moment.
						if (context.ExecutionResult.IsSuccessful())
						{
							dgwSnapshotData = context.ExecutionResult.Result.ResponseParameters[0] as SnapshotEntry;
							topologyInformation = SnapshotSystemHelper.GetTopologyData(segmentSession.Topology);
							isPlantMode = segmentSession.H1_MODE.Value == Briririx.DataTypes.ZenraFen.SegmentModeEnum.DS_PLANT;
							step = EndMonitoringStep;
							break;
						}
						// A failed round is retried after 100 ms without limit; only success or a
						// cancel leaves the loop.
						_moduleTimerServer.DelayRequest(context.RequestIdentifier, TimeSpan.FromMilliseconds(100));
						context.Yield();
						if (context.WaitForResponse(3)) { suspended = true; break; }
						context.BreakAfterYield = true;
						step = 3;
						break;

					case 3:
						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
						step = MonitoringLoopStep;
						break;

					case EndMonitoringStep:
						// The filler is ended before commissioning starts, also on cancel.
						monitoring.EndMonitoring();
						if (_sequenceSnapshotCanceled)
						{
							step = FinishStep;
							break;
						}
						// Snapshot follows the commissioning progress only while the device-side
						// snapshot runs; case 4 removes the subscription before any check, so it
						// is also dropped on failure.
						TransducerBlockAdm[admId].Commissioning.Progress.AddListeningSubscriber(Snapshot);
						TransducerBlockAdm[admId].Commissioning.Sequence_StartSnapshot(context.NewChild(), segmentId);
						context.Yield();
						if (context.WaitForResponse(4)) { suspended = true; break; }
						context.BreakAfterYield = true;
						step = 4;
						break;

					case 4:
						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
						TransducerBlockAdm[admId].Commissioning.Progress.RemoveListeningSubscriber(Snapshot);
						// A failed commissioning, or a cancel that arrived meanwhile, goes
						// straight to FinishStep.
						if (!context.ExecutionResult.IsSuccessful() || _sequenceSnapshotCanceled)
						{
							step = FinishStep;
							break;
						}
						// Reads the raw snapshot; its result carries the header and two byte
						// arrays as response parameters 0, 1 and 2.
						Sequence_ReadSnapshot(context.NewChild());
						context.Yield();
						if (context.WaitForResponse(5)) { suspended = true; break; }
						context.BreakAfterYield = true;
						step = 5;
						break;

					case 5:
						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
						if (!context.ExecutionResult.IsSuccessful() || _sequenceSnapshotCanceled)
						{
							step = FinishStep;
							break;
						}
						dgwSnapshotHeader = context.ExecutionResult.Result.ResponseParameters[0] as DgwSnapshotRawData.Header;
						// The header's ADM address is one-based while admId is zero-based.
						// Example: SelectedSegment 6 gives admId 1 and segmentId 2, so the header
						// must carry AdmAddress 2 and Segment 2; anything else is reported as a
						// wrong snapshot.
						if (dgwSnapshotHeader.AdmAddress != admId + 1 || dgwSnapshotHeader.Segment != segmentId)
						{
							step = WrongSnapshotStep;
							break;
						}
						// Segment data and node data are each wrapped with the same Lengths built
						// from the header.
						snapshotRawDataLengths = new SnapshotRawData.Lengths(
							dgwSnapshotHeader.SnapshotSystemLength,
							dgwSnapshotHeader.SnapshotSegmentLength,
							dgwSnapshotHeader.ExpertMessageLength,
							dgwSnapshotHeader.ExpertMessageNumber,
							dgwSnapshotHeader.NodeDataLength,
							dgwSnapshotHeader.NodeNumber
							);
						rawSegmentData = context.ExecutionResult.Result.ResponseParameters[1] as byte[];
						snapshotSegmentData = new SnapshotRawData(
							snapshotRawDataLengths,
							rawSegmentData
						);
						rawNodeData = context.ExecutionResult.Result.ResponseParameters[2] as byte[];
						snapshotNodeData = new SnapshotRawData(
							snapshotRawDataLengths,
							rawNodeData
						);
						// Capabilities follow from the ADM protocol revision and describe the
						// device in the report, together with serial number, software revision,
						// block tag and topology.
						admCapabilities = AdmCapabilitiesHelper.GetFromAdm(false, admSession.System.ADM_PROTOCOL_REVISION.Value);
						_loggingReport = new AdmRawLoggingReport(
							isPlantMode,
							STEFieldbusModuleType.FF,
							admSession.System.ADM_SERIAL_NUMBER.Value,
							admSession.System.ADM_SOFTWARE_REVISION.Value,
							admSession.BLOCK_TAG.Value,
							DtmInformation.Version.Value,
							topologyInformation,
							admSession.System.ADM_PROTOCOL_REVISION.Value,
							admCapabilities
						);
						// Replaces any earlier report as soon as it is built, even if the
						// oscilloscope steps fail later.
						_loggingReport.Fill(dgwSnapshotData, snapshotSegmentData, snapshotNodeData);
						_loggingReport.Analyse(false, _resourceManager);

						// Snapshot with oscilloscope
						if (Snapshot.StartSnapshotWithOsciRecords.State != ECommandState.Executing || _sequenceSnapshotCanceled)
						{
							// Plain snapshots and cancelled runs skip the oscilloscope part; only
							// a run started by StartSnapshotWithOsciRecords finds that command in
							// the Executing state.
							step = EnableStoreStep;
							break;
						}
						// Selects the same ADM on the oscilloscope model, again by its one-based
						// address.
						Sequence_SelectOscilloscopeAdm(context.NewChild(), (byte)(admId + 1));
						context.Yield();
						if (context.WaitForResponse(6)) { suspended = true; break; }
						context.BreakAfterYield = true;
						step = 6;
						break;

					case 6:
						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
						if (!context.ExecutionResult.IsSuccessful() || _sequenceSnapshotCanceled)
						{
							step = EnableStoreStep;
							break;
						}
						// While this is set, a cancel stops the oscilloscope recording and stays
						// parked until this run reaches FinishStep.
						_osciRecordingActive = true;
						// Records are generated for the nodes of the analysed report's segment,
						// with the segment id passed as an invariant-culture string.
						SnapshotOscilloscope.Sequence_GenerateOsciRecords(context.NewChild(),
								Oscilloscope.RecordSettings,
								Oscilloscope.Recording,
								Snapshot,
								_loggingReport.Snapshot.Segment.Nodes,
								segmentId.ToString(CultureInfo.InvariantCulture),
								Management.D_FIELDBUS_TYPE.Value);
						context.Yield();
						if (context.WaitForResponse(7)) { suspended = true; break; }
						context.BreakAfterYield = true;
						step = 7;
						break;

					case 7:
						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
						// Cleared whatever the generation result was.
						_osciRecordingActive = false;
						step = EnableStoreStep;
						break;

					// ExecutionResult here belongs to the last child that ran: the snapshot read
					// on a plain run, the ADM selection if that failed, and otherwise the record
					// generation. Storing is enabled only if that result was successful and no
					// cancel came in.
					case EnableStoreStep:
						// Successful!
						if (context.ExecutionResult.IsSuccessful() && !_sequenceSnapshotCanceled)
							Snapshot.StoreRecordedSnapshot.IsDAWritable = true;
						step = FinishStep;
						break;

					case WrongSnapshotStep:
						// The exception becomes this sequence's result, and the header's text is
						// part of its message.
						context.SetSequenceResult(new CoDIAException("Read snapshot is not the requested one:\n" + dgwSnapshotHeader));
						wrongSnapshot = true;
						step = FinishStep;
						break;

					// Every run ends here. A cancel wins over any result, and success needs both a
					// successful last result and a matching header. Any other outcome logs the
					// response message and reports an error.
					case FinishStep:
						if (_sequenceSnapshotCanceled)
							sender.ExecutionCanceled();
						else if (context.ExecutionResult.IsSuccessful() && !wrongSnapshot)
							sender.ExecutionFinishedWithSuccess();
						else
						{
							Log.Debug(this, context.ExecutionResult.Result.ResponseCode.Message);
							sender.ExecutionFinishedWithError();
						}
						// reset progess bar
						Snapshot.ResetProgressBar();
						// Reset after the outcome is reported, so CancelSnapshot becomes
						// unwritable again and a later cancel only toggles the flag.
						Snapshot.CancelSnapshot.IsDAWritable = false;
						_sequenceSnapshotActive = false;
						// A cancel sequence parked while records were generated is released only
						// now, after this run has finished; the field is reset first, so the
						// request is resumed once.
						if (_requestIdentifierCancelSnapshot != -1)
						{
							requestIdentifierCancelSnapshot = _requestIdentifierCancelSnapshot;
							_requestIdentifierCancelSnapshot = -1;
							CoRoutine.ContinueSequence(requestIdentifierCancelSnapshot);
						}
						context.ExecutionState = SequenceContext.SequenceExecutionState.Completed;
						return;
				}
			}

			// Saved in declaration order; the restore block pops them in reverse.
			context.PushObject(admId);
			context.PushObject(admSession);
			context.PushObject(segmentId);
			context.PushObject(segmentSession);
			context.PushObject(dgwSnapshotData);
			context.PushObject(topologyInformation);
			context.PushObject(isPlantMode);
			context.PushObject(monitoring);
			context.PushObject(dgwSnapshotHeader);
			context.PushObject(snapshotRawDataLengths);
			context.PushObject(rawSegmentData);
			context.PushObject(snapshotSegmentData);
			context.PushObject(rawNodeData);
			context.PushObject(snapshotNodeData);
			context.PushObject(admCapabilities);
			context.PushObject(requestIdentifierCancelSnapshot);
			((object[])context.SequenceParameters)[0] = sender;
		}

		/// <summary>
		/// Initial Proxy function
		/// </summary>
		/// <param name="context">sequencecontext</param>
		[SequenceImplementationFound()]
		private void Sequence_StartSnapshot_Proxy_D2B2A7F7(SequenceContext context)
		{
			object[] _params = context.SequenceParameters;
			// The entry method stores sender in SequenceParameters[0], and the Impl writes it back
			// there before each suspension.
			Sequence_StartSnapshot_Impl_D2B2A7F7(context, (CommandDataObject)_params[0]);
			/* void method, do nothing */
		}
		/// <summary>
		/// Records a snapshot of the selected segment
		/// </summary>
		private void Sequence_StartSnapshot(SequenceContext context, CommandDataObject sender)
		{
			var _targetMethod = new SequenceFunction(Sequence_StartSnapshot_Proxy_D2B2A7F7);
			if (context == null) context = new SequenceContext();
			if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = _targetMethod;
			var _params = new object[] { sender };
			CoRoutine.ExecuteSequence(context, _params);
		}
		#endregion

		#region Sequence_ReadSnapshot
		/// <summary>
		/// Two phases and no step switch: position 0 starts the read, and position 1 takes its
		/// result. If the child answers without a wait, both phases run in the same call.
		/// </summary>
		private void Sequence_ReadSnapshot_Impl_6FF2D20C(SequenceContext context)
		{
			SequenceContext childContext = default(SequenceContext);

			if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			// childContext is the only saved local.
			if (context.ExecutionPosition != 0) childContext = (SequenceContext)context.PopObject();
			if (context.ExecutionPosition != 1)
			{
				if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
				// The progress bar is reset, made applicable and labelled before the read starts.
				Snapshot.ResetProgressBar();
				Snapshot.Progress.IsNotApplicable = false;
				Snapshot.Progress.Label = _msgReadingSnapshot;
				// set event handler for read progess
				_explicitCommClient.ReadMultipleProgressNotification += SnapshotReadWriteMultipleProgressNotification;
				// read snapshot
				childContext = context.NewChild();
				// Recording the child's request id lets
				// SnapshotReadWriteMultipleProgressNotification pick this read out of all
				// multiple-read notifications.
				_requestIdentifierReadSnapshot = childContext.RequestIdentifier;
				ResourceBlock.DgwResourceBlockParameters.Sequence_ReadSnapshotRawData(childContext);
				context.Yield();
				if (context.WaitForResponse(1))
				{
					context.PushObject(childContext);
					return;
				}
				context.BreakAfterYield = true;
			}
			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
			// The child's result, with its header and byte arrays, becomes this sequence's result,
			// which Sequence_StartSnapshot reads in case 5.
			context.SetSequenceResult(context.ExecutionResult.Result);
			// remove event handler
			_explicitCommClient.ReadMultipleProgressNotification -= SnapshotReadWriteMultipleProgressNotification;
			context.ExecutionState = SequenceContext.SequenceExecutionState.Completed;
		}

		/// <summary>
		/// Initial Proxy function
		/// </summary>
		/// <param name="context">sequencecontext</param>
		[SequenceImplementationFound()]
		private void Sequence_ReadSnapshot_Proxy_6FF2D20C(SequenceContext context)
		{
			object[] _params = context.SequenceParameters;
			Sequence_ReadSnapshot_Impl_6FF2D20C(context);
			/* void method, do nothing */
		}
		/// <summary>
		/// Try to read the committed snapshot back from device after plant recording finished
		/// </summary>
		private void Sequence_ReadSnapshot(SequenceContext context)
		{
			var _targetMethod = new SequenceFunction(Sequence_ReadSnapshot_Proxy_6FF2D20C);
			if (context == null) context = new SequenceContext();
			if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = _targetMethod;
			var _params = new object[] { };
			CoRoutine.ExecuteSequence(context, _params);
		}
		#endregion

		#region Sequence_CancelSnapshot
		/// <summary>
		/// Blocks further cancels, runs the internal cancel, and reports success on sender once
		/// that has completed.
		/// </summary>
		private void Sequence_CancelSnapshot_Impl_31FB8712(SequenceContext context, CommandDataObject sender)
		{
			if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			if (context.ExecutionPosition != 1)
			{
				if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
				// Disabled at once, so the command cannot be issued again while this cancel runs.
				Snapshot.CancelSnapshot.IsDAWritable = false;
				Sequence_CancelSnapshotIntern(context.NewChild());
				context.Yield();
				if (context.WaitForResponse(1))
				{
					((object[])context.SequenceParameters)[0] = sender;
					return;
				}
				context.BreakAfterYield = true;
			}
			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
			// Success is reported whatever the internal cancel's result was.
			sender.ExecutionFinishedWithSuccess();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Completed;
		}

		/// <summary>
		/// Initial Proxy function
		/// </summary>
		/// <param name="context">sequencecontext</param>
		[SequenceImplementationFound()]
		private void Sequence_CancelSnapshot_Proxy_31FB8712(SequenceContext context)
		{
			object[] _params = context.SequenceParameters;
			Sequence_CancelSnapshot_Impl_31FB8712(context, (CommandDataObject)_params[0]);
			/* void method, do nothing */
		}
		/// <summary>
		/// Commands to cancel plant recording
		/// </summary>
		private void Sequence_CancelSnapshot(SequenceContext context, CommandDataObject sender)
		{
			var _targetMethod = new SequenceFunction(Sequence_CancelSnapshot_Proxy_31FB8712);
			if (context == null) context = new SequenceContext();
			if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = _targetMethod;
			var _params = new object[] { sender };
			CoRoutine.ExecuteSequence(context, _params);
		}
		#endregion

		#region Sequence_CancelSnapshotIntern
		/// <summary>
		/// Signals cancellation through _sequenceSnapshotCanceled and, while a snapshot runs, stops
		/// whichever device activity it is in. That is the oscilloscope recording while records are
		/// generated, and otherwise the commissioning sequence of the selected ADM. FinishStep
		/// lowers the flag again.
		/// </summary>
		private void Sequence_CancelSnapshotIntern_Impl_1ECDC0E7(SequenceContext context)
		{
			// Steps 10 and 11 never suspend; the resume points are 1 to 3.
			const int CancelCommissioningStep = 10;
			const int FinishStep = 11;

			CoroutineCommandWaiter coroutineCommandWaiterOscilloscopeRecording = default(CoroutineCommandWaiter);

			if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			if (context.ExecutionPosition != 0) coroutineCommandWaiterOscilloscopeRecording = (CoroutineCommandWaiter)context.PopObject();
			if (context.ExecutionPosition > 3) throw new ExecutionFinishedException();

			int step = context.ExecutionPosition;
			bool suspended = false;
			while (!suspended)
			{
				switch (step)
				{
					case 0:
						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
						// Raised before any checks, so Sequence_StartSnapshot sees it at its next
						// check.
						_sequenceSnapshotCanceled = true;
						// no snapshot is running
						if (!_sequenceSnapshotActive)
						{
							step = FinishStep;
							break;
						}
						if (!_osciRecordingActive)
						{
							step = CancelCommissioningStep;
							break;
						}
						// comming from StartSnapshotWithOsciRecords
						coroutineCommandWaiterOscilloscopeRecording = new CoroutineCommandWaiter(ModuleTimerServer);
						// The waiter starts the CancelRecording command and resumes this request
						// at case 1 once that command has finished.
						coroutineCommandWaiterOscilloscopeRecording.StartCommandAndWaitFinishedRequest(context.RequestIdentifier, Oscilloscope.Recording.CancelRecording);
						context.Yield();
						if (context.WaitForResponse(1)) { suspended = true; break; }
						context.BreakAfterYield = true;
						step = 1;
						break;

					case 1:
						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
						// Parks this request id and waits at case 2 until FinishStep of
						// Sequence_StartSnapshot calls ContinueSequence with it, so the caller of
						// the cancel continues only after the snapshot run has ended.
						_requestIdentifierCancelSnapshot = context.RequestIdentifier;
						context.Yield();
						if (context.WaitForResponse(2)) { suspended = true; break; }
						context.BreakAfterYield = true;
						step = 2;
						break;

					case 2:
						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
						step = FinishStep;
						break;

					case CancelCommissioningStep:
						// Cancels commissioning on the ADM given by the selection at the time of
						// cancelling.
						TransducerBlockAdm[SelectedAdmId].Commissioning.Sequence_Cancel(context.NewChild());
						context.Yield();
						if (context.WaitForResponse(3)) { suspended = true; break; }
						context.BreakAfterYield = true;
						step = 3;
						break;

					case 3:
						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
						step = FinishStep;
						break;

					case FinishStep:
						// Lowered on every path, including when no snapshot was active.
						_sequenceSnapshotCanceled = false;
						context.ExecutionState = SequenceContext.SequenceExecutionState.Completed;
						return;
				}
			}

			// Only the waiter is saved; it has to survive the wait at case 1.
			context.PushObject(coroutineCommandWaiterOscilloscopeRecording);
		}

		/// <summary>
		/// Initial Proxy function
		/// </summary>
		/// <param name="context">sequencecontext</param>
		[SequenceImplementationFound()]
		private void Sequence_CancelSnapshotIntern_Proxy_1ECDC0E7(SequenceContext context)
		{
			object[] _params = context.SequenceParameters;
			Sequence_CancelSnapshotIntern_Impl_1ECDC0E7(context);
			/* void method, do nothing */
		}
		/// <summary>
		/// Commands to abort the current snapshot recording
		/// </summary>
		private void Sequence_CancelSnapshotIntern(SequenceContext context)
		{
			var _targetMethod = new SequenceFunction(Sequence_CancelSnapshotIntern_Proxy_1ECDC0E7);
			if (context == null) context = new SequenceContext();
			if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = _targetMethod;
			var _params = new object[] { };
			CoRoutine.ExecuteSequence(context, _params);
		}
		#endregion

		#region Sequence_StoreRecordedSnapshot
		/// <summary>
		/// Serializes the last analysed report with the description taken from the command
		/// argument, adds it to the snapshot store and reports success or error on sender.
		/// </summary>
		private void Sequence_StoreRecordedSnapshot_Impl_AB9C3723(SequenceContext context, CommandDataObject sender, string snapshotDescription)
		{
			string snapshotContainerString = default(string);
			SnapshotItemsList snapshotCreator = default(SnapshotItemsList);

			if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			// Restored in reverse of the pushes made before suspending.
			if (context.ExecutionPosition != 0)
			{
				snapshotCreator = (SnapshotItemsList)context.PopObject();
				snapshotContainerString = (string)context.PopObject();
			}
			if (context.ExecutionPosition != 1)
			{
				if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
				// Fails the contract when no snapshot run has built a report since the session
				// started.
				DbC.RequireMemberNotNull(this, _loggingReport);

				// Storing is disabled first, so the same report cannot be added twice. It is
				// enabled again by the next successful snapshot, or when adding the report fails.
				sender.IsDAWritable = false;
				// The description is written into the report itself before it is serialized.
				_loggingReport.Snapshot.Description = snapshotDescription;
				snapshotContainerString = SnapshotReader.Serialize(_loggingReport.Snapshot.SerializableReport);
				// The serialized report string is converted into snapshot items, which is the form
				// the store is given.
				snapshotCreator = Briririx.Services.Snapshot.Converter.SnapshotConverter.CreateSnapshotItems(snapshotContainerString);
				_snapshotStore.Sequence_AddSnapshotReport(context.NewChild(), snapshotCreator);
				context.Yield();
				if (context.WaitForResponse(1))
				{
					context.PushObject(snapshotContainerString);
					context.PushObject(snapshotCreator);
					((object[])context.SequenceParameters)[0] = sender;
					((object[])context.SequenceParameters)[1] = snapshotDescription;
					return;
				}
				context.BreakAfterYield = true;
			}
			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
			if (context.ExecutionResult.IsSuccessful())
				sender.ExecutionFinishedWithSuccess();
			else
			{
				// Re-enabled on failure so that storing the same report can be retried.
				sender.IsDAWritable = true;
				sender.ExecutionFinishedWithError();
			}
			context.ExecutionState = SequenceContext.SequenceExecutionState.Completed;
		}

		/// <summary>
		/// Initial Proxy function
		/// </summary>
		/// <param name="context">sequencecontext</param>
		[SequenceImplementationFound()]
		private void Sequence_StoreRecordedSnapshot_Proxy_AB9C3723(SequenceContext context)
		{
			object[] _params = context.SequenceParameters;
			Sequence_StoreRecordedSnapshot_Impl_AB9C3723(context, (CommandDataObject)_params[0], (String)_params[1]);
			/* void method, do nothing */
		}
		/// <summary>
		/// Store the recoded snapshot
		/// </summary>
		private void Sequence_StoreRecordedSnapshot(SequenceContext context, CommandDataObject sender, string snapshotDescription)
		{
			var _targetMethod = new SequenceFunction(Sequence_StoreRecordedSnapshot_Proxy_AB9C3723);
			if (context == null) context = new SequenceContext();
			if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = _targetMethod;
			var _params = new object[] { sender, snapshotDescription };
			CoRoutine.ExecuteSequence(context, _params);
		}
		#endregion

		#region Sequence_SelectOscilloscopeAdm
		/// <summary>
		/// Points the host oscilloscope model at the ADM with the given one-based address and reads
		/// the data the oscilloscope needs over the main-port server. On success the description
		/// provider gets that ADM's block name and its four segment tags; a failure becomes this
		/// sequence's result.
		/// </summary>
		private void Sequence_SelectOscilloscopeAdm_Impl_2D6FBE1B(SequenceContext context, byte admAddress)
		{
			int admId = default(int);
			StringDataObject[] tagDataObjects = default(StringDataObject[]);

			if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			if (context.ExecutionPosition != 0)
			{
				tagDataObjects = (StringDataObject[])context.PopObject();
				admId = (int)context.PopObject();
			}
			if (context.ExecutionPosition != 1)
			{
				if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
				// Address 0 is rejected, because the ADM id is the address minus one; the
				// oscilloscope must also have been activated.
				DbC.Assert(this, admAddress > 0, "Invalid ADM address", null);
				DbC.Assert(this, OscilloscopeAvailable.Value, "Oscilloscope functionallity is not available", null);
				// Set address of ADM
				_oscilloscopeDeviceModel.MODBUS_ADDRESS.Value = admAddress;
				// Read general data of ADM
				Oscilloscope.SetRequiredDeviceModelDataSourceSynchronized(_oscilloscopeDeviceModel, false);
				// The data source is marked unsynchronized before the read and marked synchronized
				// only after a successful read, so a failed read leaves it unsynchronized.
				Oscilloscope.Sequence_ReadRequiredDeviceModelData(context.NewChild(), _oscilloscopeDeviceModel, UiMode, _directCommunicationServer);
				context.Yield();
				if (context.WaitForResponse(1))
				{
					context.PushObject(admId);
					context.PushObject(tagDataObjects);
					((object[])context.SequenceParameters)[0] = admAddress;
					return;
				}
				context.BreakAfterYield = true;
			}
			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
			if (context.ExecutionResult.IsSuccessful())
			{
				Oscilloscope.SetRequiredDeviceModelDataSourceSynchronized(_oscilloscopeDeviceModel, true);
				// Set description provider helper
				admId = admAddress - 1;
				// Segments 0 to 3 match the four segments per ADM used by SelectedAdmId and
				// SelectedSegmentId.
				tagDataObjects = new StringDataObject[]
				{
					TransducerBlockAdm[admId].Segment[0].H1_TAG_LowPrio,
					TransducerBlockAdm[admId].Segment[1].H1_TAG_LowPrio,
					TransducerBlockAdm[admId].Segment[2].H1_TAG_LowPrio,
					TransducerBlockAdm[admId].Segment[3].H1_TAG_LowPrio
				};
				_descriptionProvider.SetDeviceDescription(TransducerBlockAdm[admId].BlockName, tagDataObjects);
			}
			else
				context.SetSequenceResult(context.ExecutionResult.Result);
			context.ExecutionState = SequenceContext.SequenceExecutionState.Completed;
		}

		/// <summary>
		/// Initial Proxy function
		/// </summary>
		/// <param name="context">sequencecontext</param>
		[SequenceImplementationFound()]
		private void Sequence_SelectOscilloscopeAdm_Proxy_2D6FBE1B(SequenceContext context)
		{
			object[] _params = context.SequenceParameters;
			Sequence_SelectOscilloscopeAdm_Impl_2D6FBE1B(context, (byte)_params[0]);
			/* void method, do nothing */
		}
		/// <summary>
		/// Used to select an ADM as this session indicates
		/// </summary>
		public void Sequence_SelectOscilloscopeAdm(SequenceContext context, byte admAddress)
		{
			var _targetMethod = new SequenceFunction(Sequence_SelectOscilloscopeAdm_Proxy_2D6FBE1B);
			if (context == null) context = new SequenceContext();
			if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = _targetMethod;
			var _params = new object[] { admAddress };
			CoRoutine.ExecuteSequence(context, _params);
		}
		#endregion


		#region Helper members

		/// <summary>
		/// SelectedSegment numbers the segments of all ADMs consecutively, four per ADM. Example: 9
		/// gives ADM id 2 (9 / 4) and segment id 1 (9 % 4).
		/// </summary>
		private int SelectedAdmId
		{
			get { return SelectedSegment.Value / 4; }
		}

		private int SelectedSegmentId
		{
			get { return SelectedSegment.Value % 4; }
		}

		#endregion


		#region Event handlers

		/// <summary>
		/// Updates the progress bar while the snapshot is read
		/// </summary>
		private void SnapshotReadWriteMultipleProgressNotification(int clientRef, int totalTransactions, int finishedTransactions)
		{
			// Only notifications for the snapshot read's child request count, and none once a
			// cancel has been requested. Example: 12 of 40 finished transactions set Max to 40 and
			// Value to 12.
			if (_requestIdentifierReadSnapshot == clientRef && _sequenceSnapshotCanceled == false)
			{
				// set values for gui output
				Snapshot.Progress.Max = (uint)totalTransactions;
				Snapshot.Progress.Value = (uint)finishedTransactions;
			}
		}


		#region CommandExecutionEventHandler

		private void ResetMinMax_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
		{
			// Acts on the live filler of the selected segment, not on a snapshot run's own filler,
			// and completes the command at once.
			_snapshotMonitoring.ResetMinMax();

			e.Command.ExecutionFinishedWithSuccess();
		}

		private void ResetNodeMinMax_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
		{
			// Same as ResetMinMax, for the node values of the live filler.
			_snapshotMonitoring.ResetNodeMinMax();

			e.Command.ExecutionFinishedWithSuccess();
		}

		private void StartSnapshot_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
		{
			var context = new SequenceContext(_sequenceDomain);
			Sequence_StartSnapshot(context, e.Command);
		}

		private void StartSnapshotWithOsciRecords_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
		{
			// Both start commands run the same sequence; Sequence_StartSnapshot tells them apart
			// by whether StartSnapshotWithOsciRecords is in the Executing state.
			var context = new SequenceContext(_sequenceDomain);
			Sequence_StartSnapshot(context, e.Command);
		}

		private void CancelSnapshot_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
		{
			var context = new SequenceContext(_sequenceDomain);
			Sequence_CancelSnapshot(context, e.Command);
		}

		private void StoreRecordedSnapshot_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
		{
			var context = new SequenceContext(_sequenceDomain);
			// The command argument becomes the description stored with the report.
			Sequence_StoreRecordedSnapshot(context, e.Command, e.Argument);
		}
		#endregion
		#endregion
	}
}
