/*
 * Drives live monitoring of one segment of one ADM in a measurement session, and turns each
 * monitoring pass into a snapshot entry. BeginMonitoring subscribes a fixed set of system,
 * segment, topology and per-device data objects for refresh, and it records the session quality
 * containers whose min/max can be reset. EndMonitoring unsubscribes them again. Each
 * Sequence_DoMonitoring pass first checks the subscription and synchronization. It then builds a
 * SnapshotEntry from the live containers through CreateEntry, runs it through a DgwLoggingReport
 * and copies the analysed snapshot back into the session. Commissioned segments read enable flags
 * and alarm states, while non-commissioned ones decode status bits.
 */
using System;
using System.Collections;
using Briririx.Adm.DeviceModel.Algorithms.Snapshot;
using Briririx.Adm.DeviceModel.DmaStructure.Container.Snapshot;
using Briririx.Adm.DeviceModel.Snapshot;
using Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser;
using Briririx.DataTypes;
using Briririx.DataTypes.Snapshot;
using Briririx.DataTypes.Snapshot.QualityAnalyser;
using Briririx.DataTypes.ZenraFen;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Exceptions;
using Briririx.ZenraFen.DeviceModel.DataObjects;
using Briririx.ZenraFen.DeviceModel.Structure.Container;
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;

namespace Briririx.ZenraFen.DeviceModel.Structure.Algorithm
{
    /// <summary>
    /// Processes data monitoring during device operation process
    /// </summary>
    public class SnapshotMonitoringFiller
    {
        /// <summary>
        /// Every method reads live containers from this session and writes analysed results back
        /// into its Snapshot, so the filler keeps no device data of its own apart from the
        /// subscription lists.
        /// </summary>
        private readonly MeasurementsSession _session;
        /// <summary>
        /// Per-device data objects subscribed for refresh, filled from the configured and
        /// unconfigured device lists. It is cleared at the start of each activation so a second
        /// BeginMonitoring does not subscribe the same objects twice. Deactivation unsubscribes the
        /// entries but leaves the list filled.
        /// </summary>
        private readonly ArrayList _subscribedNodeDataObjects = new ArrayList();
        /// <summary>
        /// Index into _session.TransducerBlockAdm. Together with _segmentId it selects the one
        /// segment this filler monitors, and it also feeds the flat segment id computed in
        /// Sequence_DoMonitoring.
        /// </summary>
        private readonly int _admId;
        /// <summary>
        /// Index into adm.Segment of the monitored segment.
        /// </summary>
        private readonly int _segmentId;
        /// <summary>
        /// System and segment data objects subscribed for refresh, null until the first activation.
        /// Sequence_DoMonitoring treats null or empty as not activated, and it runs its
        /// synchronization check only on these objects, not on the per-device list.
        /// </summary>
        private PrireLin.Frameworks.DataObjects.Framework.DataObjectBase[] _subscribedDataObjects;
        /// <summary>
        /// Session-side quality containers whose actual minimum and maximum ResetMinMax rewrites.
        /// It is set on activation and set back to null on deactivation, which turns ResetMinMax
        /// into a no-op and makes Sequence_DoMonitoring report an error until monitoring begins
        /// again.
        /// </summary>
        private IDoubleQualityContainer[] _qualityContainer;
        /// <summary>
        /// One-shot reset request. BeginMonitoring sets it, and the first pass of
        /// Sequence_DoMonitoring that gets as far as copying results clears it, so later passes
        /// keep accumulating min/max.
        /// </summary>
        private bool _performReset;

        /// <summary>
        /// Only stores the identifiers. Nothing is subscribed and neither index is used until
        /// BeginMonitoring.
        /// </summary>
        public SnapshotMonitoringFiller(MeasurementsSession session, int admId, int segmentId)
        {
            _admId = admId;
            _segmentId = segmentId;
            _session = session;
        }

        /// <summary>
        /// Activates device data space for monitoring of selected parameters
        /// </summary>
        /// <param name="performReset">If <c>true</c>, min/max values would be initialized,
        /// otherwise minimum would not be updated to be greater that current actual value
        /// and maximum would be not to be less than actual value.</param>
        public void BeginMonitoring(bool performReset)
        {
            // Subscription happens before the flag is stored, so if activation throws, the
            // previous _performReset value is left as it was.
            ActivateDeviceParameters();
            _performReset = performReset;
        }


        /// <summary>
        /// Deactivates device data space for monitoring of all monitored parameters
        /// </summary>
        public void EndMonitoring()
        {
            // Expects a prior BeginMonitoring, because deactivation iterates
            // _subscribedDataObjects, which only activation assigns.
            DeactivateDeviceParameters();
        }

        /// <summary>
        /// Resets values of devices elements minimum and maximum limits to actual.
        /// </summary>
        public void ResetMinMax()
        {
            // With no active monitoring there is nothing to reset. For each container, a
            // synchronized actual value becomes both minimum and maximum: an actual of 24.1 gives
            // min = max = 24.1. An unsynchronized one sets both to NaN, so no earlier bound is
            // kept.
            if (_qualityContainer == null) return;
            foreach (IDoubleQualityContainer qc in _qualityContainer)
                if (qc.Actual.IsSourceSynchronized)
                {
                    qc.ActualMinimum.Value = qc.Actual.Value;
                    qc.ActualMaximum.Value = qc.Actual.Value;
                }
                else
                {
                    qc.ActualMinimum.Value = double.NaN;
                    qc.ActualMaximum.Value = double.NaN;
                }
        }

        /// <summary>
        /// Resets on devices nodes minimum and maximum limits to actual.
        /// </summary>
        public void ResetNodeMinMax()
        {
            // Works on the session snapshot's nodes rather than on _qualityContainer, so it has no
            // check on monitoring being active. Each node's signal level min/max collapse to the
            // synchronized actual value, or to NaN when it is not synchronized, the same rule
            // ResetMinMax uses.
            foreach (SnapshotNode node in _session.Snapshot.Segment.Node)
            {
                if (node.NODE_SIGNAL_LEVEL.Actual.IsSourceSynchronized)
                {
                    node.NODE_SIGNAL_LEVEL.ActualMinimum.Value = node.NODE_SIGNAL_LEVEL.Actual.Value;
                    node.NODE_SIGNAL_LEVEL.ActualMaximum.Value = node.NODE_SIGNAL_LEVEL.Actual.Value;
                }
                else
                {
                    node.NODE_SIGNAL_LEVEL.ActualMinimum.Value = double.NaN;
                    node.NODE_SIGNAL_LEVEL.ActualMaximum.Value = double.NaN;
                }
            }
        }

        /// <summary>
        /// Subscribes everything a monitoring pass reads and records the containers for min/max
        /// reset. It rebuilds both subscription collections from the current segment contents, so
        /// devices added to FDConfigured or FDUnconfigured only get picked up by a fresh
        /// activation.
        /// </summary>
        private void ActivateDeviceParameters()
        {
            TBAdmOnlineSessionContainer adm = _session.TransducerBlockAdm[_admId];
            TBAdmSegmentOnlineSessionContainer segment = adm.Segment[_segmentId];
            SnapshotSegment segmentSnapshot = _session.Snapshot.Segment;

            // Topology limits are activated first, from the segment topology, board type and
            // active node count. SetLimits and GatherNodeData later read TopologyLimits for the
            // good ranges and the current limit.
            segment.TopologyLimits.Activate(segment.Topology, adm.System.BOARD_TYPE, segment.H1_NUM_ACTIVE_NODES);
            
            // The session snapshot's source-synchronized state is reset through
            // SnapshotSystemHelper before the subscription lists are rebuilt.
            SnapshotSystemHelper.ResetSourceSynchronized(_session.Snapshot.System, segmentSnapshot);

            // Without this clear, a repeated activation would append every device's objects a
            // second time.
            _subscribedNodeDataObjects.Clear();
            // Nine containers: the two supply voltages from the session system snapshot and seven
            // segment values. Only these get min/max reset by ResetMinMax, while node signal
            // levels are handled by ResetNodeMinMax.
            _qualityContainer = new IDoubleQualityContainer[] {
                   _session.Snapshot.System.D_U_PWR_PRI,
                   _session.Snapshot.System.D_U_PWR_SEC,
                   segmentSnapshot.H1_U,
                   segmentSnapshot.H1_I,
                   segmentSnapshot.H1_SIGNAL_LEVEL_MIN,
                   segmentSnapshot.H1_SIGNAL_LEVEL_MAX,
                   segmentSnapshot.H1_NOISE_LEVEL,
                   segmentSnapshot.H1_JITTER_LEVEL,
                   segmentSnapshot.H1_DC_UNBALANCE
            };
            // Fixed list covering ADM identity and revision values, supply limits and readings,
            // segment mode, alarm and status words, and each segment measurement's actual value
            // with some of its enable and warning objects, plus the topology settings. This array
            // is what the synchronization check in Sequence_DoMonitoring inspects.
            _subscribedDataObjects = new PrireLin.Frameworks.DataObjects.Framework.DataObjectBase[]
                                  {
                                      _session.TransducerBlockAdm[_admId].BLOCK_TAG,
                                      _session.TransducerBlockAdm[_admId].System.ADM_SERIAL_NUMBER,
                                      _session.TransducerBlockAdm[_admId].System.ADM_SOFTWARE_REVISION,
                                      _session.TransducerBlockAdm[_admId].System.ADM_PROTOCOL_REVISION,
                                      _session.TransducerBlockAdm[_admId].System.BOARD_TYPE,
                                      _session.TransducerBlockAdm[_admId].System.SYSTEM_ALARMS,
                                      _session.TransducerBlockAdm[_admId].System.U_PWR_HI_HI_OOS,
                                      _session.TransducerBlockAdm[_admId].System.U_PWR_LO_LO_OOS,
                                      _session.TransducerBlockAdm[_admId].System.U_PWR_PRI.Actual,
                                      _session.TransducerBlockAdm[_admId].System.U_PWR_SEC.Actual,
                                      segment.H1_MODE,
                                      segment.PS_MODULE_SUPERVISION,
                                      segment.H1_SEGMENT_ALARMS,
                                      segment.H1_SEGMENT_NONCOMM_STATUS,
                                      segment.H1_TAG,
                                      segment.H1_COMMUNICATION_ACTIVE,
                                      segment.H1_U.Actual,
                                      segment.H1_U.AlarmHighEnabled,
                                      segment.H1_U.AlarmLowEnabled,
                                      segment.H1_U.WarningHigh,
                                      segment.H1_U.WarningLow,
                                      segment.H1_I.Actual,
                                      segment.H1_I.WarningLow,
                                      segment.H1_I.WarningHigh,
                                      segment.H1_NOISE_LEVEL.Actual,
                                      segment.H1_NOISE_LEVEL.AlarmHighEnabled,
                                      segment.H1_NOISE_LEVEL.WarningHigh,
                                      segment.H1_JITTER_LEVEL.Actual,
                                      segment.H1_JITTER_LEVEL.AlarmHighEnabled,
                                      segment.H1_JITTER_LEVEL.WarningHigh,
                                      segment.H1_DC_UNBALANCE.Actual,
                                      segment.H1_DC_UNBALANCE.AlarmHighEnabled,
                                      segment.H1_DC_UNBALANCE.AlarmLowEnabled,
                                      segment.H1_DC_UNBALANCE.WarningHigh,
                                      segment.H1_DC_UNBALANCE.WarningLow,
                                      segment.H1_SIGNAL_LEVEL_MIN.Actual,
                                      segment.H1_SIGNAL_LEVEL_MIN.AlarmLowEnabled,
                                      segment.H1_SIGNAL_LEVEL_MIN.WarningLow,
                                      segment.H1_SIGNAL_LEVEL_MAX.Actual,
                                      segment.H1_SIGNAL_LEVEL_MAX.AlarmHighEnabled,
                                      segment.H1_SIGNAL_LEVEL_MAX.WarningHigh,
                                      segment.Topology.IgnoreTopologySettings,
                                      segment.Topology.PowerSupply,
                                      segment.Topology.FiBaType,
                                      segment.Topology.FiBaCount,
                                      segment.Topology.TrunkLength,
                                      segment.Topology.TrunkCable,
                                      segment.Topology.SurgeProtectorAttached
                                  };

            // Each configured device contributes nine objects, so a segment with 4 configured
            // devices adds 36 entries.
            foreach (TBAdmFDConfiguredOnlineContainer device in segment.FDConfigured)
                _subscribedNodeDataObjects.AddRange(new PrireLin.Frameworks.DataObjects.Framework.DataObjectBase[]
                                       {
                                           device.DEVICE_ADDRESS,
                                           device.SIGNAL_LEVEL.Actual,
                                           device.SIGNAL_LEVEL.WarningHigh,
                                           device.SIGNAL_LEVEL.WarningLow,
                                           device.SIGNAL_LEVEL.AlarmLowEnabled,
                                           device.SIGNAL_LEVEL.AlarmHighEnabled,
                                           device.JITTER_LEVEL,
                                           device.DEVICE_TAG,
                                           device.DEVICE_STATUS,
                                       });

            // Unconfigured devices contribute four objects each: address, signal level, jitter and
            // status, with no limits or tag. This matches what GatherNodeData reads for them.
            foreach (TBAdmFDUnconfiguredOnlineContainer device in segment.FDUnconfigured)
                _subscribedNodeDataObjects.AddRange(new PrireLin.Frameworks.DataObjects.Framework.DataObjectBase[]
                                       {
                                           device.DEVICE_ADDRESS,
                                           device.SIGNAL_LEVEL,
                                           device.JITTER_LEVEL,
                                           device.DEVICE_STATUS,
                                       });
            
            // Marks every collected object for refresh. DeactivateDeviceParameters reverses this
            // with NoRefreshDesired over the same two collections.
            foreach (PrireLin.Frameworks.DataObjects.Framework.DataObjectBase parameter in _subscribedDataObjects)
                parameter.RefreshDesired();
            foreach (PrireLin.Frameworks.DataObjects.Framework.DataObjectBase parameter in _subscribedNodeDataObjects)
                parameter.RefreshDesired();
        }

        /// <summary>
        /// Topology limits are deactivated and _qualityContainer is dropped first, then every
        /// object subscribed by the last activation is marked NoRefreshDesired. Neither
        /// subscription collection is emptied, so it is the null _qualityContainer that makes a
        /// later Sequence_DoMonitoring fail its precondition.
        /// </summary>
        private void DeactivateDeviceParameters()
        {
            TBAdmOnlineSessionContainer adm = _session.TransducerBlockAdm[_admId];
            TBAdmSegmentOnlineSessionContainer segment = adm.Segment[_segmentId];

            segment.TopologyLimits.Deactivate();
            _qualityContainer = null;
            foreach (PrireLin.Frameworks.DataObjects.Framework.DataObjectBase parameter in _subscribedNodeDataObjects)
                parameter.NoRefreshDesired();
            foreach (PrireLin.Frameworks.DataObjects.Framework.DataObjectBase parameter in _subscribedDataObjects)
                parameter.NoRefreshDesired();
        }

        /// <summary>
        /// Coroutine step run by the asynchronous execution framework, with a single position, 0,
        /// that performs a whole monitoring pass. It reports the outcome through
        /// context.SetSequenceResult rather than by throwing: either a CoDIAException describing
        /// the problem, or Success together with the built SnapshotEntry. ExecutionState is
        /// InProgress while the pass runs and Idle afterwards.
        /// </summary>
        public void Sequence_DoMonitoring(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            // A negative position means the sequence was never started, and that is the one case
            // signalled by an exception instead of a result.
            if (context.ExecutionPosition < 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.InProgress;
            TBAdmOnlineSessionContainer adm;
			TBAdmSegmentOnlineSessionContainer segment;
			int segmentId;
			bool commissioned;
			SnapshotEntry entry;
			AdmCapabilities admCapabilities;
            DgwLoggingReport report;
            // Only CoDIAException is caught inside case 0. Any other exception leaves the method
            // with ExecutionState still InProgress.
            switch (context.ExecutionPosition)
			{
				case 0:
					try
					{
						// Lets the framework's diagnostic breakpoint support halt in the debugger
						// at this step when it returns true.
						if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
							System.Diagnostics.Debugger.Break();
						// A pass needs BeginMonitoring to have run, and EndMonitoring not to have
						// run since. The message names ActivateDeviceParameters, which
						// BeginMonitoring calls.
						if (_subscribedDataObjects == null || _subscribedDataObjects.Length <= 0 || _qualityContainer == null)
							context.SetSequenceResult(new CoDIAException("ActivateDeviceParameters() has to be called before"));
						else
						{
							// The pass is refused while any subscribed system or segment object is
							// not device-synchronized, so the entry is not built from partly
							// refreshed values of those objects. The per-device objects are not
							// part of this check.
							if (!SnapshotCollectingBase.AreAllDataObjectsDeviceSynchronized(_subscribedDataObjects))
								context.SetSequenceResult(new CoDIAException("Not all monitored parameters are synchronized now"));
							else
							{
								adm = _session.TransducerBlockAdm[_admId];
								segment = _session.TransducerBlockAdm[_admId].Segment[_segmentId];
								// Flattens the ADM and segment indices into one id. Example: admId
								// 1 and segmentId 2, with 4 segments per ADM, give 1 * 4 + 2 = 6.
								segmentId = _admId * adm.Segment.Length + _segmentId;
								// The same test is repeated inside CreateEntry; here it only feeds
								// the report.
								commissioned = segment.H1_MODE.Value == SegmentModeEnum.H1_SPECIFIC_COMMISSIONED;
								entry = CreateEntry(segmentId, adm, segment);
								// Capabilities are derived from the ADM protocol revision cast to
								// uint, with false passed as the first argument.
								admCapabilities = AdmCapabilitiesHelper.GetFromAdm(false, (uint)adm.System.ADM_PROTOCOL_REVISION.Value);
								// The report is built from the ADM identity values, the session
								// DTM version and the segment's topology data, with the fieldbus
								// module type fixed to H1_S7600.
								report = new DgwLoggingReport(commissioned, STEFieldbusModuleType.H1_S7600, 
									adm.System.ADM_SERIAL_NUMBER.Value, adm.System.ADM_SOFTWARE_REVISION.Value, adm.BLOCK_TAG.Value,
									_session.DtmInformation.Version.Value, SnapshotSystemHelper.GetTopologyData(segment.Topology),
									adm.System.ADM_PROTOCOL_REVISION.Value, admCapabilities);

								// Fill loads the entry and Analyse(false) evaluates it. Both must
								// come before the copy steps, which read report.Snapshot.
								report.Fill(entry);
								report.Analyse(false);
								
								// Copy bus module result
								SnapshotSystemHelper.CopySnapshotDataToSession(report.Snapshot, _session.Snapshot.System, true, false);
								// Segment values and per-device values are copied the same way,
								// into the session's snapshot segment, using the same two flags as
								// the system copy.
								SnapshotSystemHelper.CopySnapshotSegmentDataToSession(report.Snapshot, _session.Snapshot.Segment, true, false);
                                SnapshotSystemHelper.CopyFieldDeviceValues(report.Snapshot, _session.Snapshot.Segment, true, false);

                                //refresh Min Max limits
                                if (_performReset)
                                {
                                    // Reset runs after the three copy calls, so min and max start
                                    // from the actual values the session holds once those calls
                                    // return. The flag is then cleared, so only the first such
                                    // pass after BeginMonitoring(true) resets.
                                    ResetMinMax();
                                    ResetNodeMinMax();
                                    _performReset = false;
                                }

                                // The caller receives the raw entry as the result value, not the
                                // analysed report snapshot.
                                context.SetSequenceResult(CoDIAException.Success, entry);
							}
						}
					}
					catch (CoDIAException exc)
					{
						context.SetSequenceResult(exc);
					}

					// Reached alike after success, a refused precondition or a caught
					// CoDIAException.
					context.ExecutionState = SequenceContext.SequenceExecutionState.Idle;
					break;
            }
        }

        /// <summary>
        /// Builds one SnapshotEntry from the live containers in a fixed order: static values,
        /// limits, measured system, segment and node data, and finally Completed. GatherNodeData
        /// must follow GatherSegmentData, because it copies the segment noise level into every
        /// field device. SetLimits runs before the gather steps that assign values and qualities to
        /// the same QualityDoubleValue objects.
        /// </summary>
        private SnapshotEntry CreateEntry(int segmentId, TBAdmOnlineSessionContainer sourceSystem, TBAdmSegmentOnlineSessionContainer sourceSegment)
        {
            SnapshotEntry entry = new SnapshotEntry(segmentId);
            // Commissioned means H1_MODE equals H1_SPECIFIC_COMMISSIONED. Every other mode takes
            // the non-commissioned paths, which decode H1_SEGMENT_NONCOMM_STATUS.
            bool commissioned = sourceSegment.H1_MODE.Value == SegmentModeEnum.H1_SPECIFIC_COMMISSIONED;
            
            SetStaticData(entry, sourceSystem.BLOCK_TAG.Value, sourceSegment.H1_TAG.Value);
            SetLimits(entry, sourceSystem.System, sourceSegment);
            
            GatherSystemData(entry, sourceSystem.System);
            GatherSegmentData(entry, sourceSegment, commissioned);
            GatherNodeData(entry, sourceSegment, commissioned);

            // Called last, once every section has been filled.
            entry.Completed();
            return entry;
        }

        /// <summary>
        /// Writes values the live containers don't supply. The tags come from the ADM block and the
        /// segment, and both fieldbus types are fixed to FF. Configured board type and redundancy
        /// are INVALID, while GatherSystemData fills the detected ones. The time-sync and revision
        /// values are 0, and both mismatch qualities are set to Good.
        /// </summary>
        private void SetStaticData(SnapshotEntry entry, string systemTag, string segmentTag)
        {
            entry.System.TAG = systemTag;
            entry.Segment.TAG = segmentTag;
            entry.Segment.C_H1_ENABLE = true;
            entry.System.C_BOARD_TYPE = BoardTypeEnumList.BoardTypeEnum.INVALID;
            entry.System.C_BOARD_RED = BoardRedEnumList.BoardRedEnum.INVALID;
            entry.System.C_FIELDBUS_TYPE = FieldbusTypeEnum.FF;
            entry.System.D_FIELDBUS_TYPE = FieldbusTypeEnum.FF;
            entry.System.D_LAST_TIME_SYNC = 0;
            entry.System.D_ST_REV = 0;
            entry.System.C_TEMP_UNIT = "Unknown";
            entry.System.A_BOARD_CFG_MISMATCH = STEQuality.Good;
            entry.System.A_BOARD_RED_MISMATCH = STEQuality.Good;
        }

        /// <summary>
        /// Sets the limits of every system and segment measurement through SetLimit and copies each
        /// unit text. Disabled limits are replaced inside SetLimit, so the tuples passed here
        /// decide both which bounds are active and what they collapse to.
        /// </summary>
        private void SetLimits(SnapshotEntry entry, TBAdmSystemOnlineSessionContainer system, TBAdmSegmentOnlineSessionContainer segment)
        {

            // Primary supply passes its out-of-spec limits enabled and its maintenance limits
            // disabled, so SetLimit falls back to the out-of-spec pair. With LO_LO 18 and HI_HI 32
            // the result is oos 18/32, maintenance 18/32, good 18/32 and absolute 0/100.
            SetLimit(entry.System.D_U_PWR_PRI, 
                     system.U_PWR_LO_LO_OOS.Value, true, 
                     system.U_PWR_HI_HI_OOS.Value, true, 
                     0, false,
                     0, false,
                     system.U_PWR_LO_LO_OOS.Value, system.U_PWR_HI_HI_OOS.Value, 
                     0, 100);
            // Secondary supply passes the same values as maintenance limits explicitly enabled, so
            // it ends with the same bounds as the primary supply.
            SetLimit(entry.System.D_U_PWR_SEC,
                     system.U_PWR_LO_LO_OOS.Value, true, 
                     system.U_PWR_HI_HI_OOS.Value, true, 
                     system.U_PWR_LO_LO_OOS.Value, true,
                     system.U_PWR_HI_HI_OOS.Value, true,
                     system.U_PWR_LO_LO_OOS.Value, system.U_PWR_HI_HI_OOS.Value,
                     0, 100);
            // Both supplies use the same two system limits as their minimum and maximum
            // thresholds.
            entry.System.D_U_PWR_PRI_MIN_A = system.U_PWR_LO_LO_OOS.Value;
            entry.System.D_U_PWR_PRI_MAX_A = system.U_PWR_HI_HI_OOS.Value;
            entry.System.D_U_PWR_SEC_MIN_A = system.U_PWR_LO_LO_OOS.Value;
            entry.System.D_U_PWR_SEC_MAX_A = system.U_PWR_HI_HI_OOS.Value;

            // Segment voltage uses the device alarm and warning limits with their own enable
            // flags. Its good range comes from the topology limits for power supply output
            // voltage.
            SetLimit(entry.Segment.D_H1_U,
                     segment.H1_U.AlarmLowLimit.Value, segment.H1_U.AlarmLowEnabled.Value,
                     segment.H1_U.AlarmHighLimit.Value, segment.H1_U.AlarmHighEnabled.Value,
                     segment.H1_U.WarningLow.Value.Value, segment.H1_U.WarningLow.WarningEnabled.Value,
                     segment.H1_U.WarningHigh.Value.Value, segment.H1_U.WarningHigh.WarningEnabled.Value,
                     segment.TopologyLimits.PowerSupplyOutputVoltageMin.Value, segment.TopologyLimits.PowerSupplyOutputVoltageMax.Value,
                     0, 100);
            entry.Segment.D_H1_U.Unit = segment.H1_U.Actual.Unit.DefaultText;
            
            // Segment current has no alarm limits: both are passed disabled, so they fall back to
            // the absolute range from WarningLow AbsMin to WarningHigh AbsMax. The upper good
            // bound comes from the topology output current.
            SetLimit(entry.Segment.D_H1_I, 
                     0, false, 0, false, 
                     segment.H1_I.WarningLow.Value.Value, segment.H1_I.WarningLow.WarningEnabled.Value,
                     segment.H1_I.WarningHigh.Value.Value, segment.H1_I.WarningHigh.WarningEnabled.Value,
                     segment.H1_I.WarningLow.Value.AbsMin, segment.TopologyLimits.PowerSupplyOutputCurrent.Value, 
                     segment.H1_I.WarningLow.Value.AbsMin, segment.H1_I.WarningHigh.Value.AbsMax);
            entry.Segment.D_H1_I.Unit = segment.H1_I.Actual.Unit.DefaultText;

            // DC unbalance takes its good range from the warning limits' default values rather
            // than from topology.
            SetLimit(entry.Segment.D_H1_DC_UNBALANCE, 
                     segment.H1_DC_UNBALANCE.AlarmLowLimit.Value, segment.H1_DC_UNBALANCE.AlarmLowEnabled.Value,
                     segment.H1_DC_UNBALANCE.AlarmHighLimit.Value, segment.H1_DC_UNBALANCE.AlarmHighEnabled.Value,
                     segment.H1_DC_UNBALANCE.WarningLow.Value.Value, segment.H1_DC_UNBALANCE.WarningLow.WarningEnabled.Value,
                     segment.H1_DC_UNBALANCE.WarningHigh.Value.Value, segment.H1_DC_UNBALANCE.WarningHigh.WarningEnabled.Value,
                     segment.H1_DC_UNBALANCE.WarningLow.Value.Default, segment.H1_DC_UNBALANCE.WarningHigh.Value.Default,
                     segment.H1_DC_UNBALANCE.AlarmLowLimit.AbsMin, segment.H1_DC_UNBALANCE.AlarmHighLimit.AbsMax);
            entry.Segment.D_H1_DC_UNBALANCE.Unit = segment.H1_DC_UNBALANCE.Actual.Unit.DefaultText;

            // Noise has only an upper side. The low alarm and low warning are passed disabled, so
            // both low bounds become AlarmHighLimit.AbsMin. The good range runs from the warning
            // AbsMin to the warning default.
            SetLimit(entry.Segment.D_H1_NOISE_LEVEL,
                     segment.H1_NOISE_LEVEL.AlarmHighLimit.AbsMin, false,
                     segment.H1_NOISE_LEVEL.AlarmHighLimit.Value, segment.H1_NOISE_LEVEL.AlarmHighEnabled.Value, 
                     segment.H1_NOISE_LEVEL.WarningHigh.Value.AbsMin, false,
                     segment.H1_NOISE_LEVEL.WarningHigh.Value.Value, segment.H1_NOISE_LEVEL.WarningHigh.WarningEnabled.Value,
                     segment.H1_NOISE_LEVEL.WarningHigh.Value.AbsMin, segment.H1_NOISE_LEVEL.WarningHigh.Value.Default,
                     segment.H1_NOISE_LEVEL.AlarmHighLimit.AbsMin, segment.H1_NOISE_LEVEL.AlarmHighLimit.AbsMax);
            entry.Segment.D_H1_NOISE_LEVEL.Unit = segment.H1_NOISE_LEVEL.Actual.Unit.DefaultText;

            // Jitter uses the same layout as noise and is judged on its upper side only.
            SetLimit(entry.Segment.D_H1_JITTER_LEVEL,
                     segment.H1_JITTER_LEVEL.AlarmHighLimit.AbsMin, false,
                     segment.H1_JITTER_LEVEL.AlarmHighLimit.Value, segment.H1_JITTER_LEVEL.AlarmHighEnabled.Value,
                     segment.H1_JITTER_LEVEL.WarningHigh.Value.AbsMin, false,
                     segment.H1_JITTER_LEVEL.WarningHigh.Value.Value, segment.H1_JITTER_LEVEL.WarningHigh.WarningEnabled.Value,
                     segment.H1_JITTER_LEVEL.WarningHigh.Value.AbsMin, segment.H1_JITTER_LEVEL.WarningHigh.Value.Default,
                     segment.H1_JITTER_LEVEL.AlarmHighLimit.AbsMin, segment.H1_JITTER_LEVEL.AlarmHighLimit.AbsMax);
            entry.Segment.D_H1_JITTER_LEVEL.Unit = segment.H1_JITTER_LEVEL.Actual.Unit.DefaultText;

            // Minimum signal level has only a lower side. With both upper limits disabled, the
            // upper alarm and maintenance bounds become AlarmLowLimit.AbsMax. The good range
            // starts at the topology minimum signal level.
            SetLimit(entry.Segment.D_H1_SIGNAL_LEVEL_MIN, 
                     segment.H1_SIGNAL_LEVEL_MIN.AlarmLowLimit.Value, segment.H1_SIGNAL_LEVEL_MIN.AlarmLowEnabled.Value, 
                     0, false,
                     segment.H1_SIGNAL_LEVEL_MIN.WarningLow.Value.Value, segment.H1_SIGNAL_LEVEL_MIN.WarningLow.WarningEnabled.Value,
                     0, false,
                     segment.TopologyLimits.SignalLevelMin.Value, segment.H1_SIGNAL_LEVEL_MIN.AlarmLowLimit.AbsMax,
                     segment.H1_SIGNAL_LEVEL_MIN.AlarmLowLimit.AbsMin, segment.H1_SIGNAL_LEVEL_MIN.AlarmLowLimit.AbsMax);
            entry.Segment.D_H1_SIGNAL_LEVEL_MIN.Unit = segment.H1_SIGNAL_LEVEL_MIN.Actual.Unit.DefaultText;

            // Maximum signal level mirrors this. Only the upper side is live, the lower bounds
            // become AlarmHighLimit.AbsMin, and the good range ends at the topology maximum.
            SetLimit(entry.Segment.D_H1_SIGNAL_LEVEL_MAX, 
                     0, false,
                     segment.H1_SIGNAL_LEVEL_MAX.AlarmHighLimit.Value, segment.H1_SIGNAL_LEVEL_MAX.AlarmHighEnabled.Value, 
                     0, false,
                     segment.H1_SIGNAL_LEVEL_MAX.WarningHigh.Value.Value, segment.H1_SIGNAL_LEVEL_MAX.WarningHigh.WarningEnabled.Value,
                     segment.H1_SIGNAL_LEVEL_MAX.AlarmHighLimit.AbsMin, segment.TopologyLimits.SignalLevelMax.Value,
                     segment.H1_SIGNAL_LEVEL_MAX.AlarmHighLimit.AbsMin, segment.H1_SIGNAL_LEVEL_MAX.AlarmHighLimit.AbsMax);
            entry.Segment.D_H1_SIGNAL_LEVEL_MAX.Unit = segment.H1_SIGNAL_LEVEL_MAX.Actual.Unit.DefaultText;
        }

        /// <summary>
        /// Fills measured system values. Supply warning qualities are fixed to Good, and the alarm
        /// qualities come from the matching SYSTEM_ALARMS bit passed to GetAlarmQuality together
        /// with true.
        /// </summary>
        private void GatherSystemData(SnapshotEntry entry, TBAdmSystemOnlineSessionContainer system)
        {
            entry.System.D_U_PWR_PRI.Unit = system.U_PWR_PRI.Actual.Unit.DefaultText;
            entry.System.D_U_PWR_PRI.Value = system.U_PWR_PRI.Actual.Value;
            entry.System.D_U_PWR_PRI.MinAlarmQuality = QualityAnalyserBase.GetAlarmQuality(system.SYSTEM_ALARMS.U_PWR_PRI_LO_OOS.Value, true);
            entry.System.D_U_PWR_PRI.MinWarningQuality = STEQuality.Good;
            entry.System.D_U_PWR_PRI.MaxAlarmQuality = QualityAnalyserBase.GetAlarmQuality(system.SYSTEM_ALARMS.U_PWR_PRI_HI_OOS.Value, true);
            entry.System.D_U_PWR_PRI.MaxWarningQuality = STEQuality.Good;

            // The secondary supply gets its value and qualities only when its actual value is
            // applicable. Otherwise it keeps what it had after SetLimits.
            if (system.U_PWR_SEC.Actual.IsApplicable)
            {
                entry.System.D_U_PWR_SEC.Unit = system.U_PWR_SEC.Actual.Unit.DefaultText;
                entry.System.D_U_PWR_SEC.Value = system.U_PWR_SEC.Actual.Value;
                entry.System.D_U_PWR_SEC.MinAlarmQuality = QualityAnalyserBase.GetAlarmQuality(system.SYSTEM_ALARMS.U_PWR_SEC_LO_OOS.Value, true);
                entry.System.D_U_PWR_SEC.MinWarningQuality = STEQuality.Good;
                entry.System.D_U_PWR_SEC.MaxAlarmQuality = QualityAnalyserBase.GetAlarmQuality(system.SYSTEM_ALARMS.U_PWR_SEC_HI_OOS.Value, true);
                entry.System.D_U_PWR_SEC.MaxWarningQuality = STEQuality.Good;
            }
            // Detected board type and redundancy come from BOARD_TYPE, while the configured
            // counterparts stay INVALID from SetStaticData.
            entry.System.D_BOARD_TYPE = system.BOARD_TYPE.BoardType;
            entry.System.D_BOARD_RED = system.BOARD_TYPE.BoardRedundancy;
        }

        /// <summary>
        /// Fills segment measurements and alarms. Each item has two paths. Commissioned segments
        /// read bits of H1_SEGMENT_ALARMS or a measurement's enable/state pairs through
        /// QualityAnalyserBase. Non-commissioned segments test bits of H1_SEGMENT_NONCOMM_STATUS
        /// and map them with GetOOSQuality on alarm sides and GetGoodQuality on warning sides.
        /// </summary>
        private void GatherSegmentData(SnapshotEntry entry, TBAdmSegmentOnlineSessionContainer segment, bool commissioned)
        {
            entry.Segment.D_H1_COMMUNICATION_ACTIVE = segment.H1_COMMUNICATION_ACTIVE.Value;

            if (commissioned)
            {
                // Node-missing and node-unknown are filled only in commissioned mode, from segment
                // alarm bits. Non-commissioned entries leave them untouched.
                entry.Segment.H1_LL_NODE_MISSING = 
                    QualityAnalyserBase.GetAlarmQuality(true, (segment.H1_SEGMENT_ALARMS.Value & (uint) SegmentAlarmsEnum.INACTIVE_CONFIGURED_NODES) != 0);
                entry.Segment.H1_LL_NODE_UNKNOWN = 
                    QualityAnalyserBase.GetWarningQuality(true, (segment.H1_SEGMENT_ALARMS.Value & (uint) SegmentAlarmsEnum.ACTIVE_CONFIGURED_NODES) != 0);
                
                // D_H1_TRUNKALARM holds the raw alarm bit, and A_H1_TRUNKALARM its quality with
                // H1_TRUNK_ALARM.Value passed as the first argument.
                entry.Segment.D_H1_TRUNKALARM = (segment.H1_SEGMENT_ALARMS.Value & (uint)SegmentAlarmsEnum.TRUNK_ALARM_OOS) != 0;
                entry.Segment.A_H1_TRUNKALARM = QualityAnalyserBase.GetAlarmQuality(segment.H1_TRUNK_ALARM.Value, entry.Segment.D_H1_TRUNKALARM);
            }
            else
            {
                // Non-commissioned: the trunk bit of the status word maps to Bad when set and to
                // Good when clear.
                entry.Segment.D_H1_TRUNKALARM = IsBitSet(segment.H1_SEGMENT_NONCOMM_STATUS.Value, (uint) NonCommissionedStatus.TRUNK_ALARM);
                entry.Segment.A_H1_TRUNKALARM = GetOOSQuality(entry.Segment.D_H1_TRUNKALARM);
            }

            // Power supply module A is reported only where applicable. When commissioned, module
            // type is 3 if PS_A supervision is on and 0 otherwise, and failure comes from the
            // PS_A_OOS alarm bit. When non-commissioned, type is 3 and failure is the
            // PS_MODULE_A_MISSING status bit.
            if (segment.PS_A_OOS.IsApplicable)
            {
                if (commissioned)
                {
                    if (segment.PS_MODULE_SUPERVISION.PS_A.Value)
                    {
                        entry.Segment.C_H1_MODULE_TYPE_A = 3;
                        entry.Segment.D_H1_MODULE_TYPE_A = 3;
                    }
                    else
                    {
                        entry.Segment.C_H1_MODULE_TYPE_A = 0;
                        entry.Segment.D_H1_MODULE_TYPE_A = 0;
                    }
                    entry.Segment.D_H1_MODULE_FAILURE_A = (segment.H1_SEGMENT_ALARMS.Value & (uint)SegmentAlarmsEnum.PS_A_OOS) != 0;
                    entry.Segment.A_H1_MODULE_FAILURE_A = QualityAnalyserBase.GetAlarmQuality(segment.PS_MODULE_SUPERVISION.PS_A.Value, entry.Segment.D_H1_MODULE_FAILURE_A);
                }
                else
                {
                    entry.Segment.C_H1_MODULE_TYPE_A = 3;
                    entry.Segment.D_H1_MODULE_TYPE_A = 3;
                    entry.Segment.D_H1_MODULE_FAILURE_A = IsBitSet(segment.H1_SEGMENT_NONCOMM_STATUS.Value, (uint) NonCommissionedStatus.PS_MODULE_A_MISSING);
                    entry.Segment.A_H1_MODULE_FAILURE_A = GetOOSQuality(entry.Segment.D_H1_MODULE_FAILURE_A);
                }
            }

            // Module B follows the same rules with its own supervision flag and bits.
            if (segment.PS_B_OOS.IsApplicable)
            {
                if (commissioned)
                {
                    if (segment.PS_MODULE_SUPERVISION.PS_B.Value)
                    {
                        entry.Segment.C_H1_MODULE_TYPE_B = 3;
                        entry.Segment.D_H1_MODULE_TYPE_B = 3;
                    }
                    else
                    {
                        entry.Segment.C_H1_MODULE_TYPE_B = 0;
                        entry.Segment.D_H1_MODULE_TYPE_B = 0;
                    }
                    entry.Segment.D_H1_MODULE_FAILURE_B = (segment.H1_SEGMENT_ALARMS.Value & (uint)SegmentAlarmsEnum.PS_B_OOS) != 0;
                    entry.Segment.A_H1_MODULE_FAILURE_B = QualityAnalyserBase.GetAlarmQuality(segment.PS_MODULE_SUPERVISION.PS_B.Value, entry.Segment.D_H1_MODULE_FAILURE_B);
                }
                else
                {
                    entry.Segment.C_H1_MODULE_TYPE_B = 3;
                    entry.Segment.D_H1_MODULE_TYPE_B = 3;
                    entry.Segment.D_H1_MODULE_FAILURE_B = IsBitSet(segment.H1_SEGMENT_NONCOMM_STATUS.Value, (uint)NonCommissionedStatus.PS_MODULE_B_MISSING);
                    entry.Segment.A_H1_MODULE_FAILURE_B = GetOOSQuality(entry.Segment.D_H1_MODULE_FAILURE_B);
                }
            }

            // Module mismatch is set to Good, whatever the segment mode.
            entry.Segment.A_H1_MODULE_MISMATCH = STEQuality.Good;

            // Segment voltage value and all four qualities are set only when applicable.
            // Non-commissioned example: if only the LOW_OOR bit is set, MinWarningQuality becomes
            // Unknown and the other three stay Good.
            if (segment.H1_U.Actual.IsApplicable)
            {
                entry.Segment.D_H1_U.Value = segment.H1_U.Actual.Value;
                if (commissioned)
                {
                    entry.Segment.D_H1_U.MinAlarmQuality = QualityAnalyserBase.GetAlarmQuality(segment.H1_U.AlarmLowEnabled.Value, segment.H1_U.AlarmLowState.Value);
                    entry.Segment.D_H1_U.MinWarningQuality = QualityAnalyserBase.GetWarningQuality(segment.H1_U.WarningLow.WarningEnabled.Value, segment.H1_U.WarningLowState.Value);
                    entry.Segment.D_H1_U.MaxAlarmQuality = QualityAnalyserBase.GetAlarmQuality(segment.H1_U.AlarmHighEnabled.Value, segment.H1_U.AlarmHighState.Value);
                    entry.Segment.D_H1_U.MaxWarningQuality = QualityAnalyserBase.GetWarningQuality(segment.H1_U.WarningHigh.WarningEnabled.Value, segment.H1_U.WarningHighState.Value);
                }
                else
                {
                    entry.Segment.D_H1_U.MinAlarmQuality = GetOOSQuality(IsBitSet(segment.H1_SEGMENT_NONCOMM_STATUS.Value, (uint) NonCommissionedStatus.NC_POWER_SUPPLY_OUTPUT_LOW_LOW_OOB));
                    entry.Segment.D_H1_U.MinWarningQuality = GetGoodQuality(IsBitSet(segment.H1_SEGMENT_NONCOMM_STATUS.Value, (uint) NonCommissionedStatus.NC_POWER_SUPPLY_OUTPUT_LOW_OOR));
                    entry.Segment.D_H1_U.MaxAlarmQuality = GetOOSQuality(IsBitSet(segment.H1_SEGMENT_NONCOMM_STATUS.Value, (uint) NonCommissionedStatus.NC_POWER_SUPPLY_OUTPUT_HIGH_HIGH_OOB));
                    entry.Segment.D_H1_U.MaxWarningQuality = GetGoodQuality(IsBitSet(segment.H1_SEGMENT_NONCOMM_STATUS.Value, (uint) NonCommissionedStatus.NC_POWER_SUPPLY_OUTPUT_HIGH_OOR));
                }
            }

            // Current has no alarm side, so both alarm qualities are Good and only the warnings
            // are derived.
            if (segment.H1_I.Actual.IsApplicable)
            {
                entry.Segment.D_H1_I.Value = segment.H1_I.Actual.Value;
                entry.Segment.D_H1_I.MinAlarmQuality = STEQuality.Good;
                entry.Segment.D_H1_I.MaxAlarmQuality = STEQuality.Good;
                if (commissioned)
                {
                    entry.Segment.D_H1_I.MinWarningQuality = QualityAnalyserBase.GetWarningQuality(segment.H1_I.WarningLow.WarningEnabled.Value, segment.H1_I.WarningLowState.Value);
                    entry.Segment.D_H1_I.MaxWarningQuality = QualityAnalyserBase.GetWarningQuality(segment.H1_I.WarningHigh.WarningEnabled.Value, segment.H1_I.WarningHighState.Value);
                }
                else
                {
					entry.Segment.D_H1_I.MinWarningQuality = GetGoodQuality(IsBitSet(segment.H1_SEGMENT_NONCOMM_STATUS.Value, (uint)NonCommissionedStatus.NC_POWER_SUPPLY_OUTPUT_CURRENT_LOW_OOR));
					entry.Segment.D_H1_I.MaxWarningQuality = GetGoodQuality(IsBitSet(segment.H1_SEGMENT_NONCOMM_STATUS.Value, (uint) SegmentNonCommStatusEnum.I_HI_GOOD));
                }
            }

            // DC unbalance derives four qualities the same way as the voltage, using its own
            // status bits when not commissioned.
            if (segment.H1_DC_UNBALANCE.Actual.IsApplicable)
            {
                entry.Segment.D_H1_DC_UNBALANCE.Value = segment.H1_DC_UNBALANCE.Actual.Value;
                if (commissioned)
                {
                    entry.Segment.D_H1_DC_UNBALANCE.MinAlarmQuality = QualityAnalyserBase.GetAlarmQuality(segment.H1_DC_UNBALANCE.AlarmLowEnabled.Value, segment.H1_DC_UNBALANCE.AlarmLowState.Value);
                    entry.Segment.D_H1_DC_UNBALANCE.MinWarningQuality = QualityAnalyserBase.GetWarningQuality(segment.H1_DC_UNBALANCE.WarningLow.WarningEnabled.Value, segment.H1_DC_UNBALANCE.WarningLowState.Value);
                    entry.Segment.D_H1_DC_UNBALANCE.MaxAlarmQuality = QualityAnalyserBase.GetAlarmQuality(segment.H1_DC_UNBALANCE.AlarmHighEnabled.Value, segment.H1_DC_UNBALANCE.AlarmHighState.Value);
                    entry.Segment.D_H1_DC_UNBALANCE.MaxWarningQuality = QualityAnalyserBase.GetWarningQuality(segment.H1_DC_UNBALANCE.WarningHigh.WarningEnabled.Value, segment.H1_DC_UNBALANCE.WarningHighState.Value);
                }
                else
                {
                    entry.Segment.D_H1_DC_UNBALANCE.MinAlarmQuality = GetOOSQuality(IsBitSet(segment.H1_SEGMENT_NONCOMM_STATUS.Value, (uint) NonCommissionedStatus.NC_POWER_SUPPLY_UNBALANCE_OOB));
                    entry.Segment.D_H1_DC_UNBALANCE.MinWarningQuality = GetGoodQuality(IsBitSet(segment.H1_SEGMENT_NONCOMM_STATUS.Value, (uint) NonCommissionedStatus.NC_POWER_SUPPLY_UNBALANCE_OOR));
                    entry.Segment.D_H1_DC_UNBALANCE.MaxAlarmQuality = GetOOSQuality(IsBitSet(segment.H1_SEGMENT_NONCOMM_STATUS.Value, (uint) NonCommissionedStatus.NC_POWER_SUPPLY_UNBALANCE_HIGH_OOB));
                    entry.Segment.D_H1_DC_UNBALANCE.MaxWarningQuality = GetGoodQuality(IsBitSet(segment.H1_SEGMENT_NONCOMM_STATUS.Value, (uint) NonCommissionedStatus.NC_POWER_SUPPLY_UNBALANCE_HIGH_OOR));
                }
            }

            // Noise and jitter are written without an applicability check, and only their high
            // side is judged, so the low qualities are fixed to Good.
            entry.Segment.D_H1_NOISE_LEVEL.Value = segment.H1_NOISE_LEVEL.Actual.Value;
            entry.Segment.D_H1_NOISE_LEVEL.MinAlarmQuality = STEQuality.Good;
            entry.Segment.D_H1_NOISE_LEVEL.MinWarningQuality = STEQuality.Good;
            if (commissioned)
            {
                entry.Segment.D_H1_NOISE_LEVEL.MaxAlarmQuality = QualityAnalyserBase.GetAlarmQuality(segment.H1_NOISE_LEVEL.AlarmHighEnabled.Value, segment.H1_NOISE_LEVEL.AlarmHighState.Value);
                entry.Segment.D_H1_NOISE_LEVEL.MaxWarningQuality = QualityAnalyserBase.GetWarningQuality(segment.H1_NOISE_LEVEL.WarningHigh.WarningEnabled.Value, segment.H1_NOISE_LEVEL.WarningHighState.Value);
            }
            else
            {
                entry.Segment.D_H1_NOISE_LEVEL.MaxAlarmQuality = GetOOSQuality(IsBitSet(segment.H1_SEGMENT_NONCOMM_STATUS.Value, (uint) NonCommissionedStatus.NC_NOISE_LEVEL_HIGH_HIGH_OOB));
                entry.Segment.D_H1_NOISE_LEVEL.MaxWarningQuality = GetGoodQuality(IsBitSet(segment.H1_SEGMENT_NONCOMM_STATUS.Value, (uint) NonCommissionedStatus.NC_NOISE_LEVEL_HIGH_OOR));
            }

            entry.Segment.D_H1_JITTER_LEVEL.Value = segment.H1_JITTER_LEVEL.Actual.Value;
            entry.Segment.D_H1_JITTER_LEVEL.MinAlarmQuality = STEQuality.Good;
            entry.Segment.D_H1_JITTER_LEVEL.MinWarningQuality = STEQuality.Good;
            if (commissioned)
            {
                entry.Segment.D_H1_JITTER_LEVEL.MaxAlarmQuality = QualityAnalyserBase.GetAlarmQuality(segment.H1_JITTER_LEVEL.AlarmHighEnabled.Value, segment.H1_JITTER_LEVEL.AlarmHighState.Value);
                entry.Segment.D_H1_JITTER_LEVEL.MaxWarningQuality = QualityAnalyserBase.GetWarningQuality(segment.H1_JITTER_LEVEL.WarningHigh.WarningEnabled.Value, segment.H1_JITTER_LEVEL.WarningHighState.Value);
            }
            else
            {
                entry.Segment.D_H1_JITTER_LEVEL.MaxAlarmQuality = GetOOSQuality(IsBitSet(segment.H1_SEGMENT_NONCOMM_STATUS.Value, (uint) NonCommissionedStatus.NC_JITTER_LEVEL_HIGH_HIGH_OOB));
                entry.Segment.D_H1_JITTER_LEVEL.MaxWarningQuality = GetGoodQuality(IsBitSet(segment.H1_SEGMENT_NONCOMM_STATUS.Value, (uint) NonCommissionedStatus.NC_JITTER_LEVEL_HIGH_OOR));
            }

            // Minimum signal level is judged on its low side only, and maximum signal level on its
            // high side only.
            entry.Segment.D_H1_SIGNAL_LEVEL_MIN.Value = segment.H1_SIGNAL_LEVEL_MIN.Actual.Value;
            entry.Segment.D_H1_SIGNAL_LEVEL_MIN.MaxAlarmQuality = STEQuality.Good;
            entry.Segment.D_H1_SIGNAL_LEVEL_MIN.MaxWarningQuality = STEQuality.Good;
            if (commissioned)
            {
                entry.Segment.D_H1_SIGNAL_LEVEL_MIN.MinAlarmQuality = QualityAnalyserBase.GetAlarmQuality(segment.H1_SIGNAL_LEVEL_MIN.AlarmLowEnabled.Value, segment.H1_SIGNAL_LEVEL_MIN.AlarmLowState.Value);
                entry.Segment.D_H1_SIGNAL_LEVEL_MIN.MinWarningQuality = QualityAnalyserBase.GetWarningQuality(segment.H1_SIGNAL_LEVEL_MIN.WarningLow.WarningEnabled.Value, segment.H1_SIGNAL_LEVEL_MIN.WarningLowState.Value);
            }
            else
            {
                entry.Segment.D_H1_SIGNAL_LEVEL_MIN.MinAlarmQuality = GetOOSQuality(IsBitSet(segment.H1_SEGMENT_NONCOMM_STATUS.Value, (uint) NonCommissionedStatus.NC_SIGNAL_LEVEL_MIN_LOW_LOW_OOB));
                entry.Segment.D_H1_SIGNAL_LEVEL_MIN.MinWarningQuality = GetGoodQuality(IsBitSet(segment.H1_SEGMENT_NONCOMM_STATUS.Value, (uint) NonCommissionedStatus.NC_SIGNAL_LEVEL_MIN_LOW_OOR));
            }

            entry.Segment.D_H1_SIGNAL_LEVEL_MAX.Value = segment.H1_SIGNAL_LEVEL_MAX.Actual.Value;
            entry.Segment.D_H1_SIGNAL_LEVEL_MAX.MinAlarmQuality = STEQuality.Good;
            entry.Segment.D_H1_SIGNAL_LEVEL_MAX.MinWarningQuality = STEQuality.Good;
            if (commissioned)
            {
                entry.Segment.D_H1_SIGNAL_LEVEL_MAX.MaxAlarmQuality = QualityAnalyserBase.GetAlarmQuality(segment.H1_SIGNAL_LEVEL_MAX.AlarmHighEnabled.Value, segment.H1_SIGNAL_LEVEL_MAX.AlarmHighState.Value);
                entry.Segment.D_H1_SIGNAL_LEVEL_MAX.MaxWarningQuality = QualityAnalyserBase.GetWarningQuality(segment.H1_SIGNAL_LEVEL_MAX.WarningHigh.WarningEnabled.Value, segment.H1_SIGNAL_LEVEL_MAX.WarningHighState.Value);
            }
            else
            {
                entry.Segment.D_H1_SIGNAL_LEVEL_MAX.MaxAlarmQuality = GetOOSQuality(IsBitSet(segment.H1_SEGMENT_NONCOMM_STATUS.Value, (uint) NonCommissionedStatus.NC_SIGNAL_LEVEL_MAX_HIGH_HIGH_OOB));
                entry.Segment.D_H1_SIGNAL_LEVEL_MAX.MaxWarningQuality = GetGoodQuality(IsBitSet(segment.H1_SEGMENT_NONCOMM_STATUS.Value, (uint) NonCommissionedStatus.NC_SIGNAL_LEVEL_MAX_HIGH_OOR));
            }

            // The L_ values are cloned from the finished D_ values, so these lines must stay after
            // every assignment above. They cover noise, jitter and both signal levels only.
            entry.Segment.L_H1_NOISE_LEVEL = (QualityDoubleValue)entry.Segment.D_H1_NOISE_LEVEL.Clone();
            entry.Segment.L_H1_JITTER_LEVEL = (QualityDoubleValue)entry.Segment.D_H1_JITTER_LEVEL.Clone();
            entry.Segment.L_H1_SIGNAL_LEVEL_MIN = (QualityDoubleValue)entry.Segment.D_H1_SIGNAL_LEVEL_MIN.Clone();
            entry.Segment.L_H1_SIGNAL_LEVEL_MAX = (QualityDoubleValue)entry.Segment.D_H1_SIGNAL_LEVEL_MAX.Clone();
        }


        /// <summary>
        /// Adds one FieldDeviceValue per reported device, always skipping address 0. Configured
        /// devices that are inactive are skipped only for non-commissioned segments, so in
        /// commissioned mode they appear with Valid false. Unconfigured devices are skipped
        /// whenever they are inactive.
        /// </summary>
        private void GatherNodeData(SnapshotEntry entry, TBAdmSegmentOnlineSessionContainer segment, bool commissioned)
        {
            foreach (TBAdmFDConfiguredOnlineContainer device in segment.FDConfigured)
            {
                if (device.DEVICE_ADDRESS.Value == 0) continue;
                if (!commissioned && device.DEVICE_STATUS.Inactive.Value) continue;

                FieldDeviceValue fieldDevice = new FieldDeviceValue(device.DEVICE_ADDRESS.Value);
                fieldDevice.Configured = true;
                // Valid mirrors activity, so an included inactive device gets no NodeDataValid or
                // NodeMeasured in its status.
                fieldDevice.Valid = !device.DEVICE_STATUS.Inactive.Value;
                fieldDevice.D_NODE_POLARITY = device.DEVICE_STATUS.InversePolarity.Value ? NodePolarityEnumList.NodePolarityEnum.INVERSE : NodePolarityEnumList.NodePolarityEnum.NORMAL;
                fieldDevice.D_NODE_STATUS = DgwToAdmNodeStatus(device.DEVICE_STATUS, fieldDevice.Valid, fieldDevice.Configured);
                fieldDevice.TAG = device.DEVICE_TAG.Value;
                fieldDevice.D_NODE_JITTER_LEVEL.Value = device.JITTER_LEVEL.Value;
                
                // Commissioned devices use their own limits and enable flags. Non-commissioned
                // ones use the default alarm limits, forced on, with maintenance off, so it
                // collapses onto them: defaults of 150 and 1000 give oos and maintenance 150/1000.
                // Both take the good range from topology.
                if (commissioned)
                    SetLimit(fieldDevice.D_NODE_SIGNAL_LEVEL, 
                             device.SIGNAL_LEVEL.AlarmLowLimit.Value, device.SIGNAL_LEVEL.AlarmLowEnabled.Value,
                             device.SIGNAL_LEVEL.AlarmHighLimit.Value, device.SIGNAL_LEVEL.AlarmHighEnabled.Value,
                             device.SIGNAL_LEVEL.WarningLow.Value.Value , device.SIGNAL_LEVEL.WarningLow.WarningEnabled.Value,
                             device.SIGNAL_LEVEL.WarningHigh.Value.Value, device.SIGNAL_LEVEL.WarningHigh.WarningEnabled.Value,
                             segment.TopologyLimits.SignalLevelMin.Value, segment.TopologyLimits.SignalLevelMax.Value, 
                             0, 2200);
                else
                    SetLimit(fieldDevice.D_NODE_SIGNAL_LEVEL, 
                             device.SIGNAL_LEVEL.AlarmLowLimit.Default, true,
                             device.SIGNAL_LEVEL.AlarmHighLimit.Default, true, 
                             0, false, 0, false,
                             segment.TopologyLimits.SignalLevelMin.Value, segment.TopologyLimits.SignalLevelMax.Value, 
                             0, 2200);
                // The value is assigned after SetLimit, in the same order used for the segment
                // values.
                fieldDevice.D_NODE_SIGNAL_LEVEL.Value = device.SIGNAL_LEVEL.Actual.Value;
                if (commissioned)
                {
                    fieldDevice.D_NODE_SIGNAL_LEVEL.MinAlarmQuality = QualityAnalyserBase.GetAlarmQuality(device.SIGNAL_LEVEL.AlarmLowEnabled.Value, device.DEVICE_STATUS.SignalLevelLoLoOOS.Value);
                    fieldDevice.D_NODE_SIGNAL_LEVEL.MinWarningQuality = QualityAnalyserBase.GetWarningQuality(device.SIGNAL_LEVEL.WarningLow.WarningEnabled.Value, device.DEVICE_STATUS.SignalLevelLoMR.Value);
                    fieldDevice.D_NODE_SIGNAL_LEVEL.MaxAlarmQuality = QualityAnalyserBase.GetAlarmQuality(device.SIGNAL_LEVEL.AlarmHighEnabled.Value, device.DEVICE_STATUS.SignalLevelHiHiOOS.Value);
                    fieldDevice.D_NODE_SIGNAL_LEVEL.MaxWarningQuality = QualityAnalyserBase.GetWarningQuality(device.SIGNAL_LEVEL.WarningHigh.WarningEnabled.Value, device.DEVICE_STATUS.SignalLevelHiMR.Value);

                    // Coupler quality combines a maintenance-required warning and an out-of-spec
                    // alarm, each built from a DEVICE_COUPLER_ERROR enable flag and the
                    // CouplerStatus comparison, through GetWorseQuality.
                    STEQuality mrCouplerQuality = QualityAnalyserBase.GetWarningQuality(device.DEVICE_COUPLER_ERROR.MaintenanceRequired.Value, 
                        device.CouplerStatus.Value == ExpertSystemStatusEnum.MR);
                    STEQuality oosCouplerQuality = QualityAnalyserBase.GetAlarmQuality(device.DEVICE_COUPLER_ERROR.OutOfSpecification.Value,
                         device.CouplerStatus.Value == ExpertSystemStatusEnum.OOS);
                    fieldDevice.A_NODE_COUPLER_ERROR = SnapshotAnalysis.GetWorseQuality(mrCouplerQuality, oosCouplerQuality);
                }
                else
                {
                    // Non-commissioned: the status bits map directly, with LoLo and HiHi giving
                    // Bad and LoGood and HiGood giving Unknown.
                    fieldDevice.D_NODE_SIGNAL_LEVEL.MinAlarmQuality = GetOOSQuality(device.DEVICE_STATUS.SignalLevelLoLoOOS.Value);
                    fieldDevice.D_NODE_SIGNAL_LEVEL.MinWarningQuality = GetGoodQuality(device.DEVICE_STATUS.SignalLevelLoGood.Value);
                    fieldDevice.D_NODE_SIGNAL_LEVEL.MaxAlarmQuality = GetOOSQuality(device.DEVICE_STATUS.SignalLevelHiHiOOS.Value);
                    fieldDevice.D_NODE_SIGNAL_LEVEL.MaxWarningQuality = GetGoodQuality(device.DEVICE_STATUS.SignalLevelHiGood.Value);

                    STEQuality mrCouplerQuality = GetGoodQuality(device.DEVICE_STATUS.CouplerMR.Value);
                    STEQuality oosCouplerQuality = GetOOSQuality(device.DEVICE_STATUS.CouplerOOS.Value);

                    fieldDevice.A_NODE_COUPLER_ERROR = SnapshotAnalysis.GetWorseQuality(mrCouplerQuality, oosCouplerQuality);
                }

                entry.SetFieldDevice(fieldDevice);
            }

            foreach (TBAdmFDUnconfiguredOnlineContainer device in segment.FDUnconfigured)
            {
                if (device.DEVICE_ADDRESS.Value == 0) continue;
                if (device.DEVICE_STATUS.Inactive.Value) continue;

                FieldDeviceValue fieldDevice = new FieldDeviceValue(device.DEVICE_ADDRESS.Value);
                // Inactive devices were skipped above, so Valid is true here, and the node status
                // always gets NodeActive, NodeDataValid and NodeMeasured.
                fieldDevice.Valid = !device.DEVICE_STATUS.Inactive.Value;
                fieldDevice.Configured = false;
                fieldDevice.D_NODE_POLARITY = device.DEVICE_STATUS.InversePolarity.Value ? NodePolarityEnumList.NodePolarityEnum.INVERSE : NodePolarityEnumList.NodePolarityEnum.NORMAL;
                fieldDevice.D_NODE_STATUS = DgwToAdmNodeStatus(device.DEVICE_STATUS, fieldDevice.Valid, fieldDevice.Configured);
                fieldDevice.D_NODE_JITTER_LEVEL.Value = device.JITTER_LEVEL.Value;
                // Unconfigured devices use the segment-wide default alarm limits, enabled only
                // when not commissioned, with maintenance off. Commissioned example: both alarms
                // are disabled, so the oos and maintenance bounds become the absolute 0 and 2200.
                SetLimit(fieldDevice.D_NODE_SIGNAL_LEVEL,
                         segment.H1_SIGNAL_LEVEL_MIN.AlarmLowLimit.Default, !commissioned,
                         segment.H1_SIGNAL_LEVEL_MAX.AlarmHighLimit.Default, !commissioned, 
                         2200, false, 2200, false,
                         segment.TopologyLimits.SignalLevelMin.Value, segment.TopologyLimits.SignalLevelMax.Value,
                         0, 2200);
                // Here the signal level is a plain value object, with no Actual, as subscribed for
                // unconfigured devices.
                fieldDevice.D_NODE_SIGNAL_LEVEL.Value = device.SIGNAL_LEVEL.Value;
                // Qualities and coupler error are set only for non-commissioned segments.
                // Commissioned unconfigured devices keep what FieldDeviceValue starts with.
                if (!commissioned)
                {
                    fieldDevice.D_NODE_SIGNAL_LEVEL.MinAlarmQuality = GetOOSQuality(device.DEVICE_STATUS.SignalLevelLoLoOOS.Value);
                    fieldDevice.D_NODE_SIGNAL_LEVEL.MinWarningQuality = GetGoodQuality(device.DEVICE_STATUS.SignalLevelLoGood.Value);
                    fieldDevice.D_NODE_SIGNAL_LEVEL.MaxAlarmQuality = GetOOSQuality(device.DEVICE_STATUS.SignalLevelHiHiOOS.Value);
                    fieldDevice.D_NODE_SIGNAL_LEVEL.MaxWarningQuality = GetGoodQuality(device.DEVICE_STATUS.SignalLevelHiGood.Value);

                    STEQuality mrCouplerQuality = GetGoodQuality(device.DEVICE_STATUS.CouplerGood.Value);
                    STEQuality oosCouplerQuality = GetOOSQuality(device.DEVICE_STATUS.CouplerOOS.Value);
                    fieldDevice.A_NODE_COUPLER_ERROR = SnapshotAnalysis.GetWorseQuality(mrCouplerQuality, oosCouplerQuality);
                }
                entry.SetFieldDevice(fieldDevice);
            }

            // Every field device in the entry, from both loops, gets the segment's noise level,
            // since none is read per device.
            foreach (FieldDeviceValue value in entry.FieldDevices)
                value.D_NODE_NOISE_LEVEL.Value = entry.Segment.D_H1_NOISE_LEVEL.Value;
        }

        /// <summary>
        /// Status flags are combined with OR. Good signal level and coupler bits are reported as
        /// maintenance required. Example: an active, configured device that is the LAS gets
        /// NodeActive, NodeDataValid, NodeMeasured, ConfiguredNodeAddressSet and IsLAS.
        /// </summary>
        private static ushort DgwToAdmNodeStatus(DeviceStatusRecord dgwStatus, bool isValid, bool isConfigured)
        {
            // Starts from empty and only ORs flags in, so each check below is independent of the
            // others.
            var status = NodeStatus.NodeStateEnum.empty;

            if (!dgwStatus.Inactive.Value) status |= NodeStatus.NodeStateEnum.NodeActive;
            // Example: an inactive configured device in a commissioned segment with only
            // SignalLevelLoMR set gets WarningActive and ConfiguredNodeAddressSet, and nothing
            // else.
            if (dgwStatus.SignalLevelLoLoOOS.Value || dgwStatus.SignalLevelHiHiOOS.Value) status |= NodeStatus.NodeStateEnum.AlarmActive;
            if (dgwStatus.SignalLevelLoMR.Value || dgwStatus.SignalLevelHiMR.Value ||
                dgwStatus.SignalLevelLoGood.Value || dgwStatus.SignalLevelHiGood.Value)
                status |= NodeStatus.NodeStateEnum.WarningActive;
            if (isValid)
            {
                status |= NodeStatus.NodeStateEnum.NodeActive;
                status |= NodeStatus.NodeStateEnum.NodeDataValid;
                status |= NodeStatus.NodeStateEnum.NodeMeasured;
            }
            if (isConfigured) status |= NodeStatus.NodeStateEnum.ConfiguredNodeAddressSet;

            if (dgwStatus.LAS.Value) status |= NodeStatus.NodeStateEnum.IsLAS;
            if (dgwStatus.CouplerOOS.Value) status |= NodeStatus.NodeStateEnum.CouplerAlarmReasonDetected;
            if (dgwStatus.CouplerMR.Value || dgwStatus.CouplerGood.Value) status |= NodeStatus.NodeStateEnum.CouplerWarningReasonDetected;
            if (dgwStatus.InversePolarity.Value) status |= NodeStatus.NodeStateEnum.InversePolarity;

            // The cast keeps the low 16 bits of the combined flags.
            return (ushort) status;
        }

        /// <summary>
        /// Used for out-of-specification bits: a set bit gives Bad, a clear bit gives Good.
        /// </summary>
        private STEQuality GetOOSQuality(bool active)
        {
            return active ? STEQuality.Bad : STEQuality.Good;
        }

        /// <summary>
        /// Used for out-of-range and good-range bits: a set bit gives Unknown, a clear bit gives
        /// Good.
        /// </summary>
        private STEQuality GetGoodQuality(bool active)
        {
            return active ? STEQuality.Unknown : STEQuality.Good;
        }

        /// <summary>
        /// True when any bit of setBit is also set in enumValue: 0x6 with 0x4 gives true, and 0x6
        /// with 0x1 gives false.
        /// </summary>
        private bool IsBitSet(uint enumValue, uint setBit)
        {
            return (enumValue & setBit)!=0;
        }

        /// <summary>
        /// Wraps QualityDoubleValue.SetLimit. A disabled alarm bound becomes the absolute bound on
        /// its side, and a disabled maintenance bound becomes the resulting alarm bound. Example:
        /// oosLow 10 disabled, absMin 0 and maintLow disabled give 0 for both low bounds; with
        /// oosLow enabled both become 10. Good and absolute bounds pass through unchanged.
        /// </summary>
        private void SetLimit(QualityDoubleValue val, double oosLow, bool oosLowEnabled, double oosHigh, bool oosHighEnabled, double maintLow, bool maintLowEnabled, double maintHigh, bool maintHighEnabled, double goodLow, double goodHigh, double absMin, double absMax)
        {
            var nOosLow = oosLowEnabled ? oosLow : absMin;
            var nOosHigh = oosHighEnabled ? oosHigh : absMax;
            val.SetLimit(nOosLow, nOosHigh, maintLowEnabled ? maintLow : nOosLow, maintHighEnabled ? maintHigh : nOosHigh, goodLow, goodHigh, absMin, absMax);
        }
    }
} 
