using System;
using System.Diagnostics;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using Briririx.Adm.DeviceModel.Algorithms.Snapshot;
using PrireLin.Frameworks.DataObjects;
using PrireLin;
using System.Collections;

namespace Briririx.Adm.DeviceModel.Container.DmaSystem
{
    /// <summary>
    /// Container for monitoring tasks running in UI-Mode on SERVER and CLIENT
    /// </summary>
    [DeviceModelOnlyContainer]
    public class MonitoringOnlineDeviceModelContainer : DataObjectContainerBase
    {
        #region Event interface

        /// <summary>
        /// Fires when a new entry in the snapshot value store is in place. The fired event may be observed in UI like the topology tree.
        /// </summary>
        public event SnapshotEntryDelegate SnapshotEntryEvent;

        /// <summary>
        /// Delegate for events fired when a new entry in the snapshot value store is in place.
        /// The fired event may be observed in UI like the topology tree.
        /// </summary>
        /// <param name="context">SequenceContext that was provided via initialization</param>
        /// <param name="entry">New snapshot value store entry</param>
        public delegate void SnapshotEntryDelegate(SequenceContext context, SnapshotEntry entry);

        #endregion

		#region Attributes
		[NoConstraints]
        public BooleanDataObject SnapshotMode;
        #endregion
        
        private IModuleTimerServer _moduleTimerServer;
        private SnapshotMonitoring _snapshotMonitoring;
        private bool _connected;
        private SystemOnlineDeviceModelBase _systemOnlineDeviceModelBase;
        private bool _killMonitoring;
        private bool _sequenceMonitoringActive;
        private bool _requestSnapshotMode;
        private string _sequenceDomain;

        private int _monitoringDelay;
        private int _nodeTimeout;
        private int _snapshotDelay;

        #region IDataObjectContainer Members

        /// <summary>
        /// Configure the online server application
        /// </summary>
        public override void Initialize(IDictionary initData)
        {
			// Both keys must be present with the right type; the "as" casts give null otherwise
			// and the contract checks below reject that.
			_sequenceDomain = initData["SequenceDomain"] as string;
            _moduleTimerServer = initData["ModuleTimerServer"] as IModuleTimerServer;
            DbC.RequireMemberNotNull(this, _sequenceDomain);
            DbC.RequireMemberNotNull(this, _moduleTimerServer);

            // Direct casts throw if a key is missing or not an int; zero or negative delays are
            // rejected right after.
            _snapshotDelay = (int)initData["SnapshotDelay"];
            _monitoringDelay = (int)initData["MonitoringDelay"];
            _nodeTimeout = (int)initData["NodeTimeout"];

            DbC.Require(this, _snapshotDelay > 0, "Snapshot delay not set");
            DbC.Require(this, _monitoringDelay > 0, "Monitoring delay not set");
            DbC.Require(this, _nodeTimeout > 0, "Node timeout delay not set");

            // Base initialization runs last because it relies on the sequence domain already being
            // set.
            base.Initialize(initData); // this._sequenceDomain must be set before executing base class bevahior 
        }

        #endregion

        #region Properties

        public SystemOnlineDeviceModelBase SystemOnlineDeviceModel
        {
            get { return _systemOnlineDeviceModelBase; }
            set { _systemOnlineDeviceModelBase = value; }
        }

        #endregion

        #region Communication state indication

        /// <summary>
        /// Only sets the flag; the monitoring loop picks it up on its next pass.
        /// </summary>
        public void ConnectedIndication()
        {
            _connected = true;
        }

        public void DisconnectedIndication()
        {
            _connected = false;
            // Snapshot mode cannot outlive the connection, so a pending request and the active
            // mode are dropped together.
            CancelSnapshot();
        }

        #endregion

        #region Monitoring Infrastructure

        public void StartMonitoringSequence()
        {
            // Guards against starting a second loop over the same snapshot monitoring state.
            if (_sequenceMonitoringActive)
                return;

            // start monitoring
            Sequence_Monitoring(new SequenceContext(_sequenceDomain));
        }

		public void CancelSnapshot()
        {
			_requestSnapshotMode = false;
        	SnapshotMode.Value = false;

			if (_snapshotMonitoring != null)
            	_snapshotMonitoring.Cancel();
        }

#if COROUTINE_COMPILER_INPUT_FORM
		[SequenceImplementation]
		public void Sequence_RequestSnapshotMode(SequenceContext context)
		{
			// Requires the UI mode to be locked so the segment cannot change while snapshot mode
			// is in use.
			DbC.Require(this, _systemOnlineDeviceModelBase.UIMode_.Locked_.Value, "UI-Mode shall be locked before requesting Snapshot mode!");
			// The monitoring loop consumes this request and sets SnapshotMode; this sequence
			// blocks, polling every 100 ms, until that happens, the request is dropped or the
			// monitoring loop is not running.
			_requestSnapshotMode = true;

			// wait until the monitoring sequence has switched to snapshot mode
			while (!SnapshotMode.Value && _requestSnapshotMode && _sequenceMonitoringActive)
				context.Wait(100);

			// a request that was not consumed is not left pending for a later loop
			_requestSnapshotMode = false;
		}

        [SequenceImplementation]
        public void Sequence_ReleaseSnapshotMode(SequenceContext context)
        {
			// A request that the loop has not yet consumed keeps snapshot mode on.
			if(!_requestSnapshotMode)
				SnapshotMode.Value = false;
        }

        /// <summary>
        /// Monitoring sequence implementation.
        /// </summary>
        [SequenceImplementation]
        private void Sequence_Monitoring(SequenceContext context)
        {
            SnapshotEntry snapshotEntry;
            Delegate handlerDelegate;
            Delegate[] eventHandlers;
            int handlerIndex;
            object[] parameters;

            // Set before the loop so StartMonitoringSequence and Sequence_KillMonitoring see the
            // loop as running.
            _sequenceMonitoringActive = true;
            _killMonitoring = false;
            while (!_killMonitoring)
            {
                /* Start new snapshot monitoring */
                if (_snapshotMonitoring == null)
                {
                    // create the snapshot-monitoring process only if:
                    // device is connected and UI-Mode is enabled
                    if (_connected && _systemOnlineDeviceModelBase.UIMode_.Enabled_.Value)
                    {
                        // A new monitor is bound to the segment selected at this moment; a later
                        // segment change ends it at the bottom of the loop.
                        _snapshotMonitoring = new SnapshotMonitoring(_systemOnlineDeviceModelBase.UIMode_.SegmentId_.Value,
                            _systemOnlineDeviceModelBase, _moduleTimerServer, _monitoringDelay, _nodeTimeout, _snapshotDelay);
                        _snapshotMonitoring.BeginMonitoring();
                        // Restarts the pass so the new monitor is used under the connection check
                        // below.
                        continue;
                    }
                    else
                    {   // wait until UI-Mode is started
                        context.Wait(100);
                        continue;
                    }
                }

                if (_connected)
                {
					if(_requestSnapshotMode)
					{
						// The request is cleared before the mode is set, so each request switches
						// the mode on once and releases Sequence_RequestSnapshotMode.
						_requestSnapshotMode = false;
						SnapshotMode.Value = true;
						context.Synchronize();
					}

                    /* Execute snapshot monitoring step */
                    context.Call(_snapshotMonitoring.Sequence_DoMonitoring, SnapshotMode.Value);

					// A failed step is only logged; the loop keeps running and tries again on the
					// next pass.
					if (context.ExecutionResult.Result.IsSuccessful())
					{
						snapshotEntry = (SnapshotEntry) context.ExecutionResult.Result.ToObject();

						/* Fire snapshot event */
						if (SnapshotEntryEvent != null)
						{
							// Handlers are called one by one so that each gets its own child
							// context and its own clone of the entry, and the sequence yields
							// between them.
							eventHandlers = SnapshotEntryEvent.GetInvocationList();

							for (handlerIndex = 0; handlerIndex < eventHandlers.Length; handlerIndex++)
							{
								handlerDelegate = eventHandlers[handlerIndex];

								// call the defined observer
								parameters = new object[] {context.NewChild(), snapshotEntry.Clone()};
								handlerDelegate.DynamicInvoke(parameters);
								context.Yield();
							}
						}
					}
                    else
                    {
                        Log.Debug(this, context.ExecutionResult.Result.ResponseCode.ToString());
                    }

                }
                else
                {
                    // no connection established -> delay and check again
                    context.Wait(100);
                }
    
                /* Abort monitoring sequence for that segment if UI mode is stopped, the UI mode is connected to 
                   a different segment or the execution should be aborted for any reason */
                if (_killMonitoring || _systemOnlineDeviceModelBase.UIMode_.SegmentId_.Value != _snapshotMonitoring.SegmentId ||
                    !_systemOnlineDeviceModelBase.UIMode_.Enabled_.Value)
                {
                    // Ending here also covers a kill request; the loop condition then stops the
                    // outer loop.
                    _snapshotMonitoring.EndMonitoring();
                    _snapshotMonitoring = null;
                }
            }
            // Reset only after the loop has ended; Sequence_KillMonitoring polls this flag to know
            // when shutdown is done.
            _sequenceMonitoringActive = false;
        }

        /// <summary>
        /// Monitoring stop sequence implementation 
        /// </summary>
        [SequenceImplementation]
        public void Sequence_KillMonitoring(SequenceContext context)
        {
            DateTime t1, t2;
            TimeSpan offset;

            t1 = DateTime.Now;

            /* this is for monitorVariable commands in UI mode (with register listeners) or 
             * when adding register listeners in UI mode (more or less continuous request/ response cycle)
             */
            // wait until all sinks and register listeners are unregistered 
            if (SnapshotEntryEvent != null &&
                SnapshotEntryEvent.GetInvocationList().Length > 0)
            {
                // Handlers still registered are only logged; they do not hold up shutdown.
                Log.Debug(this, SnapshotEntryEvent.GetInvocationList().Length + " event handlers are still registered");
            }

            // Keeps setting the kill flag and cancelling until the loop reports that it has
            // stopped, checking every 10 ms; if the loop never started, it returns at once.
            while (_sequenceMonitoringActive)
            {
                _killMonitoring = true;

                // release snapshot-monitoring immediately, when active
                if (_snapshotMonitoring != null)
                    _snapshotMonitoring.Cancel();

                // and delay
                context.Wait(10);
            }

            t2 = DateTime.Now;
            offset = t2.Subtract(t1);
            Log.Debug(this, "Sequence_KillMonitoring Duration [ms]: " + offset.TotalMilliseconds);
        }

#else
		[SequenceImplementation]
		public void Sequence_RequestSnapshotMode(SequenceContext context)
		{
			CoRoutine.ExecuteSequenceFunction(context, Sequence_RequestSnapshotMode_Steps(context));
		}

		/// <summary>
		/// Step form of Sequence_RequestSnapshotMode: each wait a delay of the module timer.
		/// </summary>
		private IEnumerable Sequence_RequestSnapshotMode_Steps(SequenceContext context)
		{
			// Requires the UI mode to be locked so the segment cannot change while snapshot mode
			// is in use.
			DbC.Require(this, _systemOnlineDeviceModelBase.UIMode_.Locked_.Value, "UI-Mode shall be locked before requesting Snapshot mode!");
			// The monitoring loop consumes this request and sets SnapshotMode; this sequence
			// waits, polling every 100 ms, until that happens, the request is dropped or the
			// monitoring loop is not running.
			_requestSnapshotMode = true;

			// wait until the monitoring sequence has switched to snapshot mode
			while (!SnapshotMode.Value && _requestSnapshotMode && _sequenceMonitoringActive)
			{
				_moduleTimerServer.DelayRequest(context.RequestIdentifier, TimeSpan.FromMilliseconds(100));
				yield return context.WaitForResponse();
			}

			// a request that was not consumed is not left pending for a later loop
			_requestSnapshotMode = false;
		}

        [SequenceImplementation]
        public void Sequence_ReleaseSnapshotMode(SequenceContext context)
        {
			CoRoutine.ExecuteSequenceFunction(context, delegate
			{
				// A request that the loop has not yet consumed keeps snapshot mode on.
				if(!_requestSnapshotMode)
					SnapshotMode.Value = false;
			});
        }

        /// <summary>
        /// Monitoring sequence implementation.
        /// </summary>
        [SequenceImplementation]
        private void Sequence_Monitoring(SequenceContext context)
        {
            CoRoutine.ExecuteSequenceFunction(context, Sequence_Monitoring_Steps(context));
        }

        /// <summary>
        /// Step form of the monitoring loop: each wait (a delay of the module timer, the monitoring
        /// step, an observer of the entry) yields, so the loop runs beside the sequence that started it.
        /// </summary>
        private IEnumerable Sequence_Monitoring_Steps(SequenceContext context)
        {
            SnapshotEntry snapshotEntry;
            Delegate handlerDelegate;
            Delegate[] eventHandlers;
            int handlerIndex;
            object[] parameters;

            // Set before the loop so StartMonitoringSequence and Sequence_KillMonitoring see the
            // loop as running.
            _sequenceMonitoringActive = true;
            _killMonitoring = false;
            // (so also where a monitor cannot begin: without the segment planner's catalogue the
            // loop ends, and a kill waiting for it ends too)
            try
            {
            while (!_killMonitoring)
            {
                /* Start new snapshot monitoring */
                if (_snapshotMonitoring == null)
                {
                    // create the snapshot-monitoring process only if:
                    // device is connected and UI-Mode is enabled
                    if (_connected && _systemOnlineDeviceModelBase.UIMode_.Enabled_.Value)
                    {
                        // A new monitor is bound to the segment selected at this moment; a later
                        // segment change ends it at the bottom of the loop. One that cannot begin (no
                        // PFSegPlan.DAT) ends the loop, also where its step runs in the port's activation (the
                        // device already connected), and is not kept for the next loop, which it would fail.
                        SnapshotMonitoring monitoring = new SnapshotMonitoring(_systemOnlineDeviceModelBase.UIMode_.SegmentId_.Value,
                            _systemOnlineDeviceModelBase, _moduleTimerServer, _monitoringDelay, _nodeTimeout, _snapshotDelay);
                        try
                        {
                            monitoring.BeginMonitoring();
                        }
                        catch (Exception exception)
                        {
                            Log.Error(this, "The monitoring cannot begin", exception);
                            yield break;
                        }
                        _snapshotMonitoring = monitoring;
                        // Restarts the pass so the new monitor is used under the connection check
                        // below.
                        continue;
                    }
                    else
                    {   // wait until UI-Mode is started
                        _moduleTimerServer.DelayRequest(context.RequestIdentifier, TimeSpan.FromMilliseconds(100));
                        yield return context.WaitForResponse();
                        continue;
                    }
                }

                if (_connected)
                {
					if(_requestSnapshotMode)
					{
						// The request is cleared before the mode is set, so each request switches
						// the mode on once and releases Sequence_RequestSnapshotMode.
						_requestSnapshotMode = false;
						SnapshotMode.Value = true;
					}

                    /* Execute snapshot monitoring step */
                    _snapshotMonitoring.Sequence_DoMonitoring(context.NewChild(), SnapshotMode.Value);
                    yield return context.WaitForResponse();

					// A failed step is only logged; the loop keeps running and tries again on the
					// next pass.
					if (context.ExecutionResult.Result.IsSuccessful())
					{
						snapshotEntry = (SnapshotEntry) context.ExecutionResult.Result.ToObject();

						/* Fire snapshot event */
						if (SnapshotEntryEvent != null)
						{
							// Handlers are called one by one so that each gets its own child
							// context and its own clone of the entry, and the sequence yields
							// between them.
							eventHandlers = SnapshotEntryEvent.GetInvocationList();

							for (handlerIndex = 0; handlerIndex < eventHandlers.Length; handlerIndex++)
							{
								handlerDelegate = eventHandlers[handlerIndex];

								// call the defined observer
								parameters = new object[] {context.NewChild(), snapshotEntry.Clone()};
								handlerDelegate.DynamicInvoke(parameters);
								yield return context.WaitForResponse();
							}
						}
					}
                    else
                    {
                        Log.Debug(this, context.ExecutionResult.Result.ResponseCode.ToString());
                    }

                }
                else
                {
                    // no connection established -> delay and check again
                    _moduleTimerServer.DelayRequest(context.RequestIdentifier, TimeSpan.FromMilliseconds(100));
                    yield return context.WaitForResponse();
                }
    
                /* Abort monitoring sequence for that segment if UI mode is stopped, the UI mode is connected to 
                   a different segment or the execution should be aborted for any reason */
                if (_killMonitoring || _systemOnlineDeviceModelBase.UIMode_.SegmentId_.Value != _snapshotMonitoring.SegmentId ||
                    !_systemOnlineDeviceModelBase.UIMode_.Enabled_.Value)
                {
                    // Ending here also covers a kill request; the loop condition then stops the
                    // outer loop.
                    _snapshotMonitoring.EndMonitoring();
                    _snapshotMonitoring = null;
                }
            }
            }
            finally
            {
            // Reset only after the loop has ended; Sequence_KillMonitoring polls this flag to know
            // when shutdown is done.
            _sequenceMonitoringActive = false;
            }
        }

        /// <summary>
        /// Monitoring stop sequence implementation 
        /// </summary>
        [SequenceImplementation]
        public void Sequence_KillMonitoring(SequenceContext context)
        {
            CoRoutine.ExecuteSequenceFunction(context, Sequence_KillMonitoring_Steps(context));
        }

        /// <summary>
        /// Step form of Sequence_KillMonitoring: each wait a delay of the module timer.
        /// </summary>
        private IEnumerable Sequence_KillMonitoring_Steps(SequenceContext context)
        {
            DateTime t1, t2;
            TimeSpan offset;

            t1 = DateTime.Now;

            /* this is for monitorVariable commands in UI mode (with register listeners) or 
             * when adding register listeners in UI mode (more or less continuous request/ response cycle)
             */
            // wait until all sinks and register listeners are unregistered 
            if (SnapshotEntryEvent != null &&
                SnapshotEntryEvent.GetInvocationList().Length > 0)
            {
                // Handlers still registered are only logged; they do not hold up shutdown.
                Log.Debug(this, SnapshotEntryEvent.GetInvocationList().Length + " event handlers are still registered");
            }

            // Keeps setting the kill flag and cancelling until the loop reports that it has
            // stopped, checking every 10 ms; if the loop never started, it returns at once.
            while (_sequenceMonitoringActive)
            {
                _killMonitoring = true;

                // release snapshot-monitoring immediately, when active
                if (_snapshotMonitoring != null)
                    _snapshotMonitoring.Cancel();

                // and delay
                _moduleTimerServer.DelayRequest(context.RequestIdentifier, TimeSpan.FromMilliseconds(10));
                yield return context.WaitForResponse();
            }

            t2 = DateTime.Now;
            offset = t2.Subtract(t1);
            Log.Debug(this, "Sequence_KillMonitoring Duration [ms]: " + offset.TotalMilliseconds);
        }
#endif
        #endregion
    }
}
