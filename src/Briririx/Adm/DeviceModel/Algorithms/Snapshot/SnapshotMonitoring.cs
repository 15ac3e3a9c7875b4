/*
 * Runs one monitoring or snapshot pass as a resumable sequence on the CoRoutine framework.
 * Sequence_DoMonitoring hands the proxy and the mode flag to CoRoutine.ExecuteSequence, and each
 * time the implementation resumes it uses the context's ExecutionPosition to continue. The
 * implementation polls every 10 ms until cancelled or until all subscribed data objects are
 * device-synchronized. It then runs a child SnapshotEntryFiller sequence and maps the child's
 * result onto its own. The contracts require _subscribedDataObjects to be non-null while a pass
 * runs and null at disposal, which their messages tie to BeginMonitoring and EndMonitoring, so
 * calls go BeginMonitoring, one or more passes, EndMonitoring, then Dispose.
 */
using System;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using PrireLin.Services.Infrastructure.ModuleTimerService;

namespace Briririx.Adm.DeviceModel.Algorithms.Snapshot
{

	/// <summary>
	/// Algorithm for device online monitoring.
	/// It waits until the subscribed device parameters are synchronized and then
	/// collects snapshot or monitoring data with the SnapshotEntryFiller algorithm.
	/// </summary>
	public class SnapshotMonitoring : SnapshotCollectingBase
	{
		/// <summary>
		/// Filler started by the latest pass, kept so Cancel can forward to it; it is set to null
		/// again whenever a pass starts at position 0.
		/// </summary>
		private SnapshotEntryFiller _currentSnapshotFiller;
		/// <summary>
		/// Set by Cancel and cleared at the start of each pass; the wait loop polls it, and the end
		/// of the pass turns it into a cancellation result.
		/// </summary>
		private bool _cancelSnapshot;
		/// <summary>
		/// Stays true until a filler pass succeeds, and is then false for all later passes; only
		/// monitoring mode passes it on, because snapshot mode always passes true.
		/// </summary>
		private bool _initial = true;

		public SnapshotMonitoring(int segmentId, Briririx.Adm.DeviceModel.SystemOnlineDeviceModelBase system, IModuleTimerServer timerServer, int monitoringDelay, int nodeTimeout, int snapshotDelay) : base(segmentId, system, timerServer, monitoringDelay, nodeTimeout, snapshotDelay)
		{

		}

		/// <summary>
		/// Only checks the EndMonitoring contract when disposing is true; no other cleanup happens
		/// here.
		/// </summary>
		public override void Dispose(bool disposing)
		{
			if(disposing)
				DbC.Assert(this, _subscribedDataObjects == null, "EndMonitoring shall be called before ending SnapshotMonitoring", null);
		}

		public void BeginMonitoring()
		{
			ActivateDeviceParameters();
		}

		public void EndMonitoring()
		{
			DeactivateDeviceParameters();
		}

		/// <summary>
		/// Sets the flag before forwarding, so a pass that is still in the synchronization wait
		/// stops even if no filler exists yet.
		/// </summary>
		public void Cancel()
		{
			_cancelSnapshot = true;
			if(_currentSnapshotFiller != null)
				_currentSnapshotFiller.Cancel();
		}

		/// <summary>
		/// Sequence that waits for synchronized device parameters and collects snapshot or monitoring data.
		/// </summary>
		public void Sequence_DoMonitoring(SequenceContext context, bool snapshotMode)
		{
			SequenceFunction sequenceFunction = new SequenceFunction(Sequence_DoMonitoring_Proxy_C6AA42E4);
			// A null context starts a fresh run, while a disposed one is rejected because its
			// sequence has already finished.
			if(context == null)
				context = new SequenceContext();

			if(context.IsDisposed())
				throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

			context.ContextInformation.SequenceFunction = sequenceFunction;
			CoRoutine.ExecuteSequence(context, new object[] { snapshotMode });
		}

		[SequenceImplementationFound()]
		private void Sequence_DoMonitoring_Proxy_C6AA42E4(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_DoMonitoring_Impl_C6AA42E4(context, (bool)parameters[0]);
		}

		/// <summary>
		/// Resume points are 0 (fresh start), 1 (after a 10 ms delay), 2 (after the snapshot child)
		/// and 3 (after the monitoring child); on positions above 0 the start time saved by
		/// SuspendForResponse is popped back.
		/// </summary>
		private void Sequence_DoMonitoring_Impl_C6AA42E4(SequenceContext context, bool snapshotMode)
		{
			// local variables
			System.DateTime _executionStart = default(System.DateTime);
			int position = context.ExecutionPosition;

			// inspect execution position
			if(position < 0)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();

			// set execution state
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

			// Initialization of local variables after execution interruption
			if(position > 0)
				_executionStart = (System.DateTime)context.PopObject();

			if(position > 3)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();

			bool snapshotEntryRunning = position >= 2;
			if(position <= 1)
			{
				if(position == 0)
				{
					BreakIfRequested(context);

					DbC.Require(this, _system.UIMode_.Enabled_.Value, "UI-Mode shall be enabled before Sequence_DoMonitoring() is called!");
					DbC.Require(this, _subscribedDataObjects != null, "BeginMonitoring shall be called before Sequence_DoMonitoring() is called!");
					_currentSnapshotFiller = null;
					_cancelSnapshot = false;
				}

				// When resuming at position 1 the delay has just been answered, so the first loop
				// turn skips requesting another; a fresh start always waits at least one 10 ms
				// delay before the first check.
				bool delayAnswered = position == 1;
				do
				{
					if(!delayAnswered)
					{
						_moduleTimerServer.DelayRequest(context.RequestIdentifier, System.TimeSpan.FromMilliseconds(10));
						if(SuspendForResponse(context, 1, _executionStart, snapshotMode))
							return;
					}
					delayAnswered = false;
					BreakIfRequested(context);
				}
				while(_cancelSnapshot == false && AreAllDataObjectsDeviceSynchronized(_subscribedDataObjects) == false);

				if(_cancelSnapshot == false)
				{
					if(snapshotMode == true)
					{
						// Snapshot running
						_currentSnapshotFiller = new SnapshotEntryFiller(_nodeTimeout);
						_currentSnapshotFiller.Sequence_DoSnapshotEntry(context.NewChild(), _snapshotDelay, true, true, _system, _segmentId, _moduleTimerServer);
						if(SuspendForResponse(context, 2, _executionStart, snapshotMode))
							return;
					}
					else
					{
						// Monitoring running
						_currentSnapshotFiller = new SnapshotEntryFiller(_nodeTimeout);
						_currentSnapshotFiller.Sequence_DoSnapshotEntry(context.NewChild(), _monitoringDelay, _initial, false, _system, _segmentId, _moduleTimerServer);
						if(SuspendForResponse(context, 3, _executionStart, snapshotMode))
							return;
					}
					snapshotEntryRunning = true;
				}
			}

			// Positions 2 and 3 land here directly; a failed child result is copied to this
			// sequence and ends it at once.
			if(snapshotEntryRunning)
			{
				BreakIfRequested(context);

				if(context.ExecutionResult.Result.IsSuccessful())
					_initial = false;
				else
				{
					context.SetSequenceResult(context.ExecutionResult.Result);
					context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
					return;
				}
			}

			// A cancel that arrives before the filler starts skips the child, so the result is
			// only this timestamped exception.
			if(_cancelSnapshot)
				context.SetSequenceResult(new BrinoLin.Infrastructure.Exceptions.CoDIAException("Snapshot canceled: " + System.DateTime.Now.ToString("HH:mm:ss,ffff")) );

			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		private static void BreakIfRequested(SequenceContext context)
		{
			if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				System.Diagnostics.Debugger.Break();
		}

		/// <summary>
		/// Yields and records the resume position; if WaitForResponse returns true, the saved start
		/// time and mode are stored and the caller returns, otherwise BreakAfterYield is set and
		/// execution continues in place.
		/// </summary>
		private static bool SuspendForResponse(SequenceContext context, int position, System.DateTime executionStart, bool snapshotMode)
		{
			context.Yield();
			if(context.WaitForResponse(position))
			{
				context.PushObject(executionStart);
				context.SequenceParameters[0] = snapshotMode;
				return true;
			}
			context.BreakAfterYield = true;
			return false;
		}

	}
}
