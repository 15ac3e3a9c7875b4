/*
 * Builds one SnapshotEntry for a single segment by polling the online device model in a coroutine
 * instead of reading it once. Sequence_DoSnapshotEntry can first reset the nodes' measured bits,
 * then loops every 100 ms. Each pass refreshes the list of nodes to measure from NODES_SHORT_LIST
 * and copies each node through GatherNodeData once it is synchronized, or marks it invalid after
 * the node timeout. Each time the minimum cycle time elapses, the pass also copies system and
 * segment data and the end counter values. The snapshot, both node lists, both timer start times,
 * the mobile flag and the cancel flag are shared by all helpers and are reset at the start of each
 * run, so an instance serves one run at a time. When the loop ends, segment-wide levels are
 * derived from the valid nodes and the finished snapshot becomes the sequence result.
 */
using System;
using System.Collections;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.Container.DmaSegment;
using Briririx.DataTypes;
using Briririx.DataTypes.Snapshot;
using Briririx.DataTypes.Snapshot.QualityAnalyser;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.Infrastructure.ModuleTimerService;

namespace Briririx.Adm.DeviceModel.Algorithms.Snapshot
{
    /// <summary>
    /// Fills a snapshot entry
    /// </summary>
    public class SnapshotEntryFiller
    {
        /// <summary>
        /// Set by Cancel and read once per loop pass. It is cleared at the start of every run, so a
        /// Cancel issued before a run starts has no effect on that run.
        /// </summary>
        bool _cancel;
        /// <summary>
        /// Copied from system.General.IsMobile at the start of a run. When true, inactive
        /// configured nodes are not listed, and board, supply voltage, module, alarm and current
        /// data are not read.
        /// </summary>
        bool _isMobile;
        /// <summary>
        /// Milliseconds a run may go without any node becoming synchronized before every node still
        /// pending is marked invalid.
        /// </summary>
        readonly int _nodeTimeout;
        /// <summary>
        /// Restarted before the loop and after each successful node read, so the node timeout
        /// measures idle time since the last successful node, not the total run time.
        /// </summary>
        DateTime _nodeTimerStartTime;
        /// <summary>
        /// Restarted before the loop and after each system and segment gathering; it is compared
        /// with the minimum cycle time on every pass.
        /// </summary>
        DateTime _segmentTimerStartTime;
        /// <summary>
        /// The entry being filled. A new SnapshotEntry replaces it at the start of each run, and it
        /// is handed out as the sequence result at the end.
        /// </summary>
        SnapshotEntry _snapshot;
        /// <summary>
        /// Addresses to measure in this run, in NODES_SHORT_LIST order. It only grows during a run:
        /// addresses are added on each pass and never removed until the run ends.
        /// </summary>
        readonly ArrayList _nodeList = new ArrayList();
        /// <summary>
        /// Addresses from _nodeList that are done, either read successfully or marked invalid.
        /// AllNodesHandled compares its count with the count of _nodeList.
        /// </summary>
        readonly ArrayList _nodesMeasuredList = new ArrayList();


        /// <summary> Creates an instance of SnapshotEntryFiller </summary>
        public SnapshotEntryFiller(int nodeTimeout)
        {
            // Zero is allowed. With a timeout of 0, the first pass after the 100 ms delay already
            // finds the timeout exceeded, so every node not yet measured is marked invalid at
            // once.
            DbC.Require(this, nodeTimeout >= 0, "Node timeout shall be greater than or equal to 0.");

            // Fixed for the lifetime of the instance, unlike the minimum cycle time, which is
            // passed to each run.
            _nodeTimeout = nodeTimeout;
        }


        /// <summary> Cancels a running snapshot entry </summary>
        public void Cancel()
        {
            // Only sets a flag. The running sequence notices it at its next pass, after at most
            // one 100 ms delay, and ends with a Canceled error result instead of a snapshot.
            _cancel = true;
        }

        
        /// <summary>
        /// Coroutine that fills and returns the snapshot for segmentId. It suspends at each Yield
        /// and ends in one of three ways: with the snapshot as its result, with an error result on
        /// cancel or lost short-list synchronization, or by returning early when WaitForResponse
        /// reports true.
        /// </summary>
        [BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine()]
        public void Sequence_DoSnapshotEntry(
            SequenceContext context,
            int minimumCycleTime,
            bool waitUntilAllNodesMeasured,
            bool initiallyResetAllNodesMeasuredBits,
            SystemOnlineDeviceModelBase system,
            int segmentId,
            IModuleTimerServer moduleTimerServer)
        {
            // minimumCycleTime is in milliseconds. It is the least time between the loop start and
            // the first gathering of system and segment data, and it is also the period of any
            // later gatherings.
            DbC.Require(
                this, minimumCycleTime > 0,
                "Minimum Cycle time shall be greater than 0ms");

            DbC.RequireParameterNotNull(this, system, moduleTimerServer);
            // segmentId must lie within the bounds of system.Segment_. Both bounds are read from
            // the array instead of assuming 0 and Length - 1, and the same bounds appear in the
            // failure messages.
            DbC.Require(
                this, segmentId >= system.Segment_.GetLowerBound(0),
                "Segment number shall be >= " + system.Segment_.GetLowerBound(0));

            DbC.Require(
                this, segmentId <= system.Segment_.GetUpperBound(0),
                "Segment number shall be <= " + system.Segment_.GetUpperBound(0));


            // All run state is reset here, so a second call on the same instance starts from an
            // empty entry and empty lists.
            _snapshot = new SnapshotEntry(segmentId);
            SegmentOnlineDeviceModelContainer segment = system.Segment_[segmentId];
            // Read once per run; a change of the mobile flag while the run is in progress is not
            // seen.
            _isMobile = system.General.IsMobile.Value;
            _cancel = false;
            _nodeList.Clear();
            _nodesMeasuredList.Clear();

            if (initiallyResetAllNodesMeasuredBits)
            {
                // The reset command runs first so that the loop only starts after the device has
                // answered. The waiter issues it under this sequence's request identifier.
                CoroutineCommandWaiter waiter = new CoroutineCommandWaiter(moduleTimerServer);
                waiter.StartCommandAndWaitFinishedRequest(
                    context.RequestIdentifier,
                    segment.Reset.ResetAllNodeMeasuredBitsInternal);
                context.Yield();
                // A true result ends the coroutine here without this method setting any result.
                if (context.WaitForResponse(1)) return;
            }

            // Both timers and the counter start values are set right before the loop, so the
            // counter window and both timeouts begin at the same point.
            ResetNodeTimeout();
            ResetSegmentTimeout();
            // Start values are read once per run. Only the end values are read again at each
            // segment gathering.
            GetFrameCounterStartValues(system, segment);
            // Becomes true at the first segment gathering and never false again, so at least one
            // gathering always happens before the loop can end.
            bool allDataGathered = false;
            do
            {
                // Checked before the delay on every pass, so a cancel or a change of the segment
                // selected in the UI stops the run within one pass, discarding any data already
                // gathered.
                if (IsSnapshotEntryCanceled(system))
                {
                    Log.Debug(this, "Canceled Sequence_DoSnapshotEntry " + DateTime.Now.ToString("HH:mm:ss,ffff"));
                    context.SetSequenceResult(new CoDIAException("Canceled"));
                    return;
                }

                // Each pass waits 100 ms. With minimumCycleTime 1000, the first segment gathering
                // therefore happens no earlier than the tenth pass.
                moduleTimerServer.DelayRequest(
                    context.RequestIdentifier, TimeSpan.FromMilliseconds(100));
                context.Yield();
                // As with the reset wait, a true result ends the coroutine without setting a
                // result here.
                if (context.WaitForResponse(2)) return;
                // Without a synchronized short list the node set cannot be read, so the whole
                // snapshot fails with an error result instead of producing partial node data.
                if (!segment.Nodes.NODES_SHORT_LIST.IsSourceSynchronized)
                {
                    context.SetSequenceResult(
                        new CoDIAException(
                        "Snapshot Entry could not be monitored. NODES_SHORT_LIST is not synchronized."));
                    return;
                }

                // Runs on every pass, so nodes that appear in the short list during the run are
                // added and measured too.
                AddNodesToBeMeasuredToNodeList(segment);

                // With no nodes listed, node handling is skipped and only the segment gathering
                // decides when the loop ends.
                if (_nodeList.Count > 0)
                {
                    // Normal case: every pending node is tried. A node that is not yet
                    // synchronized stays pending and is tried again on the next pass.
                    if (!IsNodeTimeoutOccured())
                    {
                        foreach (byte nodeAddress in _nodeList)
                        {
                            // Nodes already finished are skipped, so each node's entry is written
                            // by at most one successful read or one invalid marking.
                            if (_nodesMeasuredList.Contains(nodeAddress)) continue;

                            bool synchronized;

                            FieldDeviceValue fieldDeviceValue = GatherNodeData(
                                system, segment, nodeAddress, out synchronized);

                            // Only a finished node restarts the node timer; an unsynchronized
                            // attempt leaves it running.
                            if (synchronized)
                            {
                                ResetNodeTimeout();
                                // A long list of nodes that synchronize one after another never
                                // times out as long as some node completes within each timeout
                                // period.
                                _nodesMeasuredList.Add(fieldDeviceValue.Address);
                            }
                        }
                    }
                    else
                    {
                        // The node timer is not restarted in this branch, so addresses added on
                        // later passes are also marked invalid as soon as they appear.
                        Log.Info(this, "Timeout occurred");

                        foreach (byte nodeAddress in _nodeList)
                        {
                            if (_nodesMeasuredList.Contains(nodeAddress)) continue;

                            // Marking a node finished here lets AllNodesHandled become true even
                            // when some nodes never synchronize, which ends a run that has
                            // waitUntilAllNodesMeasured set.
                            SetNodeDataInvalid(segment, nodeAddress);
                            _nodesMeasuredList.Add(nodeAddress);
                        }
                    }
                }

                // If nodes are still pending after a gathering, the loop keeps running. System
                // data, segment data and end counters are then gathered again every minimum cycle
                // time, each time overwriting the earlier values.
                if (IsSegmentTimeoutOccured(minimumCycleTime))
                {
                    GatherSystemData(system);
                    GatherSegmentData(segment);
                    // The end counters are taken together with the segment data, so the counter
                    // window closes at the last gathering of the run.
                    GetFrameCounterEndValues(system, segment);
                    ResetSegmentTimeout();
                    allDataGathered = true;
                }
            } while ((!AllNodesHandled() && waitUntilAllNodesMeasured == true) || !allDataGathered);

            // Must run after the loop because it starts from the segment values set by
            // GatherSegmentData and reads the node entries collected during the loop; it also
            // reads _nodeList before it is cleared below.
            CalculateNodeDependentSegmentValues();

            _nodeList.Clear();
            _nodesMeasuredList.Clear();
            // Completed is called only on this successful path; canceled and failed runs return
            // before it.
            _snapshot.Completed();

            // The snapshot is passed out together with the success code; the instance still refers
            // to it until the next run replaces it.
            context.SetSequenceResult(CoDIAException.Success, _snapshot);

        }


        /// <summary>
        /// A change of system.UIMode_.SegmentId_ away from this snapshot's segment ends the run in
        /// the same way as an explicit Cancel.
        /// </summary>
        bool IsSnapshotEntryCanceled(SystemOnlineDeviceModelBase system)
        {
            return
                (_cancel == true) ||
                (system.UIMode_.SegmentId_.Value != _snapshot.SegmentId);
        }

        /// <summary>
        /// Each L_ value starts as a clone of the matching segment D_ value, keeping its limits,
        /// unit and qualities. If at least one node is valid, only the Value changes: noise and
        /// jitter take the largest node value, and signal min and max take the smallest and largest
        /// node signal levels. Example: valid nodes with signal 0.6, 0.8 and 0.7 and noise 20 and
        /// 35 give signal min 0.6, signal max 0.8 and noise 35.
        /// </summary>
        void CalculateNodeDependentSegmentValues()
        {
            // NoiseLevel
            _snapshot.Segment.L_H1_NOISE_LEVEL = (QualityDoubleValue)_snapshot.Segment.D_H1_NOISE_LEVEL.Clone();
            _snapshot.Segment.L_H1_JITTER_LEVEL = (QualityDoubleValue)_snapshot.Segment.D_H1_JITTER_LEVEL.Clone();
            _snapshot.Segment.L_H1_SIGNAL_LEVEL_MIN = (QualityDoubleValue)_snapshot.Segment.D_H1_SIGNAL_LEVEL_MIN.Clone();
            _snapshot.Segment.L_H1_SIGNAL_LEVEL_MAX = (QualityDoubleValue)_snapshot.Segment.D_H1_SIGNAL_LEVEL_MAX.Clone();

            // With no listed nodes, the L_ values stay equal to the segment values.
            if (_nodeList.Count > 0)
            {
                // The infinities let the first valid node set both the minimum and the maximum.
                double segmentMinNoiseLevel = double.PositiveInfinity;
                double segmentMaxNoiseLevel = double.NegativeInfinity;
                double segmentMinJitterLevel = double.PositiveInfinity;
                double segmentMaxJitterLevel = double.NegativeInfinity;
                double segmentMinSignalLevel = double.PositiveInfinity;
                double segmentMaxSignalLevel = double.NegativeInfinity;
                bool segmentValueFound = false;

                foreach (FieldDeviceValue fieldData in _snapshot.FieldDevices)
                {
                    // Nodes marked invalid are left out of the segment values. That includes
                    // timed-out nodes, nodes missing from the short list and inactive nodes.
                    if (fieldData.Valid == false) continue;

                    segmentMinNoiseLevel = Math.Min(fieldData.D_NODE_NOISE_LEVEL.Value, segmentMinNoiseLevel);
                    segmentMaxNoiseLevel = Math.Max(fieldData.D_NODE_NOISE_LEVEL.Value, segmentMaxNoiseLevel);
                    segmentMinJitterLevel = Math.Min(fieldData.D_NODE_JITTER_LEVEL.Value, segmentMinJitterLevel);
                    segmentMaxJitterLevel = Math.Max(fieldData.D_NODE_JITTER_LEVEL.Value, segmentMaxJitterLevel);
                    segmentMinSignalLevel = Math.Min(fieldData.D_NODE_SIGNAL_LEVEL.Value, segmentMinSignalLevel);
                    segmentMaxSignalLevel = Math.Max(fieldData.D_NODE_SIGNAL_LEVEL.Value, segmentMaxSignalLevel);
                    segmentValueFound = true;
                }

                // Covers a non-empty node list in which no node is valid; without this check,
                // infinities would be written into the values.
                if (segmentValueFound == true)
                {
                    _snapshot.Segment.L_H1_NOISE_LEVEL.Value = segmentMaxNoiseLevel;
                    _snapshot.Segment.L_H1_JITTER_LEVEL.Value = segmentMaxJitterLevel;
                    _snapshot.Segment.L_H1_SIGNAL_LEVEL_MIN.Value = segmentMinSignalLevel;
                    _snapshot.Segment.L_H1_SIGNAL_LEVEL_MAX.Value = segmentMaxSignalLevel;
                }
            }
        }

        /// <summary> Gets an appropriate snapshot quality value from SIGNAL_LEVEL alarms </summary>
        static STEQuality GetQualityFromAlarms(
            AlarmOnlineRecordDataObject state,
            AlarmHoldingOnlineRecordDataObject config)
        {
            // The insecure checks only log; the values are used either way. The four quality
            // helpers differ only in record types: the alarm ones read ALARM_ON_OFF and
            // ALARM_STATE, the warning ones read WARNING_ON_OFF and WARNING_STATE.
            // QualityAnalyserBase maps each enable flag and state pair to a quality.
            CheckDeviceParameter(config.ALARM_ON_OFF);
            CheckDeviceParameter(state.ALARM_STATE);

            return QualityAnalyserBase.GetAlarmQuality(
                config.ALARM_ON_OFF.Value,
                state.ALARM_STATE.Value);
        }

        /// <summary> Gets an appropriate snapshot quality value from SIGNAL_LEVEL alarms </summary>
        static STEQuality GetQualityFromAlarms(
           AlarmNoWarningOnlineRecordDataObject state,
           AlarmHoldingNoWarningOnlineRecordDataObject config)
        {
            // Same as the first alarm overload, for the record types that have no warning part.
            CheckDeviceParameter(config.ALARM_ON_OFF);
            CheckDeviceParameter(state.ALARM_STATE);

            return QualityAnalyserBase.GetAlarmQuality(
                config.ALARM_ON_OFF.Value,
                state.ALARM_STATE.Value);
        }

        /// <summary> Gets an appropriate snapshot quality value from NODE warnings </summary>
        static STEQuality GetQualityFromWarnings(
            AlarmNoAlarmOnlineRecordDataObject state,
            AlarmHoldingNoAlarmOnlineRecordDataObject config)
        {
            // Warning counterpart for record types without an alarm part; the warning enable flag
            // and warning state decide the quality.
            CheckDeviceParameter(config.WARNING_ON_OFF);
            CheckDeviceParameter(state.WARNING_STATE);

            return QualityAnalyserBase.GetWarningQuality(
                config.WARNING_ON_OFF.Value,
                state.WARNING_STATE.Value);
        }

        /// <summary> Gets an appropriate snapshot quality value from NODE warnings </summary>
        static STEQuality GetQualityFromWarnings(
            AlarmOnlineRecordDataObject state,
            AlarmHoldingOnlineRecordDataObject config)
        {
            // Warning quality from a record that carries both parts. Callers pass the same pair to
            // GetQualityFromAlarms to obtain the alarm quality.
            CheckDeviceParameter(config.WARNING_ON_OFF);
            CheckDeviceParameter(state.WARNING_STATE);

            return QualityAnalyserBase.GetWarningQuality(
                config.WARNING_ON_OFF.Value,
                state.WARNING_STATE.Value);
        }

        void ResetNodeTimeout()
        {
            // Uses DateTime.Now; both timers compare local wall-clock times in milliseconds.
            _nodeTimerStartTime = DateTime.Now;
        }

        bool IsNodeTimeoutOccured()
        {
            // The comparison is strictly greater. With a timeout of 5000, a gap of exactly 5000 ms
            // has not yet timed out.
            return DateTime.Now.Subtract(_nodeTimerStartTime).TotalMilliseconds > _nodeTimeout;
        }

        void ResetSegmentTimeout()
        {
            _segmentTimerStartTime = DateTime.Now;
        }

        bool IsSegmentTimeoutOccured(int minimumCylceTime)
        {
            // Same comparison as the node timeout, against the minimum cycle time passed on each
            // pass.
            return DateTime.Now.Subtract(_segmentTimerStartTime).TotalMilliseconds > minimumCylceTime;
        }

        bool AllNodesHandled()
        {
            // Only counts are compared. This works because both lists hold distinct addresses and
            // every measured address comes from _nodeList.
            return (_nodesMeasuredList.Count == _nodeList.Count);
        }

        /// <summary>
        /// Active nodes are always listed. Inactive nodes are listed only on non-mobile systems and
        /// only when they have a configured address, so such a node still gets an invalid entry in
        /// the snapshot through GatherNodeData.
        /// </summary>
        void AddNodesToBeMeasuredToNodeList(SegmentOnlineDeviceModelContainer segment)
        {
            // The caller has already checked that the list is synchronized; this also asserts that
            // it is not insecure before its items are used.
            DbC.Assert(this, !segment.Nodes.NODES_SHORT_LIST.IsInsecure, "Nodes short list is insecure");

            // Iterate over nodes array in order to keep order of gathered node data.
            foreach (NodesShortListItem nodeShortListItem in segment.Nodes.NODES_SHORT_LIST.Value)
            {
                // Skips addresses already listed, so repeated passes and duplicate addresses in
                // the short list add each address once.
                if (_nodeList.Contains(nodeShortListItem.ADDRESS)) continue;


                if (nodeShortListItem.STATUS.NodeActive)
                {
                    _nodeList.Add(nodeShortListItem.ADDRESS);
                }
                else
                {
                    // On mobile systems an inactive node is never listed, even when it is
                    // configured.
                    if (_isMobile == false && nodeShortListItem.STATUS.ConfiguredNodeAddressSet)
                    {
                        _nodeList.Add(nodeShortListItem.ADDRESS);
                    }
                }
            }
        }

        /// <summary> Returns the NodesShortListItem for nodeAddress or null if not available </summary>
        NodesShortListItem GetNodeForAddress(
            SegmentOnlineDeviceModelContainer segment,
            byte nodeAddress)
        {
            // Linear search that returns the first item with the address. It returns null when the
            // node has left the short list since it was added to _nodeList.
            NodesShortListItem result = null;
                
            foreach (NodesShortListItem nodesShortListItem in segment.Nodes.NODES_SHORT_LIST.Value)
            {
                if (nodesShortListItem.ADDRESS == nodeAddress)
                {
                    result = nodesShortListItem;
                    break;
                }
            }

            return result;
        }


        /// <summary>
        /// Stores an invalid entry for the address; it is called for every pending node once the
        /// node timeout is exceeded.
        /// </summary>
        void SetNodeDataInvalid(SegmentOnlineDeviceModelContainer segment, byte nodeAddress)
        {
            NodesShortListItem nodeShortListItem = GetNodeForAddress(segment, nodeAddress);

            // Takes the address passed in, so it does not depend on the address still being in
            // NODES_SHORT_LIST.
            FieldDeviceValue fieldDeviceValue = new FieldDeviceValue(nodeAddress);
            // No measured values are set, so the entry carries only its address and the invalid
            // flag.
            fieldDeviceValue.Valid = false;
            _snapshot.SetFieldDevice(fieldDeviceValue);
        }

        /// <summary>
        /// Insecure data is only logged with its name and context. The caller still copies the
        /// value, so a finished snapshot may contain insecure values.
        /// </summary>
        static void CheckDeviceParameter(IDataObjectBase dataObject)
        {
            if (dataObject.IsInsecure)
            {                
                Log.Info(typeof(SnapshotEntry), "Snapshot data is insecure: " + dataObject.InstanceName() + " (" + dataObject.ContextInfo() + ")");
            }
        }


        /// <summary>
        /// Reads one node and reports through synchronized whether it is finished. Not in the short
        /// list gives an invalid entry and true. INDEX -1 gives no entry and false, so the node is
        /// retried. A synchronized, active, measured node gives a valid entry and true. A
        /// synchronized inactive node gives an invalid entry and true. Anything else gives false
        /// and is retried until the node timeout.
        /// </summary>
        FieldDeviceValue GatherNodeData(
            SystemOnlineDeviceModelBase system,
            SegmentOnlineDeviceModelContainer segment,
            byte nodeAddress,
            out bool synchronized)
        {

            NodesShortListItem nodeShortListItem = GetNodeForAddress(segment, nodeAddress);
            FieldDeviceValue fieldDeviceValue = new FieldDeviceValue(nodeAddress);

            synchronized = false;
            // The node left the short list after it was added to _nodeList. It is finished as
            // invalid so the run does not wait for it.
            if (nodeShortListItem == null)
            {
                synchronized = true;
                fieldDeviceValue.Valid = false;
                _snapshot.SetFieldDevice(fieldDeviceValue);
            }
            else if (nodeShortListItem.INDEX != -1)
            {
                // The entry is stored before its fields are set and before it is known whether the
                // node is synchronized.
                _snapshot.SetFieldDevice(fieldDeviceValue);

                // Set member if coupler supports diagnostics
                // We assume the same fi/ba type for every node on a segment
                CheckDeviceParameter(system.DeviceIdentification.PROTOCOL_REVISION);
                CheckDeviceParameter(segment.General.RAW_DATA);
                // Requires a protocol revision of at least 6, and either ignored topology settings
                // or a fi/ba type that supports diagnostics. Example: revision 5 gives false
                // whatever RAW_DATA holds, so no coupler values are set for this node.
                fieldDeviceValue.couplerErrorApplicable = ( system.DeviceIdentification.PROTOCOL_REVISION.Compatible.Value >= 6
                                                            && (segment.General.RAW_DATA.IgnoreTopologySettings.Value == true || FiBaTypeEnumList.SupportsDiagnostics(segment.General.RAW_DATA.FiBaType.Value)));

                // The configured-address flag decides whether INDEX selects into
                // CONFIGURED_NODES_LIST or UNCONFIGURED_NODES_LIST.
                if (nodeShortListItem.STATUS.ConfiguredNodeAddressSet)
                {
                    // configured node
                    DmaNodeOnlineDeviceModelConfigured configuredNode =
                        segment.Nodes.CONFIGURED_NODES_LIST[nodeShortListItem.INDEX];

                    NodeRawRecordDataObject nodeRaw = configuredNode.RAW_DATA;

                    // Set for every configured node, including those that turn out invalid or stay
                    // pending.
                    fieldDeviceValue.Configured = true;

                    // All eight conditions must hold before any value is copied. A node that is
                    // active but whose measured or raw data is not yet synchronized falls through
                    // both branches and stays pending.
                    if (configuredNode.OneOrMoreMembersAreApplicable &&
                        configuredNode.IsMeasuredDataSynchronized &&
                        configuredNode.General.STATUS.NodeActive.Value &&
                        configuredNode.General.STATUS.NodeMeasured.Value &&
                        configuredNode.General.STATUS.IsSourceSynchronized &&
                        nodeRaw.IsApplicable &&
                        nodeRaw.RefreshEnabled &&
                        nodeRaw.IsSourceSynchronized)
                    {
                        CheckDeviceParameter(configuredNode.RAW_DATA);

                        synchronized = true;
                        fieldDeviceValue.Valid = true;
                        // Tag and device identification come from the node's raw record.
                        fieldDeviceValue.TAG = nodeRaw.TAG.Value;
                        fieldDeviceValue.DeviceID = nodeRaw.DEV_ID.Value;
                        fieldDeviceValue.DeviceRev = nodeRaw.DEV_REV.Value;

                        // Noise and jitter get Good for every quality; for a node, only the signal
                        // level carries qualities derived from alarm and warning records.
                        CheckDeviceParameter(configuredNode.MeasuredData.NOISE_LEVEL.Actual);
                        fieldDeviceValue.D_NODE_NOISE_LEVEL.Value = configuredNode.MeasuredData.NOISE_LEVEL.Actual.Value;
                        fieldDeviceValue.D_NODE_NOISE_LEVEL.MinAlarmQuality = STEQuality.Good;
                        fieldDeviceValue.D_NODE_NOISE_LEVEL.MinWarningQuality = STEQuality.Good;
                        fieldDeviceValue.D_NODE_NOISE_LEVEL.MaxAlarmQuality = STEQuality.Good;
                        fieldDeviceValue.D_NODE_NOISE_LEVEL.MaxWarningQuality = STEQuality.Good;


                        CheckDeviceParameter(configuredNode.MeasuredData.JITTER_LEVEL.Actual);
                        fieldDeviceValue.D_NODE_JITTER_LEVEL.Value = configuredNode.MeasuredData.JITTER_LEVEL.Actual.Value;
                        fieldDeviceValue.D_NODE_JITTER_LEVEL.MinAlarmQuality = STEQuality.Good;
                        fieldDeviceValue.D_NODE_JITTER_LEVEL.MinWarningQuality = STEQuality.Good;
                        fieldDeviceValue.D_NODE_JITTER_LEVEL.MaxAlarmQuality = STEQuality.Good;
                        fieldDeviceValue.D_NODE_JITTER_LEVEL.MaxWarningQuality = STEQuality.Good;

                        CheckDeviceParameter(configuredNode.MeasuredData.SIGNAL_LEVEL.Actual);
                        fieldDeviceValue.D_NODE_SIGNAL_LEVEL.Value = configuredNode.MeasuredData.SIGNAL_LEVEL.Actual.Value;
                        // The low alarm record sets the Min qualities, and the high record sets
                        // the Max qualities.
                        fieldDeviceValue.D_NODE_SIGNAL_LEVEL.MinAlarmQuality =
                            GetQualityFromAlarms(
                            configuredNode.MeasuredData.SIGNAL_LEVEL.AlarmLow,
                            configuredNode.MeasuredData.SIGNAL_LEVEL.AlarmLowConfig);
                        fieldDeviceValue.D_NODE_SIGNAL_LEVEL.MinWarningQuality =
                           GetQualityFromWarnings(
                            configuredNode.MeasuredData.SIGNAL_LEVEL.AlarmLow,
                            configuredNode.MeasuredData.SIGNAL_LEVEL.AlarmLowConfig);

                        fieldDeviceValue.D_NODE_SIGNAL_LEVEL.MaxAlarmQuality =
                            GetQualityFromAlarms(
                            configuredNode.MeasuredData.SIGNAL_LEVEL.AlarmHigh,
                            configuredNode.MeasuredData.SIGNAL_LEVEL.AlarmHighConfig);
                        fieldDeviceValue.D_NODE_SIGNAL_LEVEL.MaxWarningQuality =
                           GetQualityFromWarnings(
                            configuredNode.MeasuredData.SIGNAL_LEVEL.AlarmHigh,
                            configuredNode.MeasuredData.SIGNAL_LEVEL.AlarmHighConfig);

                        CheckDeviceParameter(configuredNode.MeasuredData.SIGNAL_LEVEL.WarningLowLimit);                        
                        CheckDeviceParameter(configuredNode.MeasuredData.SIGNAL_LEVEL.WarningHighLimit);
                        // Alarm limits come from defaults and warning limits from current device
                        // values. The next pair comes from the segment's topology limits, and the
                        // range runs from 0 to the alarm high limit's AbsMax.
                        fieldDeviceValue.D_NODE_SIGNAL_LEVEL.SetLimit(
                            configuredNode.MeasuredData.SIGNAL_LEVEL.AlarmLowLimit.Default,
                            configuredNode.MeasuredData.SIGNAL_LEVEL.AlarmHighLimit.Default,
                            configuredNode.MeasuredData.SIGNAL_LEVEL.WarningLowLimit.Value,
                            configuredNode.MeasuredData.SIGNAL_LEVEL.WarningHighLimit.Value,
                            segment.TopologyLimits.SignalLevelMin.Value,
                            segment.TopologyLimits.SignalLevelMax.Value,
                            0,
                            (double)configuredNode.MeasuredData.SIGNAL_LEVEL.AlarmHighLimit.AbsMax
                            );

                        CheckDeviceParameter(configuredNode.General.LIVE_LIST_APPEARANCES);
                        fieldDeviceValue.D_NODE_LIVE_LIST_APPEARANCES = configuredNode.General.LIVE_LIST_APPEARANCES.Value;

                        CheckDeviceParameter(configuredNode.General.POLARITY);
                        fieldDeviceValue.D_NODE_POLARITY = configuredNode.General.POLARITY.Value;

                        CheckDeviceParameter(configuredNode.General.STATUS);
                        // STATUS is stored as its raw 16-bit record value instead of individual
                        // flags.
                        fieldDeviceValue.D_NODE_STATUS = ((U16Value)configuredNode.General.STATUS.RecordDeviceValue).Value;

                        // FF counters are read only on an FF bus; elsewhere the defaults are
                        // stored so the fields are never left unset.
                        if (system.Management.C_FIELDBUS_TYPE.Value == FieldbusTypeEnum.FF)
                        {
                            CheckDeviceParameter(configuredNode.General.FF_TOKEN_MISSES);
                            fieldDeviceValue.D_NODE_FF_TOKEN_MISSES = configuredNode.General.FF_TOKEN_MISSES.Value;

                            // A counter that is not applicable is not read, so its field keeps the
                            // value it had in the new FieldDeviceValue.
                            if (configuredNode.General.FF_PT_FRAMES_BM_HIS_ACT.IsApplicable)
                            {
                                CheckDeviceParameter(configuredNode.General.FF_PT_FRAMES_BM_HIS_ACT);
                                fieldDeviceValue.D_NODE_FF_PT_FRAMES_BM_HIS_ACT = configuredNode.General.FF_PT_FRAMES_BM_HIS_ACT.Value;                                
                            }
                            
                            if (configuredNode.General.FF_PT_FRAMES_BM_HIS_LAST.IsApplicable)
                            {
                                CheckDeviceParameter(configuredNode.General.FF_PT_FRAMES_BM_HIS_LAST);
                                fieldDeviceValue.D_NODE_FF_PT_FRAMES_BM_HIS_LAST = configuredNode.General.FF_PT_FRAMES_BM_HIS_LAST.Value;                            
                            }

                            if (configuredNode.General.FF_TOKEN_MISSES_BM_HIS_ACT.IsApplicable)
                            {
                                CheckDeviceParameter(configuredNode.General.FF_TOKEN_MISSES_BM_HIS_ACT);
                                fieldDeviceValue.D_NODE_FF_TOKEN_MISSES_BM_HIS_ACT = configuredNode.General.FF_TOKEN_MISSES_BM_HIS_ACT.Value;                                
                            }

                            if (configuredNode.General.FF_TOKEN_MISSES_BM_HIS_LAST.IsApplicable)
                            {
                                CheckDeviceParameter(configuredNode.General.FF_TOKEN_MISSES_BM_HIS_LAST);
                                fieldDeviceValue.D_NODE_FF_TOKEN_MISSES_BM_HIS_LAST = configuredNode.General.FF_TOKEN_MISSES_BM_HIS_LAST.Value;                            
                            }
                        }
                        else
                        {
                            // Defaults are stored without a CheckDeviceParameter call because no
                            // device value is read.
                            fieldDeviceValue.D_NODE_FF_TOKEN_MISSES = configuredNode.General.FF_TOKEN_MISSES.Default;
                            fieldDeviceValue.D_NODE_FF_PT_FRAMES_BM_HIS_ACT = configuredNode.General.FF_PT_FRAMES_BM_HIS_ACT.Default;
                            fieldDeviceValue.D_NODE_FF_PT_FRAMES_BM_HIS_LAST = configuredNode.General.FF_PT_FRAMES_BM_HIS_LAST.Default;
                            fieldDeviceValue.D_NODE_FF_TOKEN_MISSES_BM_HIS_ACT = configuredNode.General.FF_TOKEN_MISSES_BM_HIS_ACT.Default;                            
                            fieldDeviceValue.D_NODE_FF_TOKEN_MISSES_BM_HIS_LAST = configuredNode.General.FF_TOKEN_MISSES_BM_HIS_LAST.Default;
                        }
                        
                        // DMA_NODE_COUPLER_ERROR snapshot value
                        if(fieldDeviceValue.couplerErrorApplicable)
                        { 
                            // Both enable flags are copied as they are.
                            fieldDeviceValue.CouplerOOSEnabled = configuredNode.MeasuredData.COUPLER.AlarmConfig.ALARM_ON_OFF.Value;
                            STEQuality couplerError = GetQualityFromAlarms(
                                configuredNode.MeasuredData.COUPLER.Alarm, configuredNode.MeasuredData.COUPLER.AlarmConfig);

                            fieldDeviceValue.CouplerMREnabled = configuredNode.MeasuredData.COUPLER.AlarmConfig.WARNING_ON_OFF.Value;
                            STEQuality couplerWarning = GetQualityFromWarnings(
                                configuredNode.MeasuredData.COUPLER.Alarm, configuredNode.MeasuredData.COUPLER.AlarmConfig);

                            // The stored coupler quality is the worse of the alarm quality and the
                            // warning quality.
                            fieldDeviceValue.A_NODE_COUPLER_ERROR = SnapshotAnalysis.GetWorseQuality(couplerError, couplerWarning);
                        }
                    }
                    else if (configuredNode.OneOrMoreMembersAreApplicable &&
                               configuredNode.General.STATUS.IsSourceSynchronized &&
                               !configuredNode.General.STATUS.NodeActive.Value &&
                               nodeRaw.IsApplicable &&
                               nodeRaw.IsSourceSynchronized)
                    {
                        synchronized = true;
                        fieldDeviceValue.Valid = false;
                    }
                }
                else
                {
                    DmaNodeOnlineUnconfigured unconfiguredNode =
                        segment.Nodes.UNCONFIGURED_NODES_LIST[nodeShortListItem.INDEX];

                    // Unlike the configured case, no raw record is checked. STATUS.IsApplicable is
                    // required instead of STATUS.IsSourceSynchronized.
                    if (unconfiguredNode.OneOrMoreMembersAreApplicable &&
                        unconfiguredNode.IsMeasuredDataSynchronized &&
                        unconfiguredNode.General.STATUS.IsApplicable &&
                        unconfiguredNode.General.STATUS.NodeMeasured.Value &&
                        unconfiguredNode.General.STATUS.NodeActive.Value)
                    {
                        synchronized = true;
                        fieldDeviceValue.Valid = true;

                        // Unconfigured nodes have no tag or device identification to read, so
                        // fixed empty values and revision 0 are stored.
                        fieldDeviceValue.TAG = "";
                        fieldDeviceValue.DeviceID = "";
                        fieldDeviceValue.DeviceRev = 0;

                        CheckDeviceParameter(unconfiguredNode.MeasuredData.NOISE_LEVEL.Actual);
                        fieldDeviceValue.D_NODE_NOISE_LEVEL.Value = unconfiguredNode.MeasuredData.NOISE_LEVEL.Actual.Value;
                        fieldDeviceValue.D_NODE_NOISE_LEVEL.MinAlarmQuality = STEQuality.Good;
                        fieldDeviceValue.D_NODE_NOISE_LEVEL.MinWarningQuality = STEQuality.Good;
                        fieldDeviceValue.D_NODE_NOISE_LEVEL.MaxAlarmQuality = STEQuality.Good;
                        fieldDeviceValue.D_NODE_NOISE_LEVEL.MaxWarningQuality = STEQuality.Good;


                        CheckDeviceParameter(unconfiguredNode.MeasuredData.JITTER_LEVEL.Actual);
                        fieldDeviceValue.D_NODE_JITTER_LEVEL.Value = unconfiguredNode.MeasuredData.JITTER_LEVEL.Actual.Value;
                        fieldDeviceValue.D_NODE_JITTER_LEVEL.MinAlarmQuality = STEQuality.Good;
                        fieldDeviceValue.D_NODE_JITTER_LEVEL.MinWarningQuality = STEQuality.Good;
                        fieldDeviceValue.D_NODE_JITTER_LEVEL.MaxAlarmQuality = STEQuality.Good;
                        fieldDeviceValue.D_NODE_JITTER_LEVEL.MaxWarningQuality = STEQuality.Good;

                        CheckDeviceParameter(unconfiguredNode.MeasuredData.SIGNAL_LEVEL.Actual);
                        fieldDeviceValue.D_NODE_SIGNAL_LEVEL.Value = unconfiguredNode.MeasuredData.SIGNAL_LEVEL.Actual.Value;
                        // Unlike configured nodes, all signal qualities are Good, since no
                        // per-node alarm records are read here.
                        fieldDeviceValue.D_NODE_SIGNAL_LEVEL.MinAlarmQuality = STEQuality.Good;
                        fieldDeviceValue.D_NODE_SIGNAL_LEVEL.MinWarningQuality = STEQuality.Good;
                        fieldDeviceValue.D_NODE_SIGNAL_LEVEL.MaxAlarmQuality = STEQuality.Good;
                        fieldDeviceValue.D_NODE_SIGNAL_LEVEL.MaxWarningQuality = STEQuality.Good;

                        // Limits come from the segment's signal level records, not from the node.
                        fieldDeviceValue.D_NODE_SIGNAL_LEVEL.SetLimit(
                                           segment.MeasuredData.H1_SIGNAL_LEVEL_MIN.AlarmLowLimit.Default,
                                           segment.MeasuredData.H1_SIGNAL_LEVEL_MAX.AlarmHighLimit.Default,
                                           segment.MeasuredData.H1_SIGNAL_LEVEL_MIN.WarningLowLimit.Default,
                                           segment.MeasuredData.H1_SIGNAL_LEVEL_MAX.WarningHighLimit.Default,
                                           segment.TopologyLimits.SignalLevelMin.Value,
                                           segment.TopologyLimits.SignalLevelMax.Value,
                                           0,
                                           (double)segment.MeasuredData.H1_SIGNAL_LEVEL_MAX.AlarmHighLimit.AbsMax);

                        CheckDeviceParameter(unconfiguredNode.General.LIVE_LIST_APPEARANCES);
                        fieldDeviceValue.D_NODE_LIVE_LIST_APPEARANCES = unconfiguredNode.General.LIVE_LIST_APPEARANCES.Value;

                        CheckDeviceParameter(unconfiguredNode.General.POLARITY);
                        fieldDeviceValue.D_NODE_POLARITY = unconfiguredNode.General.POLARITY.Value;

                        CheckDeviceParameter(unconfiguredNode.General.STATUS);
                        // Raw 16-bit status, as for configured nodes.
                        fieldDeviceValue.D_NODE_STATUS = ((U16Value)unconfiguredNode.General.STATUS.RecordDeviceValue).Value;

                        // Same FF handling as for configured nodes.
                        if (system.Management.C_FIELDBUS_TYPE.Value == FieldbusTypeEnum.FF)
                        {
                            CheckDeviceParameter(unconfiguredNode.General.FF_TOKEN_MISSES);
                            fieldDeviceValue.D_NODE_FF_TOKEN_MISSES = unconfiguredNode.General.FF_TOKEN_MISSES.Value;

                            if (unconfiguredNode.General.FF_PT_FRAMES_BM_HIS_ACT.IsApplicable)
                            {
                                CheckDeviceParameter(unconfiguredNode.General.FF_PT_FRAMES_BM_HIS_ACT);
                                fieldDeviceValue.D_NODE_FF_PT_FRAMES_BM_HIS_ACT = unconfiguredNode.General.FF_PT_FRAMES_BM_HIS_ACT.Value;                                
                            }

                            if (unconfiguredNode.General.FF_PT_FRAMES_BM_HIS_LAST.IsApplicable)
                            {
                                CheckDeviceParameter(unconfiguredNode.General.FF_PT_FRAMES_BM_HIS_LAST);
                                fieldDeviceValue.D_NODE_FF_PT_FRAMES_BM_HIS_LAST = unconfiguredNode.General.FF_PT_FRAMES_BM_HIS_LAST.Value;                                
                            }

                            if (unconfiguredNode.General.FF_TOKEN_MISSES_BM_HIS_ACT.IsApplicable)
                            {
                                CheckDeviceParameter(unconfiguredNode.General.FF_TOKEN_MISSES_BM_HIS_ACT);
                                fieldDeviceValue.D_NODE_FF_TOKEN_MISSES_BM_HIS_ACT = unconfiguredNode.General.FF_TOKEN_MISSES_BM_HIS_ACT.Value;                                
                            }

                            if (unconfiguredNode.General.FF_TOKEN_MISSES_BM_HIS_LAST.IsApplicable)
                            {
                                CheckDeviceParameter(unconfiguredNode.General.FF_TOKEN_MISSES_BM_HIS_LAST);
                                fieldDeviceValue.D_NODE_FF_TOKEN_MISSES_BM_HIS_LAST = unconfiguredNode.General.FF_TOKEN_MISSES_BM_HIS_LAST.Value;                            
                            }
                        }
                        else
                        {
                            fieldDeviceValue.D_NODE_FF_TOKEN_MISSES = unconfiguredNode.General.FF_TOKEN_MISSES.Default;                            
                            fieldDeviceValue.D_NODE_FF_PT_FRAMES_BM_HIS_ACT = unconfiguredNode.General.FF_PT_FRAMES_BM_HIS_ACT.Default;
                            fieldDeviceValue.D_NODE_FF_PT_FRAMES_BM_HIS_LAST = unconfiguredNode.General.FF_PT_FRAMES_BM_HIS_LAST.Default;
                            fieldDeviceValue.D_NODE_FF_TOKEN_MISSES_BM_HIS_ACT = unconfiguredNode.General.FF_TOKEN_MISSES_BM_HIS_ACT.Default;                            
                            fieldDeviceValue.D_NODE_FF_TOKEN_MISSES_BM_HIS_LAST = unconfiguredNode.General.FF_TOKEN_MISSES_BM_HIS_LAST.Default;
                        }
                    }
                    else if (unconfiguredNode.OneOrMoreMembersAreApplicable &&
                               unconfiguredNode.General.STATUS.IsSourceSynchronized &&
                               !unconfiguredNode.General.STATUS.NodeActive.Value)
                    {
                        synchronized = true;
                        fieldDeviceValue.Valid = false;
                    }
                }
            }
            // Returned even when nothing was stored; the caller uses it only when synchronized is
            // true.
            return fieldDeviceValue;
        }

        /// <summary>
        /// Copies system-wide values into _snapshot.System. It runs at each segment gathering, so
        /// the values of the last call remain.
        /// </summary>
        void GatherSystemData(SystemOnlineDeviceModelBase system)
        {
            //
            // system.General
            //
            CheckDeviceParameter(system.General.Tag);
            _snapshot.System.TAG = system.General.Tag.Value;

            //
            // system.Management
            //
            CheckDeviceParameter(system.Management.D_ACTUAL_TIME);
            _snapshot.System.D_ACTUAL_TIME = system.Management.D_ACTUAL_TIME.Value;

            CheckDeviceParameter(system.Management.C_FIELDBUS_TYPE);
            _snapshot.System.C_FIELDBUS_TYPE = system.Management.C_FIELDBUS_TYPE.Value;

            // Only checked and logged here; PROTOCOL_REVISION is not copied into the snapshot.
            CheckDeviceParameter(system.DeviceIdentification.PROTOCOL_REVISION);

            CheckDeviceParameter(system.Management.D_LAST_TIME_SYNC);
            _snapshot.System.D_LAST_TIME_SYNC = system.Management.D_LAST_TIME_SYNC.Value;

            CheckDeviceParameter(system.Management.D_FIELDBUS_TYPE);
            _snapshot.System.D_FIELDBUS_TYPE = system.Management.D_FIELDBUS_TYPE.Value;

            //
            // system.Configuration
            //

            CheckDeviceParameter(system.Configuration.D_ST_REV);
            _snapshot.System.D_ST_REV = system.Configuration.D_ST_REV.Value;

            //
            // system.Alarm
            //
            CheckDeviceParameter(system.Alarm.D_ALARM_STATUS);
            // The alarm status is stored as its raw 16-bit record value.
            _snapshot.System.D_ALARM_STATUS = ((U16Value)system.Alarm.D_ALARM_STATUS.RecordDeviceValue).Value;

            //
            // system Temperature
            //
            _snapshot.System.C_TEMP_UNIT = system.Management.D_TEMPERATURE.Unit.DefaultText;
            CheckDeviceParameter(system.Management.D_TEMPERATURE);
            _snapshot.System.D_TEMPERATURE = system.Management.D_TEMPERATURE.Value;

            //
            // system.Board ( not available for MM devices )
            //
            if (_isMobile == false)
            {
                CheckDeviceParameter(system.Board.D_BOARD_TYPE);
                _snapshot.System.D_BOARD_TYPE = system.Board.D_BOARD_TYPE.Value;

                CheckDeviceParameter(system.Board.D_BOARD_RED);
                _snapshot.System.D_BOARD_RED = system.Board.D_BOARD_RED.Value;

                CheckDeviceParameter(system.Board.C_BOARD_TYPE);
                _snapshot.System.C_BOARD_TYPE = system.Board.C_BOARD_TYPE.Value;

                CheckDeviceParameter(system.Board.C_BOARD_RED);
                _snapshot.System.C_BOARD_RED = system.Board.C_BOARD_RED.Value;
                
                // Board mismatches get alarm quality only; no warning quality is read for them.
                _snapshot.System.A_BOARD_CFG_MISMATCH =
                    GetQualityFromAlarms(
                        system.Board.A_BOARD_CFG_MISMATCH.Alarm,
                        system.Board.A_BOARD_CFG_MISMATCH.AlarmConfig);                

                _snapshot.System.A_BOARD_RED_MISMATCH =
                    GetQualityFromAlarms(
                        system.Board.A_BOARD_RED_MISMATCH.Alarm,
                        system.Board.A_BOARD_RED_MISMATCH.AlarmConfig);

                //
                // system.SupplyVoltage
                //
                CheckDeviceParameter(system.SupplyVoltage.U_PWR_PRI.AlarmLowLimit);
                // The alarm limits are also copied as plain doubles, in addition to the limits
                // passed to SetLimit.
                _snapshot.System.D_U_PWR_PRI_MIN_A = (double)system.SupplyVoltage.U_PWR_PRI.AlarmLowLimit.Value;
                CheckDeviceParameter(system.SupplyVoltage.U_PWR_PRI.AlarmHighLimit);
                _snapshot.System.D_U_PWR_PRI_MAX_A = (double)system.SupplyVoltage.U_PWR_PRI.AlarmHighLimit.Value;
                CheckDeviceParameter(system.SupplyVoltage.U_PWR_PRI.AlarmHighLimit);
                CheckDeviceParameter(system.SupplyVoltage.U_PWR_PRI.WarningLowLimit);
                CheckDeviceParameter(system.SupplyVoltage.U_PWR_PRI.WarningHighLimit);
                CheckDeviceParameter(system.SupplyVoltage.U_PWR_PRI.AlarmHighLimit);
                // The last two arguments fix the range at 0 to 100. The low alarm limit comes from
                // its default and the high one from its current value, and the same pair is passed
                // again in the topology position.
                _snapshot.System.D_U_PWR_PRI.SetLimit(
                    system.SupplyVoltage.U_PWR_PRI.AlarmLowLimit.Default,
                    system.SupplyVoltage.U_PWR_PRI.AlarmHighLimit.Value,
                    system.SupplyVoltage.U_PWR_PRI.WarningLowLimit.Value,
                    system.SupplyVoltage.U_PWR_PRI.WarningHighLimit.Value,
                    system.SupplyVoltage.U_PWR_PRI.AlarmLowLimit.Default,
                    system.SupplyVoltage.U_PWR_PRI.AlarmHighLimit.Value,
                    0,
                    100);

                _snapshot.System.D_U_PWR_PRI.Unit = system.SupplyVoltage.U_PWR_PRI.Actual.Unit.DefaultText;
                CheckDeviceParameter(system.SupplyVoltage.U_PWR_PRI.Actual);
                // The unit is set before the value, and all four qualities follow.
                _snapshot.System.D_U_PWR_PRI.Value = system.SupplyVoltage.U_PWR_PRI.Actual.Value;

                _snapshot.System.D_U_PWR_PRI.MinAlarmQuality = GetQualityFromAlarms(
                    system.SupplyVoltage.U_PWR_PRI.AlarmLow,
                    system.SupplyVoltage.U_PWR_PRI.AlarmLowConfig);

                _snapshot.System.D_U_PWR_PRI.MinWarningQuality = GetQualityFromWarnings(
                    system.SupplyVoltage.U_PWR_PRI.AlarmLow,
                    system.SupplyVoltage.U_PWR_PRI.AlarmLowConfig);

                _snapshot.System.D_U_PWR_PRI.MaxAlarmQuality = GetQualityFromAlarms(
                    system.SupplyVoltage.U_PWR_PRI.AlarmHigh,
                    system.SupplyVoltage.U_PWR_PRI.AlarmHighConfig);

                _snapshot.System.D_U_PWR_PRI.MaxWarningQuality = GetQualityFromWarnings(
                    system.SupplyVoltage.U_PWR_PRI.AlarmHigh,
                    system.SupplyVoltage.U_PWR_PRI.AlarmHighConfig);

                // The secondary supply is filled only when its actual value is applicable, with
                // the same steps as the primary supply.
                if (system.SupplyVoltage.U_PWR_SEC.Actual.IsApplicable)
                {
                    CheckDeviceParameter(system.SupplyVoltage.U_PWR_SEC.AlarmLowLimit);
                    _snapshot.System.D_U_PWR_SEC_MIN_A = (double)system.SupplyVoltage.U_PWR_SEC.AlarmLowLimit.Value;
                    CheckDeviceParameter(system.SupplyVoltage.U_PWR_SEC.AlarmHighLimit);
                    _snapshot.System.D_U_PWR_SEC_MAX_A = (double)system.SupplyVoltage.U_PWR_SEC.AlarmHighLimit.Value;
                    CheckDeviceParameter(system.SupplyVoltage.U_PWR_SEC.AlarmHighLimit);
                    CheckDeviceParameter(system.SupplyVoltage.U_PWR_SEC.WarningLowLimit);
                    CheckDeviceParameter(system.SupplyVoltage.U_PWR_SEC.WarningHighLimit);
                    CheckDeviceParameter(system.SupplyVoltage.U_PWR_SEC.AlarmHighLimit);
                    _snapshot.System.D_U_PWR_SEC.SetLimit(
                        system.SupplyVoltage.U_PWR_SEC.AlarmLowLimit.Default,
                        system.SupplyVoltage.U_PWR_SEC.AlarmHighLimit.Value,
                        system.SupplyVoltage.U_PWR_SEC.WarningLowLimit.Value,
                        system.SupplyVoltage.U_PWR_SEC.WarningHighLimit.Value,
                        system.SupplyVoltage.U_PWR_SEC.AlarmLowLimit.Default,
                        system.SupplyVoltage.U_PWR_SEC.AlarmHighLimit.Value,
                        0,
                        100);

                    _snapshot.System.D_U_PWR_SEC.Unit = system.SupplyVoltage.U_PWR_SEC.Actual.Unit.DefaultText;
                    CheckDeviceParameter(system.SupplyVoltage.U_PWR_SEC.Actual);
                    _snapshot.System.D_U_PWR_SEC.Value = system.SupplyVoltage.U_PWR_SEC.Actual.Value;

                    _snapshot.System.D_U_PWR_SEC.MinAlarmQuality = GetQualityFromAlarms(
                        system.SupplyVoltage.U_PWR_SEC.AlarmLow,
                        system.SupplyVoltage.U_PWR_SEC.AlarmLowConfig);

                    _snapshot.System.D_U_PWR_SEC.MinWarningQuality = GetQualityFromWarnings(
                        system.SupplyVoltage.U_PWR_SEC.AlarmLow,
                        system.SupplyVoltage.U_PWR_SEC.AlarmLowConfig);

                    _snapshot.System.D_U_PWR_SEC.MaxAlarmQuality = GetQualityFromAlarms(
                        system.SupplyVoltage.U_PWR_SEC.AlarmHigh,
                        system.SupplyVoltage.U_PWR_SEC.AlarmHighConfig);

                    _snapshot.System.D_U_PWR_SEC.MaxWarningQuality = GetQualityFromWarnings(
                        system.SupplyVoltage.U_PWR_SEC.AlarmHigh,
                        system.SupplyVoltage.U_PWR_SEC.AlarmHighConfig);
                }
            }
        }

        /// <summary>
        /// Copies segment-wide values into _snapshot.Segment. Like GatherSystemData, it runs again
        /// at each segment gathering.
        /// </summary>
        void GatherSegmentData(SegmentOnlineDeviceModelContainer segment)
        {

            //
            // segment.General
            //
            CheckDeviceParameter(segment.General.Tag);
            _snapshot.Segment.TAG = segment.General.Tag.Value;

            CheckDeviceParameter(segment.General.C_H1_ENABLE);
            _snapshot.Segment.C_H1_ENABLE = segment.General.C_H1_ENABLE.Value;

            CheckDeviceParameter(segment.General.D_H1_COMMUNICATION_ACTIVE.Actual);
            _snapshot.Segment.D_H1_COMMUNICATION_ACTIVE = segment.General.D_H1_COMMUNICATION_ACTIVE.Actual.Value;


            // Module, node list and trunk alarms are read only on non-mobile systems.
            if (_isMobile == false)
            {
                //
                // segment.Module
                //
                if (segment.Module.C_H1_MODULE_TYPE_A.IsApplicable)
                {
                    CheckDeviceParameter(segment.Module.C_H1_MODULE_TYPE_A);
                    _snapshot.Segment.C_H1_MODULE_TYPE_A = segment.Module.C_H1_MODULE_TYPE_A.Value;

                    _snapshot.Segment.A_H1_MODULE_MISMATCH_A =
                        GetQualityFromAlarms(
                        segment.Module.A_H1_MODULE_MISMATCH_A.Alarm,
                        segment.Module.A_H1_MODULE_MISMATCH_A.AlarmConfig);

                    _snapshot.Segment.A_H1_MODULE_FAILURE_A =
                        GetQualityFromAlarms(
                        segment.Module.A_H1_MODULE_FAILURE_A.Alarm,
                        segment.Module.A_H1_MODULE_FAILURE_A.AlarmConfig);
                }
                if (segment.Module.D_H1_MODULE_TYPE_A.IsApplicable)
                {
                    CheckDeviceParameter(segment.Module.D_H1_MODULE_TYPE_A);
                    _snapshot.Segment.D_H1_MODULE_TYPE_A = segment.Module.D_H1_MODULE_TYPE_A.Value;

                    CheckDeviceParameter(segment.Module.D_H1_MODULE_FAILURE_A);
                    _snapshot.Segment.D_H1_MODULE_FAILURE_A = segment.Module.D_H1_MODULE_FAILURE_A.Value;
                }
                if (segment.Module.C_H1_MODULE_TYPE_B.IsApplicable)
                {
                    CheckDeviceParameter(segment.Module.C_H1_MODULE_TYPE_B);
                    _snapshot.Segment.C_H1_MODULE_TYPE_B = segment.Module.C_H1_MODULE_TYPE_B.Value;

                    _snapshot.Segment.A_H1_MODULE_MISMATCH_B =
                        GetQualityFromAlarms(
                        segment.Module.A_H1_MODULE_MISMATCH_B.Alarm,
                        segment.Module.A_H1_MODULE_MISMATCH_B.AlarmConfig);

                    _snapshot.Segment.A_H1_MODULE_FAILURE_B =
                        GetQualityFromAlarms(
                        segment.Module.A_H1_MODULE_FAILURE_B.Alarm,
                        segment.Module.A_H1_MODULE_FAILURE_B.AlarmConfig);
                }
                if (segment.Module.D_H1_MODULE_TYPE_B.IsApplicable)
                {
                    CheckDeviceParameter(segment.Module.D_H1_MODULE_TYPE_B);
                    _snapshot.Segment.D_H1_MODULE_TYPE_B = segment.Module.D_H1_MODULE_TYPE_B.Value;

                    CheckDeviceParameter(segment.Module.D_H1_MODULE_FAILURE_B);
                    _snapshot.Segment.D_H1_MODULE_FAILURE_B = segment.Module.D_H1_MODULE_FAILURE_B.Value;
                }
                // The overall mismatch alarm is set only if its alarm is applicable.
                if (segment.Module.A_H1_MODULE_MISMATCH.Alarm.IsApplicable)
                    _snapshot.Segment.A_H1_MODULE_MISMATCH =
                        GetQualityFromAlarms(
                        segment.Module.A_H1_MODULE_MISMATCH.Alarm,
                        segment.Module.A_H1_MODULE_MISMATCH.AlarmConfig);

                //
                // segment.Alarms
                //

                if (segment.Alarms.H1_LL_NODE_MISSING.Alarm.IsApplicable)
                {
                    _snapshot.Segment.H1_LL_NODE_MISSING = GetQualityFromAlarms(
                        segment.Alarms.H1_LL_NODE_MISSING.Alarm,
                        segment.Alarms.H1_LL_NODE_MISSING.AlarmConfig);

                    _snapshot.Segment.H1_LL_NODE_UNKNOWN = GetQualityFromWarnings(
                        segment.Alarms.H1_LL_NODE_UNKNOWN.Alarm,
                        segment.Alarms.H1_LL_NODE_UNKNOWN.AlarmConfig);
                }

                CheckDeviceParameter(segment.General.RAW_DATA);
                // The trunk alarm is read only when it is applicable and either topology settings
                // are ignored or a surge protector is attached. Otherwise the fields keep the
                // values of the new entry.
                if (segment.Alarms.A_H1_TRUNKALARM.Alarm.IsApplicable &&
                    (segment.General.RAW_DATA.IgnoreTopologySettings.Value == true ||
                    segment.General.RAW_DATA.SurgeProtectorAttached.Value == true))
                {
                    CheckDeviceParameter(segment.General.D_H1_TRUNKALARM_DETECTED.Actual);
                    _snapshot.Segment.D_H1_TRUNKALARM = segment.General.D_H1_TRUNKALARM_DETECTED.Actual.Value;

                    _snapshot.Segment.A_H1_TRUNKALARM = GetQualityFromAlarms(
                        segment.Alarms.A_H1_TRUNKALARM.Alarm,
                        segment.Alarms.A_H1_TRUNKALARM.AlarmConfig);

                }
            }

            //
            // segment.MeasuredData
            //
            if (segment.MeasuredData.H1_U.Actual.IsApplicable)
            {
                CheckDeviceParameter(segment.MeasuredData.H1_U.WarningLowLimit);
                CheckDeviceParameter(segment.MeasuredData.H1_U.WarningHighLimit);

                _snapshot.Segment.D_H1_U.SetLimit(
                    segment.MeasuredData.H1_U.AlarmLowLimit.Default,
                    segment.MeasuredData.H1_U.AlarmHighLimit.Default,
                    segment.MeasuredData.H1_U.WarningLowLimit.Value,
                    segment.MeasuredData.H1_U.WarningHighLimit.Value,
                    segment.TopologyLimits.PowerSupplyOutputVoltageMin.Value,
                    segment.TopologyLimits.PowerSupplyOutputVoltageMax.Value,
                    0,
                    100);

                _snapshot.Segment.D_H1_U.Unit = segment.MeasuredData.H1_U.Actual.Unit.DefaultText;
                CheckDeviceParameter(segment.MeasuredData.H1_U.Actual);
                _snapshot.Segment.D_H1_U.Value = segment.MeasuredData.H1_U.Actual.Value;

                _snapshot.Segment.D_H1_U.MinAlarmQuality = GetQualityFromAlarms(
                    segment.MeasuredData.H1_U.AlarmLow,
                    segment.MeasuredData.H1_U.AlarmLowConfig);

                _snapshot.Segment.D_H1_U.MinWarningQuality = GetQualityFromWarnings(
                    segment.MeasuredData.H1_U.AlarmLow,
                    segment.MeasuredData.H1_U.AlarmLowConfig);

                _snapshot.Segment.D_H1_U.MaxAlarmQuality = GetQualityFromAlarms(
                    segment.MeasuredData.H1_U.AlarmHigh,
                    segment.MeasuredData.H1_U.AlarmHighConfig);

                _snapshot.Segment.D_H1_U.MaxWarningQuality = GetQualityFromWarnings(
                    segment.MeasuredData.H1_U.AlarmHigh,
                    segment.MeasuredData.H1_U.AlarmHighConfig);
            }
            // Current is read only on non-mobile systems. Its Min and Max alarm qualities are
            // fixed at Good, so only warnings rate it.
            if (_isMobile == false)
            {
                CheckDeviceParameter(segment.MeasuredData.H1_I.WarningLowLimit);
                CheckDeviceParameter(segment.MeasuredData.H1_I.WarningHighLimit);

                _snapshot.Segment.D_H1_I.SetLimit(
                    segment.MeasuredData.H1_I.WarningLowLimit.AbsMin,
                    segment.MeasuredData.H1_I.WarningHighLimit.AbsMax,
                    segment.MeasuredData.H1_I.WarningLowLimit.Value,
                    segment.MeasuredData.H1_I.WarningHighLimit.Value,
                    segment.MeasuredData.H1_I.WarningLowLimit.AbsMin,
                    segment.TopologyLimits.PowerSupplyOutputCurrent.Value,
                    segment.MeasuredData.H1_I.WarningLowLimit.AbsMin,
                    segment.MeasuredData.H1_I.WarningHighLimit.AbsMax);

                _snapshot.Segment.D_H1_I.Unit = segment.MeasuredData.H1_I.Actual.Unit.DefaultText;
                CheckDeviceParameter(segment.MeasuredData.H1_I.Actual);
                _snapshot.Segment.D_H1_I.Value = segment.MeasuredData.H1_I.Actual.Value;

                _snapshot.Segment.D_H1_I.MinWarningQuality = GetQualityFromWarnings(
                    segment.MeasuredData.H1_I.AlarmLow,
                    segment.MeasuredData.H1_I.AlarmLowConfig);
                _snapshot.Segment.D_H1_I.MinAlarmQuality = STEQuality.Good;

                _snapshot.Segment.D_H1_I.MaxWarningQuality = GetQualityFromWarnings(
                    segment.MeasuredData.H1_I.AlarmHigh,
                    segment.MeasuredData.H1_I.AlarmHighConfig);
                _snapshot.Segment.D_H1_I.MaxAlarmQuality = STEQuality.Good;
            }

            // DC unbalance uses the warning defaults in the topology position, and its range spans
            // the alarm limits from AbsMin to AbsMax.
            if (segment.MeasuredData.H1_DC_UNBALANCE.Actual.IsApplicable)
            {
                CheckDeviceParameter(segment.MeasuredData.H1_DC_UNBALANCE.WarningLowLimit);
                CheckDeviceParameter(segment.MeasuredData.H1_DC_UNBALANCE.WarningHighLimit);

                _snapshot.Segment.D_H1_DC_UNBALANCE.SetLimit(
                    segment.MeasuredData.H1_DC_UNBALANCE.AlarmLowLimit.Default,
                    segment.MeasuredData.H1_DC_UNBALANCE.AlarmHighLimit.Default,
                    segment.MeasuredData.H1_DC_UNBALANCE.WarningLowLimit.Value,
                    segment.MeasuredData.H1_DC_UNBALANCE.WarningHighLimit.Value,
                    segment.MeasuredData.H1_DC_UNBALANCE.WarningLowLimit.Default,
                    segment.MeasuredData.H1_DC_UNBALANCE.WarningHighLimit.Default,
                    segment.MeasuredData.H1_DC_UNBALANCE.AlarmLowLimit.AbsMin,
                    segment.MeasuredData.H1_DC_UNBALANCE.AlarmHighLimit.AbsMax);

                _snapshot.Segment.D_H1_DC_UNBALANCE.Unit = segment.MeasuredData.H1_DC_UNBALANCE.Actual.Unit.DefaultText;
                CheckDeviceParameter(segment.MeasuredData.H1_DC_UNBALANCE.Actual);
                _snapshot.Segment.D_H1_DC_UNBALANCE.Value = segment.MeasuredData.H1_DC_UNBALANCE.Actual.Value;

                _snapshot.Segment.D_H1_DC_UNBALANCE.MinAlarmQuality = GetQualityFromAlarms(
                    segment.MeasuredData.H1_DC_UNBALANCE.AlarmLow,
                    segment.MeasuredData.H1_DC_UNBALANCE.AlarmLowConfig);

                _snapshot.Segment.D_H1_DC_UNBALANCE.MinWarningQuality = GetQualityFromWarnings(
                    segment.MeasuredData.H1_DC_UNBALANCE.AlarmLow,
                    segment.MeasuredData.H1_DC_UNBALANCE.AlarmLowConfig);

                _snapshot.Segment.D_H1_DC_UNBALANCE.MaxAlarmQuality = GetQualityFromAlarms(
                    segment.MeasuredData.H1_DC_UNBALANCE.AlarmHigh,
                    segment.MeasuredData.H1_DC_UNBALANCE.AlarmHighConfig);

                _snapshot.Segment.D_H1_DC_UNBALANCE.MaxWarningQuality = GetQualityFromWarnings(
                    segment.MeasuredData.H1_DC_UNBALANCE.AlarmHigh,
                    segment.MeasuredData.H1_DC_UNBALANCE.AlarmHighConfig);
            }


            // Noise has only a high side: the Min qualities are fixed at Good, and only the high
            // alarm record rates it.
            CheckDeviceParameter(segment.MeasuredData.H1_NOISE_LEVEL.WarningHighLimit);
            _snapshot.Segment.D_H1_NOISE_LEVEL.SetLimit(
                segment.MeasuredData.H1_NOISE_LEVEL.AlarmHighLimit.AbsMin,
                segment.MeasuredData.H1_NOISE_LEVEL.AlarmHighLimit.Default,
                segment.MeasuredData.H1_NOISE_LEVEL.WarningHighLimit.AbsMin,
                segment.MeasuredData.H1_NOISE_LEVEL.WarningHighLimit.Value,
                segment.MeasuredData.H1_NOISE_LEVEL.WarningHighLimit.AbsMin,
                segment.MeasuredData.H1_NOISE_LEVEL.WarningHighLimit.Default,
                segment.MeasuredData.H1_NOISE_LEVEL.AlarmHighLimit.AbsMin,
                segment.MeasuredData.H1_NOISE_LEVEL.AlarmHighLimit.AbsMax);

            _snapshot.Segment.D_H1_NOISE_LEVEL.Unit = segment.MeasuredData.H1_NOISE_LEVEL.Actual.Unit.DefaultText;
            CheckDeviceParameter(segment.MeasuredData.H1_NOISE_LEVEL.Actual);
            // This value is also where CalculateNodeDependentSegmentValues starts
            // L_H1_NOISE_LEVEL.
            _snapshot.Segment.D_H1_NOISE_LEVEL.Value = segment.MeasuredData.H1_NOISE_LEVEL.Actual.Value;

            _snapshot.Segment.D_H1_NOISE_LEVEL.MinAlarmQuality = STEQuality.Good;
            _snapshot.Segment.D_H1_NOISE_LEVEL.MinWarningQuality = STEQuality.Good;

            _snapshot.Segment.D_H1_NOISE_LEVEL.MaxAlarmQuality = GetQualityFromAlarms(
                segment.MeasuredData.H1_NOISE_LEVEL.AlarmHigh,
                segment.MeasuredData.H1_NOISE_LEVEL.AlarmHighConfig);

            _snapshot.Segment.D_H1_NOISE_LEVEL.MaxWarningQuality = GetQualityFromWarnings(
                segment.MeasuredData.H1_NOISE_LEVEL.AlarmHigh,
                segment.MeasuredData.H1_NOISE_LEVEL.AlarmHighConfig);

            // Jitter is treated like noise, with a high side only.
            CheckDeviceParameter(segment.MeasuredData.H1_JITTER_LEVEL.WarningHighLimit);
            _snapshot.Segment.D_H1_JITTER_LEVEL.SetLimit(
                segment.MeasuredData.H1_JITTER_LEVEL.AlarmHighLimit.AbsMin,
                segment.MeasuredData.H1_JITTER_LEVEL.AlarmHighLimit.Default,
                segment.MeasuredData.H1_JITTER_LEVEL.WarningHighLimit.AbsMin,
                segment.MeasuredData.H1_JITTER_LEVEL.WarningHighLimit.Value,
                segment.MeasuredData.H1_JITTER_LEVEL.WarningHighLimit.AbsMin,
                segment.MeasuredData.H1_JITTER_LEVEL.WarningHighLimit.Default,
                segment.MeasuredData.H1_JITTER_LEVEL.AlarmHighLimit.AbsMin,
                segment.MeasuredData.H1_JITTER_LEVEL.AlarmHighLimit.AbsMax);

            _snapshot.Segment.D_H1_JITTER_LEVEL.Unit = segment.MeasuredData.H1_JITTER_LEVEL.Actual.Unit.DefaultText;
            CheckDeviceParameter(segment.MeasuredData.H1_JITTER_LEVEL.Actual);
            _snapshot.Segment.D_H1_JITTER_LEVEL.Value = segment.MeasuredData.H1_JITTER_LEVEL.Actual.Value;


            _snapshot.Segment.D_H1_JITTER_LEVEL.MinAlarmQuality = STEQuality.Good;
            _snapshot.Segment.D_H1_JITTER_LEVEL.MinWarningQuality = STEQuality.Good;

            _snapshot.Segment.D_H1_JITTER_LEVEL.MaxAlarmQuality = GetQualityFromAlarms(
                segment.MeasuredData.H1_JITTER_LEVEL.AlarmHigh,
                segment.MeasuredData.H1_JITTER_LEVEL.AlarmHighConfig);

            _snapshot.Segment.D_H1_JITTER_LEVEL.MaxWarningQuality = GetQualityFromWarnings(
                segment.MeasuredData.H1_JITTER_LEVEL.AlarmHigh,
                segment.MeasuredData.H1_JITTER_LEVEL.AlarmHighConfig);

            // The minimum signal level is rated only on its low side; its Max qualities are fixed
            // at Good.
            CheckDeviceParameter(segment.MeasuredData.H1_SIGNAL_LEVEL_MIN.WarningLowLimit);
            _snapshot.Segment.D_H1_SIGNAL_LEVEL_MIN.SetLimit(
                segment.MeasuredData.H1_SIGNAL_LEVEL_MIN.AlarmLowLimit.Default,
                segment.MeasuredData.H1_SIGNAL_LEVEL_MIN.AlarmLowLimit.AbsMax,
                segment.MeasuredData.H1_SIGNAL_LEVEL_MIN.WarningLowLimit.Value,
                segment.MeasuredData.H1_SIGNAL_LEVEL_MIN.WarningLowLimit.AbsMax,
                segment.TopologyLimits.SignalLevelMin.Value,
                segment.MeasuredData.H1_SIGNAL_LEVEL_MIN.AlarmLowLimit.AbsMax,
                segment.MeasuredData.H1_SIGNAL_LEVEL_MIN.AlarmLowLimit.AbsMin,
                segment.MeasuredData.H1_SIGNAL_LEVEL_MIN.AlarmLowLimit.AbsMax);

            _snapshot.Segment.D_H1_SIGNAL_LEVEL_MIN.Unit = segment.MeasuredData.H1_SIGNAL_LEVEL_MIN.Actual.Unit.DefaultText;
            CheckDeviceParameter(segment.MeasuredData.H1_SIGNAL_LEVEL_MIN.Actual);
            _snapshot.Segment.D_H1_SIGNAL_LEVEL_MIN.Value = segment.MeasuredData.H1_SIGNAL_LEVEL_MIN.Actual.Value;

            _snapshot.Segment.D_H1_SIGNAL_LEVEL_MIN.MinAlarmQuality = GetQualityFromAlarms(
                segment.MeasuredData.H1_SIGNAL_LEVEL_MIN.AlarmLow,
                segment.MeasuredData.H1_SIGNAL_LEVEL_MIN.AlarmLowConfig);

            _snapshot.Segment.D_H1_SIGNAL_LEVEL_MIN.MinWarningQuality = GetQualityFromWarnings(
                segment.MeasuredData.H1_SIGNAL_LEVEL_MIN.AlarmLow,
                segment.MeasuredData.H1_SIGNAL_LEVEL_MIN.AlarmLowConfig);

            _snapshot.Segment.D_H1_SIGNAL_LEVEL_MIN.MaxAlarmQuality = STEQuality.Good;
            _snapshot.Segment.D_H1_SIGNAL_LEVEL_MIN.MaxWarningQuality = STEQuality.Good;

            CheckDeviceParameter(segment.MeasuredData.H1_SIGNAL_LEVEL_MAX.WarningHighLimit);
            // The maximum signal level uses 0 for every lower bound and is rated only on its high
            // side.
            _snapshot.Segment.D_H1_SIGNAL_LEVEL_MAX.SetLimit(
                0,
                segment.MeasuredData.H1_SIGNAL_LEVEL_MAX.AlarmHighLimit.Default,
                0,
                segment.MeasuredData.H1_SIGNAL_LEVEL_MAX.WarningHighLimit.Value,
                0,
                segment.TopologyLimits.SignalLevelMax.Value,
                0,
                segment.MeasuredData.H1_SIGNAL_LEVEL_MAX.AlarmHighLimit.AbsMax);

            _snapshot.Segment.D_H1_SIGNAL_LEVEL_MAX.Unit = segment.MeasuredData.H1_SIGNAL_LEVEL_MAX.Actual.Unit.DefaultText;
            CheckDeviceParameter(segment.MeasuredData.H1_SIGNAL_LEVEL_MAX.Actual);
            _snapshot.Segment.D_H1_SIGNAL_LEVEL_MAX.Value = segment.MeasuredData.H1_SIGNAL_LEVEL_MAX.Actual.Value;


            _snapshot.Segment.D_H1_SIGNAL_LEVEL_MAX.MinAlarmQuality = STEQuality.Good;
            _snapshot.Segment.D_H1_SIGNAL_LEVEL_MAX.MinWarningQuality = STEQuality.Good;

            _snapshot.Segment.D_H1_SIGNAL_LEVEL_MAX.MaxAlarmQuality = GetQualityFromAlarms(
                segment.MeasuredData.H1_SIGNAL_LEVEL_MAX.AlarmHigh,
                segment.MeasuredData.H1_SIGNAL_LEVEL_MAX.AlarmHighConfig);

            _snapshot.Segment.D_H1_SIGNAL_LEVEL_MAX.MaxWarningQuality = GetQualityFromWarnings(
                segment.MeasuredData.H1_SIGNAL_LEVEL_MAX.AlarmHigh,
                segment.MeasuredData.H1_SIGNAL_LEVEL_MAX.AlarmHighConfig);

        }

        /// <summary>
        /// Start values for the counters whose deltas over the snapshot window are derived later.
        /// On a bus other than FF the FF counters hold their defaults, so their start and end
        /// values are equal.
        /// </summary>
        void GetFrameCounterStartValues(SystemOnlineDeviceModelBase system, SegmentOnlineDeviceModelContainer segment)
        {
            // Read once before the loop, so the window starts before any node is polled.
            if (system.Management.C_FIELDBUS_TYPE.Value == FieldbusTypeEnum.FF)
            {
                CheckDeviceParameter(segment.FFStatistics.D_H1_FF_PN_B01);
                _snapshot.Segment.D_H1_FF_PN_B01_Start = segment.FFStatistics.D_H1_FF_PN_B01.Value;

                CheckDeviceParameter(segment.FFStatistics.D_H1_FF_PN_V_MID);
                _snapshot.Segment.D_H1_FF_PN_V_MID_Start = segment.FFStatistics.D_H1_FF_PN_V_MID.Value;

                CheckDeviceParameter(segment.FFStatistics.D_H1_FF_PN_V_MRD);
                _snapshot.Segment.D_H1_FF_PN_V_MRD_Start = segment.FFStatistics.D_H1_FF_PN_V_MRD.Value;

                CheckDeviceParameter(segment.FFStatistics.D_H1_FF_PN_V_ST);
                _snapshot.Segment.D_H1_FF_PN_V_ST_Start = segment.FFStatistics.D_H1_FF_PN_V_ST.Value;
            }
            else
            {
                _snapshot.Segment.D_H1_FF_PN_B01_Start = segment.FFStatistics.D_H1_FF_PN_B01.Default;
                _snapshot.Segment.D_H1_FF_PN_V_MID_Start = segment.FFStatistics.D_H1_FF_PN_V_MID.Default;
                _snapshot.Segment.D_H1_FF_PN_V_MRD_Start = segment.FFStatistics.D_H1_FF_PN_V_MRD.Default;
                _snapshot.Segment.D_H1_FF_PN_V_ST_Start = segment.FFStatistics.D_H1_FF_PN_V_ST.Default;
            }

            //
            // segment.Statistics
            //
            CheckDeviceParameter(segment.Statistics.D_H1_CRC_ERRORS);
            // The error and frame counters are read on every bus type.
            _snapshot.Segment.D_H1_CRC_ERRORS_Start = segment.Statistics.D_H1_CRC_ERRORS.Value;

            CheckDeviceParameter(segment.Statistics.D_H1_FRAMING_ERRORS);
            _snapshot.Segment.D_H1_FRAMING_ERRORS_Start = segment.Statistics.D_H1_FRAMING_ERRORS.Value;

            CheckDeviceParameter(segment.Statistics.D_H1_RECEIVED_FRAMES);
            _snapshot.Segment.D_H1_RECEIVED_FRAMES_Start = segment.Statistics.D_H1_RECEIVED_FRAMES.Value;
        }

        /// <summary>
        /// Called at each segment gathering, so the end values belong to the last gathering of the
        /// run. Example: 120 CRC errors at the start and 135 at the last gathering give 15 errors
        /// over the window.
        /// </summary>
        void GetFrameCounterEndValues(SystemOnlineDeviceModelBase system, SegmentOnlineDeviceModelContainer segment)
        {
            if (system.Management.C_FIELDBUS_TYPE.Value == FieldbusTypeEnum.FF)
            {
                CheckDeviceParameter(segment.FFStatistics.D_H1_FF_PN_B01);
                _snapshot.Segment.D_H1_FF_PN_B01_End = segment.FFStatistics.D_H1_FF_PN_B01.Value;

                CheckDeviceParameter(segment.FFStatistics.D_H1_FF_PN_V_MID);
                _snapshot.Segment.D_H1_FF_PN_V_MID_End = segment.FFStatistics.D_H1_FF_PN_V_MID.Value;

                CheckDeviceParameter(segment.FFStatistics.D_H1_FF_PN_V_MRD);
                _snapshot.Segment.D_H1_FF_PN_V_MRD_End = segment.FFStatistics.D_H1_FF_PN_V_MRD.Value;

                CheckDeviceParameter(segment.FFStatistics.D_H1_FF_PN_V_ST);
                _snapshot.Segment.D_H1_FF_PN_V_ST_End = segment.FFStatistics.D_H1_FF_PN_V_ST.Value;
            }
            else
            {
                // Defaults are used as on the start side, so on a non-FF bus the FF start and end
                // values match.
                _snapshot.Segment.D_H1_FF_PN_B01_End = segment.FFStatistics.D_H1_FF_PN_B01.Default;
                _snapshot.Segment.D_H1_FF_PN_V_MID_End = segment.FFStatistics.D_H1_FF_PN_V_MID.Default;
                _snapshot.Segment.D_H1_FF_PN_V_MRD_End = segment.FFStatistics.D_H1_FF_PN_V_MRD.Default;
                _snapshot.Segment.D_H1_FF_PN_V_ST_End = segment.FFStatistics.D_H1_FF_PN_V_ST.Default;
            }

            //
            // segment.Statistics
            //
            CheckDeviceParameter(segment.Statistics.D_H1_CRC_ERRORS);
            _snapshot.Segment.D_H1_CRC_ERRORS_End = segment.Statistics.D_H1_CRC_ERRORS.Value;

            CheckDeviceParameter(segment.Statistics.D_H1_FRAMING_ERRORS);
            _snapshot.Segment.D_H1_FRAMING_ERRORS_End = segment.Statistics.D_H1_FRAMING_ERRORS.Value;

            CheckDeviceParameter(segment.Statistics.D_H1_RECEIVED_FRAMES);
            _snapshot.Segment.D_H1_RECEIVED_FRAMES_End = segment.Statistics.D_H1_RECEIVED_FRAMES.Value;

        }
    }
}
