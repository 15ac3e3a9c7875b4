/*
 * Records an oscilloscope trace for each active or partially measured field device of a segment
 * node and stores the trimmed trace, or a status, on that device's data store. The public entry
 * method starts a resumable sequence, and the proxy unpacks the saved arguments and calls the
 * implementation, which works as a state machine on the context's execution position: 0 at the
 * start, 1 after the timer synchronization wait, 2 after a recording command wait. Before each
 * wait it pushes its locals onto the context and pops them again on re-entry. A nested subscriber
 * turns the per-recording progress into one overall progress bar value. Initialize must run before
 * the sequence, because the sequence uses the timer server, resource manager and session manager
 * stored there.
 */
using System;
using System.Collections;
using System.Xml;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.DmaStructure.Oscilloscope;
using Briririx.DataTypes;
using Briririx.DataTypes.Snapshot;
using Briririx.DataTypes.Snapshot.DataStore;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.DataAccessServiceProvider;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Components.GUI.NativeControls.Oscilloscope;
using PrireLin.Components.GUI.NativeControls.Oscilloscope.Analysis;
using PrireLin.Services.Infrastructure.ModuleTimerService;

namespace Briririx.Adm.DeviceModel.Snapshot
{
	[SessionOnlyContainer]
	public class SnapshotOscilloscopeContainer : DataObjectContainerBase
	{
		/// <summary>
		/// These are filled by Initialize from the init dictionary, and each must be non-null
		/// there.
		/// </summary>
		private string _sequenceDomain;
		private IModuleTimerServer _moduleTimerServer;
		private IResourceManager _resourceManager;
		private IDatasetSessionManager _sessionManager;

		/// <summary>
		/// Each entry is read by key with "as", so a value of another type becomes null and is then
		/// rejected by the DbC checks.
		/// </summary>
		public override void Initialize(IDictionary initData)
		{
			base.Initialize(initData);

			_sequenceDomain = initData["SequenceDomain"] as string;
			_moduleTimerServer = initData["ModuleTimerServer"] as IModuleTimerServer;
			_resourceManager = initData["ResourceManager"] as IResourceManager;
			_sessionManager = initData["SessionManager"] as IDatasetSessionManager;

			DbC.RequireMemberNotNull(this, _sequenceDomain);
			DbC.RequireMemberNotNull(this, _moduleTimerServer);
			DbC.RequireMemberNotNull(this, _resourceManager);
			DbC.RequireMemberNotNull(this, _sessionManager);
		}

		#region GenerateOsciRecords

		/// <summary>
		/// Polymorphous sequence delagate which is used by the sequence execution engine.
		/// </summary>
		/// <param name="context">The sequence context</param>
		private void Sequence_GenerateOsciRecords_Impl_46AB2D60(
			SequenceContext context,
			OscilloscopeRecordSettingsSessionContainer recordSettings,
			OscilloscopeRecordingSessionContainer recording,
			ProgessStatusCommandContainer progressContainer,
			NodesDataStore nodeDataStore,
			string segmentId,
			FieldbusTypeEnum fieldbusType)
		{
			// The locals are declared up front because every one of them is pushed to the context
			// before a wait and popped on resume. That keeps their values across the points where
			// the method returns.
			OsciRecordProgressSubscriber recordProgressSubscriber = default(OsciRecordProgressSubscriber);
			FieldDeviceDataStore fielddevice = default(FieldDeviceDataStore);
			CoroutineCommandWaiter commandWaiter = default(CoroutineCommandWaiter);
			FieldDeviceDataStore measuredFielddevice = default(FieldDeviceDataStore);
			object[] parameters = default(object[]);
			FieldDeviceDataStore[] activeAndPartialFielddevices = default(FieldDeviceDataStore[]);
			int fieldDeviceIndex = default(int);
			string[] recordingArguments = default(string[]);
			FieldDeviceDataStore[] allFielddevices = default(FieldDeviceDataStore[]);
			int resetIndex = default(int);

			// A negative position means the sequence was never started, so this is not a valid
			// entry.
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

			if (context.ExecutionPosition != 0)
			{
				// The pop order is the exact reverse of the push order used before each wait,
				// since the context stack is last in, first out. Adding or reordering a saved
				// local means changing both places.
				resetIndex = (int)context.PopObject();
				allFielddevices = (FieldDeviceDataStore[])context.PopObject();
				recordingArguments = (string[])context.PopObject();
				fieldDeviceIndex = (int)context.PopObject();
				activeAndPartialFielddevices = (FieldDeviceDataStore[])context.PopObject();
				parameters = (object[])context.PopObject();
				measuredFielddevice = (FieldDeviceDataStore)context.PopObject();
				commandWaiter = (CoroutineCommandWaiter)context.PopObject();
				fielddevice = (FieldDeviceDataStore)context.PopObject();
				recordProgressSubscriber = (OsciRecordProgressSubscriber)context.PopObject();
			}

			int position = context.ExecutionPosition;
			// Only positions 0, 1 and 2 have code paths here, so any later position is treated as
			// already finished.
			if (position > 2)
				throw new ExecutionFinishedException();

			if (position == 0)
			{
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
					System.Diagnostics.Debugger.Break();

				// This array is used only for the null check on all five reference arguments.
				parameters = new object[] { recordSettings, recording, progressContainer, nodeDataStore, segmentId };
				DbC.RequireParameterNotNull(this, context, parameters);
				if (!OsciRecordingPossible(nodeDataStore))
				{
					// When there is no device to measure, every field device of the node is marked
					// NotOk with an empty record. The sequence then ends before any subscriber or
					// timer request is created.
					allFielddevices = nodeDataStore.Fielddevice;
					for (resetIndex = 0; resetIndex < allFielddevices.Length; resetIndex++)
					{
						fielddevice = allFielddevices[resetIndex];
						ResetFieldDeviceOsciData(fielddevice);
					}
					context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
					return;
				}
				// The subscriber is sized by the number of devices to measure. Its constructor
				// requires a count above zero, which the check above guarantees.
				recordProgressSubscriber = new OsciRecordProgressSubscriber(
					recording.RecordingState, progressContainer, nodeDataStore.ActiveAndPartiallyMeasuredFieldDevices.Length);
				recording.RecordingProgress.AddListeningSubscriber(recordProgressSubscriber);
				_moduleTimerServer.SynchronizeRequest(context.RequestIdentifier);
				context.Yield();
				// When WaitForResponse returns true, the locals and the original arguments are
				// saved and the method returns to wait for the timer response. Otherwise
				// BreakAfterYield is set and execution continues in this same call.
				if (context.WaitForResponse(1))
				{
					context.PushObject(recordProgressSubscriber);
					context.PushObject(fielddevice);
					context.PushObject(commandWaiter);
					context.PushObject(measuredFielddevice);
					context.PushObject(parameters);
					context.PushObject(activeAndPartialFielddevices);
					context.PushObject(fieldDeviceIndex);
					context.PushObject(recordingArguments);
					context.PushObject(allFielddevices);
					context.PushObject(resetIndex);
					// The sequence parameters are written back so the proxy can pass the same
					// arguments to the implementation when it resumes.
					context.SequenceParameters[0] = recordSettings;
					context.SequenceParameters[1] = recording;
					context.SequenceParameters[2] = progressContainer;
					context.SequenceParameters[3] = nodeDataStore;
					context.SequenceParameters[4] = segmentId;
					context.SequenceParameters[5] = fieldbusType;
					return;
				}
				context.BreakAfterYield = true;
			}

			// Position 2 means the call resumes after a recording command for the device at the
			// restored index. It skips setup and the recording start, and goes straight to
			// evaluation. Positions 0 and 1 run the setup.
			bool recordingStarted = position == 2;
			if (!recordingStarted)
			{
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
					System.Diagnostics.Debugger.Break();

				// The common recording settings are set once per sequence, not per device.
				InitOsciParameters(recordSettings, fieldbusType);
				activeAndPartialFielddevices = nodeDataStore.ActiveAndPartiallyMeasuredFieldDevices;
				fieldDeviceIndex = 0;
			}

			// A resume at position 2 forces one more pass even though the index check alone would
			// also hold. The device list cannot be empty here because of the earlier check.
			while (recordingStarted || fieldDeviceIndex < activeAndPartialFielddevices.Length)
			{
				if (!recordingStarted)
				{
					measuredFielddevice = activeAndPartialFielddevices[fieldDeviceIndex];
					SetOsciMeasurementAmplitude(measuredFielddevice, recordSettings);
					// The trigger is bound to this device's bus address, so each recording
					// captures traffic of one device only.
					recordSettings.C_OSZI_TRIGGER_ADDRESS.TriggerAddress.Value = (ushort)measuredFielddevice.Address;
					// The settings written above only reach the device after Apply. A frozen
					// session is unfrozen first so that Apply can run.
					if (_sessionManager.SessionManager.Frozen)
						_sessionManager.SessionManager.Unfreeze();
					_sessionManager.SessionManager.Apply();
					// The counter moves on before the recording starts, so progress events of this
					// recording fill this device's slot of the bar.
					recordProgressSubscriber.NextFieldDevice(measuredFielddevice.Address);
					commandWaiter = new CoroutineCommandWaiter();
					// The argument array is assigned inline so that it is among the locals saved
					// across the wait.
					commandWaiter.StartCommandAndWaitFinishedRequest(context.RequestIdentifier, recording.StartRecording,
						recordingArguments = new string[] { segmentId });
					context.Yield();
					if (context.WaitForResponse(2))
					{
						context.PushObject(recordProgressSubscriber);
						context.PushObject(fielddevice);
						context.PushObject(commandWaiter);
						context.PushObject(measuredFielddevice);
						context.PushObject(parameters);
						context.PushObject(activeAndPartialFielddevices);
						context.PushObject(fieldDeviceIndex);
						context.PushObject(recordingArguments);
						context.PushObject(allFielddevices);
						context.PushObject(resetIndex);
						context.SequenceParameters[0] = recordSettings;
						context.SequenceParameters[1] = recording;
						context.SequenceParameters[2] = progressContainer;
						context.SequenceParameters[3] = nodeDataStore;
						context.SequenceParameters[4] = segmentId;
						context.SequenceParameters[5] = fieldbusType;
						return;
					}
					context.BreakAfterYield = true;
				}
				// This is cleared so the next pass starts a new recording instead of evaluating
				// again.
				recordingStarted = false;

				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
					System.Diagnostics.Debugger.Break();

				// An unexpected recording state stores an exception as the sequence result and
				// stops the loop. Devices after this one are left untouched.
				if (!EvaluateOsciResult(recording, measuredFielddevice, _resourceManager))
				{
					context.SetSequenceResult(
						new CoDIAException("Invalid oscilloscope recording state: " + recording.RecordingState.Value));
					break;
				}
				fieldDeviceIndex++;
			}
			// This runs both after the last device and after a break, so the subscriber never
			// outlives the sequence.
			recording.RecordingProgress.RemoveListeningSubscriber(recordProgressSubscriber);
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		/// <summary>
		/// The sequence proxy delegate definition.
		/// </summary>
		/// <seealso cref="Sequence_GenerateOsciRecords_Impl_46AB2D60" />
		[SequenceImplementationFound]
		private void Sequence_GenerateOsciRecords_Proxy_46AB2D60(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_GenerateOsciRecords_Impl_46AB2D60(context,
				(OscilloscopeRecordSettingsSessionContainer)parameters[0], 
				(OscilloscopeRecordingSessionContainer)parameters[1], 
				(ProgessStatusCommandContainer)parameters[2], 
				(NodesDataStore)parameters[3],
				(string)parameters[4],
				(FieldbusTypeEnum)parameters[5]);
		}

		/// <summary>
		/// <para>execution function for the GenerateOsciRecords sequence implementation.</para>
		/// </summary>
		/// <param name="context">The sequence context.</param>
		/// <seealso cref="SequenceContext" />
		public void Sequence_GenerateOsciRecords(SequenceContext context, OscilloscopeRecordSettingsSessionContainer recordSettings, OscilloscopeRecordingSessionContainer recording, ProgessStatusCommandContainer progressContainer, NodesDataStore nodeDataStore, string segmentId, FieldbusTypeEnum fieldbusType)
		{
			// A null context starts a fresh sequence, while a disposed context from a finished run
			// is rejected instead of reused.
			SequenceFunction functionDelegate = new SequenceFunction(Sequence_GenerateOsciRecords_Proxy_46AB2D60);
			if (context == null)
				context = new SequenceContext();
			if (context.IsDisposed())
				throw new System.ObjectDisposedException("SequenceContext",
					"Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again."
				);
			context.ContextInformation.SequenceFunction = functionDelegate;
			CoRoutine.ExecuteSequence(context, 
				recordSettings, 
				recording, 
				progressContainer, 
				nodeDataStore, 
				segmentId,
				fieldbusType);
		}

		/// <summary>
		/// Test if the node with has fielddevices to measure
		/// </summary>
		/// <param name="nodeDataStore"></param>
		/// <returns>True if oscilloscope recording is possible at the node.</returns>
		public static bool OsciRecordingPossible(NodesDataStore nodeDataStore)
		{
			DbC.RequireParameterNotNull(typeof(SnapshotOscilloscopeContainer), nodeDataStore);
			return nodeDataStore.ActiveAndPartiallyMeasuredFieldDevices.Length > 0;
		}

		private static void InitOsciParameters(OscilloscopeRecordSettingsSessionContainer recordSettings, FieldbusTypeEnum fieldbusType)
		{
			// The recording is set up as one record with automatic pretrigger, a finite timeout of
			// 40 and a trigger on one address. The trigger events are reset and then set by bus
			// type: the pass-token response for FF, and both request and response for any other
			// type.
			recordSettings.RecordCount.Value = (uint)1;
			recordSettings.C_OSZI_MEASUREMENT.RecordLength.Value = 0;
			recordSettings.C_OSZI_PRETRIGGER.Automatic.Value = true;
			recordSettings.C_OSZI_TIMEOUT.Infinite.Value = false;
			recordSettings.C_OSZI_TIMEOUT.Timeout.Value = (ushort)40;
			recordSettings.C_OSZI_TRIGGER_ADDRESS.AllAdresses.Value = false;
			recordSettings.C_OSZI_TRIGGER_EVENT.ResetToDefault();
			if (fieldbusType == FieldbusTypeEnum.FF)
				recordSettings.C_OSZI_TRIGGER_EVENT.FFPassTokenResponseFromAddress.Value = true;
			else
			{
				recordSettings.C_OSZI_TRIGGER_EVENT.PARequestFromAddress.Value = true;
				recordSettings.C_OSZI_TRIGGER_EVENT.PAResponseFromAddress.Value = true;
			}
		}

		private static void SetOsciMeasurementAmplitude(FieldDeviceDataStore fieldDevice, OscilloscopeRecordSettingsSessionContainer recordSettings)
		{
			// Only range 0 or 1 is chosen. Range 1 is picked when the level is above 95% of range
			// 0's amplitude value. For example, a Max of 1500 gives a level of 0.75, compared
			// against that 95% value.
			double voltageLevel = fieldDevice.D_NODE_SIGNAL_LEVEL.Max / 2000.0; // to Vcc with threshold level

			// Find most sensitive range
			int amplitude = 0;
			double voltageThreshold = OsciRecordAmplitudeEnum.GetAmplitudeValue(amplitude) * 0.95;
			if (voltageLevel > voltageThreshold)
				amplitude = 1;

			recordSettings.C_OSZI_MEASUREMENT.Amplitude.Value = amplitude;
		}

		private static bool EvaluateOsciResult(OscilloscopeRecordingSessionContainer recording, FieldDeviceDataStore fieldDevice, IResourceManager resourceManager)
		{
			DbC.RequireParameterNotNull(typeof(SnapshotOscilloscopeContainer), recording, fieldDevice, resourceManager);
			// A normal finish returns true even if trimming fails; the device is then marked
			// Invalid. A trigger timeout returns true with NoSignal. Every other state marks the
			// device NotOk and returns false, which ends the sequence.
			if (recording.RecordingState.Value == OsciRecordingState.Finished /*Normal finish*/)
			{
				OscilloscopeData osciData = recording.RecordingData.Value.CreateOscilloscopeData(resourceManager);
				// The raw recorded samples are loaded into the oscilloscope data built from the
				// recording description before trimming and serialization.
				osciData.SetData(recording.RecordedData.Value);
				if (TrimToTrigger(osciData))
				{
					fieldDevice.OsciRecordState = OsciRecordState.Ok;
					XmlDocument xmlDoc = new XmlDocument();
					osciData.SaveToXml(xmlDoc);
					fieldDevice.OsciRecord = xmlDoc.OuterXml;
				}
				else
				{
					fieldDevice.OsciRecordState = OsciRecordState.Invalid;
					fieldDevice.OsciRecord = string.Empty;
				}
				return true;
			}
			else if (recording.RecordingState.Value == OsciRecordingState.Error && 
				recording.RecordingError.Value == OsciRecordingError.ErrorTriggerTimeout)
			{
				// No signal for trigger was catched
				fieldDevice.OsciRecordState = OsciRecordState.NoSignal;
				fieldDevice.OsciRecord = string.Empty;
				return true;
			}
			ResetFieldDeviceOsciData(fieldDevice);
			return false;
		}

		private static bool TrimToTrigger(OscilloscopeData osciData)
		{
			// A missing trigger position (NaN) or one outside the recorded time range means there
			// is no point to trim around.
			if (double.IsNaN(osciData.TriggerPosition) ||
				!osciData.IsValidTime(osciData.TriggerPosition))
				return false;

			Analyser l2Analyser = new Analyser(new OscilloscopeDataStore(osciData));
			if (!l2Analyser.ParsingSuccessful)
			{
				Log.Debug(typeof(SnapshotOscilloscopeContainer), "Analysis of osci record failed");
				return false;
			}

			AnalysisOutputData shortData = l2Analyser.GetL2ShortDataWithFullLength();
			// Find first section before trigger
			int section = shortData.StartTimes.Length - 1;
			for (; section >= 0; section--)
				if (shortData.StartTimes[section] < osciData.TriggerPosition)
					break;
			if (section < 0)
			{
				Log.Debug(typeof(SnapshotOscilloscopeContainer), "No trigger point found in osci record");
				return false;
			}

			double startTime = shortData.StartTimes[section];
			double endTime = startTime + shortData.SectionWidths[section];
			// The cut keeps 0.128 before the section start and 0.192 after its end, each clamped
			// into the valid time range. For example, a start of 10.0 with a width of 2.0 keeps
			// 9.872 to 12.192.
			double startCut = osciData.EnsureValidTime(startTime - 0.128);
			double endCut = osciData.EnsureValidTime(endTime + 0.192);
			osciData.CutData((int)osciData.TimeToIndex(startCut), (int)osciData.TimeToIndex(endCut), false);
			return true;
		}

		private static void ResetFieldDeviceOsciData(FieldDeviceDataStore fd)
		{
			fd.OsciRecordState = OsciRecordState.NotOk;
			fd.OsciRecord = string.Empty;
		}

		#endregion

		#region OsciRecordProgressSubscriber

		/// <summary>
		/// The subscriber is attached to the recording progress object. It maps the trigger and
		/// recording phases of the current device into that device's equal share of a 0 to 100 bar.
		/// </summary>
		private class OsciRecordProgressSubscriber : ISyncSubscriber
		{
			private readonly GenericNonExtendableEnumerationDataObject<OsciRecordingState> _recordingState;
			private readonly ProgessStatusCommandContainer _progressContainer;
			private readonly uint _countFieldDevices;
			private uint _currentCount;

			public OsciRecordProgressSubscriber(
				GenericNonExtendableEnumerationDataObject<OsciRecordingState> recordingState,
				ProgessStatusCommandContainer progressContainer, int countFieldDevices)
			{
				DbC.RequireParameterNotNull(this, recordingState, progressContainer);
				// A count above zero protects the divisions in ChangedIndication.
				DbC.Require(this, countFieldDevices > 0, "Parameter countFieldDevices has to be > 0");
				_recordingState = recordingState;
				_progressContainer = progressContainer;
				_countFieldDevices = (uint)countFieldDevices;

				Reset();
			}

			private void Reset()
			{
				_currentCount = 0;
				// The bar is reset to a determinate range of 0 to 100 with no status text.
				_progressContainer.Progress.IsMarquee = false;
				_progressContainer.Progress.Value = 0;
				_progressContainer.Progress.Max = 100;
				_progressContainer.Status.ResetToDefault();
			}

			public void NextFieldDevice(byte address)
			{
				++_currentCount;

				_progressContainer.Status.Value = _progressContainer.Progress.Label =
					new LocalizedStringValue("Briririx.Adm.DeviceModel", "Commissioning.OsciRecordsProgress",
						"1e84236d-84d6-433b-8a1d-51b8873a95ab",
						"Recording oscilloscope data of field device address {0}.",
						"Default description of the osci progress bar.",
						address);
			}

			public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
			{
				// Events that arrive before the first NextFieldDevice call, or that do not report
				// a value change, are ignored.
				if (_currentCount > 0 && reason.ValueChanged)
				{
					U32DataObject progress = sender as U32DataObject;
					uint percentageTrigger = 0;
					uint percentageRecording = 0;
					switch (_recordingState.Value)
					{
						case OsciRecordingState.WaitForTrigger:
							percentageTrigger = progress.Value * 100 / progress.Max;
							break;

						case OsciRecordingState.Recording:
							percentageRecording = progress.Value * 100 / progress.Max;
							break;
					}
					// Once recording progress appears, the trigger phase counts as complete. The
					// trigger phase then weighs 10% and recording 90%. For example, recording at
					// 50% gives (100*10 + 50*90)/100 = 55.
					if (percentageTrigger == 0 && percentageRecording > 0)
						percentageTrigger = 100;
					uint percentageAll = (percentageTrigger * 10 + percentageRecording * 90) / 100;

					// The share uses integer division. With Max 100, 4 devices and the second
					// device at 55, the value is 100/4*1 + 55/4 = 25 + 13 = 38. With 3 devices,
					// each share is 33, so the last device reaches 99.
					uint percentageValue = _progressContainer.Progress.Max / _countFieldDevices * (_currentCount - 1) +
						percentageAll / _countFieldDevices;

					// The value is clamped so it never exceeds the bar maximum.
					_progressContainer.Progress.Value = Math.Min(percentageValue, _progressContainer.Progress.Max);
				}
			}
		}
		#endregion
	}
}
