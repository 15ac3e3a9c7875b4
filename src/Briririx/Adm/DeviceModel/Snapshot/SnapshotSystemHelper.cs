/*
 * Moves a parsed device snapshot into the session's containers for the system, one segment, its
 * topology and its fixed array of node slots. Each copy writes values, sets IsSourceSynchronized
 * and decides which values are applicable, and ResetSourceSynchronized clears the sync flags
 * again. Segment data must be copied before field device data, because CopyFieldDeviceValues reads
 * an applicability flag that the segment copy sets. Each measured value with limits goes through
 * one of two copy helpers, chosen by the caller's useAlarmEnabledFlags. When
 * internalMinMaxHandling is set, min/max are accumulated with NaN-aware helpers. GetTopologyData
 * and SetTopologyData convert between the segment topology container and a TopologyInformation
 * record.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;
using CoDIA;
using Briririx.Components.DeviceModel;
using PrireLin.Frameworks;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using Briririx.Adm.DeviceModel.DmaStructure.Container.Snapshot;
using Briririx.DataTypes;
using Briririx.DataTypes.Snapshot;
using Briririx.DataTypes.Snapshot.DataStore;
using Briririx.Adm.DeviceModel.Container.Snapshot;
using Briririx.Adm.DeviceModel.Container.Snapshot.Segment;

namespace Briririx.Adm.DeviceModel.Snapshot
{
    /// <summary>
    /// Holds only static members and no fields, so every piece of state lives in the containers and
    /// snapshot that callers pass in; two calls on different segments do not affect each other.
    /// </summary>
    public sealed class SnapshotSystemHelper
    {
		/// <summary>
		/// Marks every system, segment and node value read from the device as no longer
		/// synchronized. This is the counterpart of the Copy methods, which set the flags back to
		/// true.
		/// </summary>
		public static void ResetSourceSynchronized(SnapshotSystemContainer system, SnapshotSegmentBase segment)
		{
			// Only IsSourceSynchronized is touched here. Values, applicability and not-applicable
			// flags keep whatever the last copy wrote, so the screen still shows the old numbers,
			// now flagged as not read from the device.
			system.MonitoringCurrentQuality.IsSourceSynchronized = false;
			system.D_U_PWR_PRI.Actual.IsSourceSynchronized = false;
			system.D_U_PWR_PRI.Quality.CurrentQuality.IsSourceSynchronized = false;
			system.D_U_PWR_SEC.Actual.IsSourceSynchronized = false;
			system.D_U_PWR_SEC.Quality.CurrentQuality.IsSourceSynchronized = false;
			system.D_BOARD_RED.IsSourceSynchronized = false;
			system.D_BOARD_TYPE.IsSourceSynchronized = false;
			system.D_ST_REV.IsSourceSynchronized = false;
			system.BoardQuality.CurrentQuality.IsSourceSynchronized = false;
			system.C_FIELDBUS_TYPE.IsSourceSynchronized = false;
			segment.H1_PROFIBUS_ADDRESS_FILTER.IsSourceSynchronized = false;
			segment.H1_COMMUNICATION_ACTIVE.Actual.IsSourceSynchronized = false;
			segment.H1_COMMUNICATION_ACTIVE.Quality.CurrentQuality.IsSourceSynchronized = false;
			segment.H1_TRUNKALARM.Actual.IsSourceSynchronized = false;
			segment.H1_TRUNKALARM.Quality.CurrentQuality.IsSourceSynchronized = false;
			segment.Statistics.D_H1_FF_PN_B01.IsSourceSynchronized = false;
			segment.Statistics.D_H1_FF_PN_V_MID.IsSourceSynchronized = false;
			segment.Statistics.D_H1_FF_PN_V_MRD.IsSourceSynchronized = false;
			segment.Statistics.D_H1_FF_PN_V_ST.IsSourceSynchronized = false;
			segment.Statistics.CurrentErrorRating.IsSourceSynchronized = false;
			segment.Statistics.D_H1_CRC_ERRORS.IsSourceSynchronized = false;
			segment.Statistics.D_H1_FRAMING_ERRORS.IsSourceSynchronized = false;
			segment.Statistics.D_H1_RECEIVED_FRAMES.IsSourceSynchronized = false;
			segment.Statistics.D_H1_ERROR_RATE.IsSourceSynchronized = false;
			segment.Statistics.D_H1_ERROR_RATE_QUALITY.IsSourceSynchronized = false;
			segment.ModuleA.D_H1_MODULE_TYPE_A.IsSourceSynchronized = false;
			segment.ModuleA.Quality.CurrentQuality.IsSourceSynchronized = false;
			segment.ModuleB.D_H1_MODULE_TYPE_B.IsSourceSynchronized = false;
			segment.ModuleB.Quality.CurrentQuality.IsSourceSynchronized = false;
			segment.H1_DC_UNBALANCE.Actual.IsSourceSynchronized = false;
			segment.H1_DC_UNBALANCE.Quality.CurrentQuality.IsSourceSynchronized = false;
			segment.H1_I.Actual.IsSourceSynchronized = false;
			segment.H1_I.Quality.CurrentQuality.IsSourceSynchronized = false;
			segment.H1_JITTER_LEVEL.Actual.IsSourceSynchronized = false;
			segment.H1_JITTER_LEVEL.Quality.CurrentQuality.IsSourceSynchronized = false;
			segment.H1_NOISE_LEVEL.Actual.IsSourceSynchronized = false;
			segment.H1_NOISE_LEVEL.Quality.CurrentQuality.IsSourceSynchronized = false;
			segment.H1_SIGNAL_LEVEL_MAX.Actual.IsSourceSynchronized = false;
			segment.H1_SIGNAL_LEVEL_MAX.Quality.CurrentQuality.IsSourceSynchronized = false;
			segment.H1_SIGNAL_LEVEL_MIN.Actual.IsSourceSynchronized = false;
			segment.H1_SIGNAL_LEVEL_MIN.Quality.CurrentQuality.IsSourceSynchronized = false;
			segment.H1_U.Actual.IsSourceSynchronized = false;
			segment.H1_U.Quality.CurrentQuality.IsSourceSynchronized = false;
			segment.NodeCouplerErrors.Quality.CurrentQuality.IsSourceSynchronized = false;
			segment.NodeCouplerErrors.Alarms.IsSourceSynchronized = false;
			segment.NodeCouplerErrors.Warnings.IsSourceSynchronized = false;
			segment.NodeCouplerErrors.Message.IsSourceSynchronized = false;

			// Walks every slot in the fixed node array, including slots that the last
			// CopyFieldDeviceValues call cleared or never filled, so no slot is left marked as
			// synchronized.
			foreach (SnapshotNode item in segment.Node)
			{
				item.D_NODE_FF_PT_FRAMES_BM_HIS_ACT.IsSourceSynchronized = false;
				item.D_NODE_FF_PT_FRAMES_BM_HIS_LAST.IsSourceSynchronized = false;
				item.D_NODE_FF_PT_HistoryStatistic.IsSourceSynchronized = false;
				item.D_NODE_FF_TOKEN_MISSES_BM_HIS_ACT.IsSourceSynchronized = false;
				item.D_NODE_FF_TOKEN_MISSES_BM_HIS_LAST.IsSourceSynchronized = false;
				item.DeviceIDInternal.IsSourceSynchronized = false;
				item.DeviceID.IsSourceSynchronized = false;
				item.DeviceRev.IsSourceSynchronized = false;
				item.DeviceType.IsSourceSynchronized = false;
				item.FF_IS_LAS.IsSourceSynchronized = false;
				item.UNKNOWN_MISSING_NODE.IsSourceSynchronized = false;
				item.FF_TOKEN_MISSES.IsSourceSynchronized = false;
				item.LIVE_LIST_APPEARANCES.IsSourceSynchronized = false;
				item.NODE_JITTER_LEVEL.IsSourceSynchronized = false;
				item.NODE_NOISE_LEVEL.IsSourceSynchronized = false;
				item.NODE_POLARITY.IsSourceSynchronized = false;
				item.NODE_SIGNAL_LEVEL.Actual.IsSourceSynchronized = false;
				item.NODE_SIGNAL_LEVEL.Quality.CurrentQuality.IsSourceSynchronized = false;
				item.TAG.IsSourceSynchronized = false;
				item.Address.IsSourceSynchronized = false;
				item.NODE_COUPLER_ERROR.IsSourceSynchronized = false;
			}
		}

        /// <summary>
        /// Copies the system-level part of the snapshot: board data, fieldbus type, capability
        /// flags and the two power supply measurements. Values come from snapshot.System and limits
        /// from snapshot.Quality. The two booleans are only passed on to the measurement copy
        /// helpers.
        /// </summary>
        public static void CopySnapshotDataToSession(SnapshotDataStore snapshot, SnapshotSystemContainer system, bool internalMinMaxHandling, bool useAlarmEnabledFlags)
        {
            system.D_BOARD_TYPE.Value = snapshot.System.D_BOARD_TYPE;
			system.D_BOARD_TYPE.IsSourceSynchronized = true;
            system.D_BOARD_RED.Value = snapshot.System.D_BOARD_RED;
			system.D_BOARD_RED.IsSourceSynchronized = true;
			// The board rating is the worse of the configuration mismatch and the redundancy
			// mismatch, so either mismatch alone lowers it.
			system.BoardQuality.CurrentQuality.Value = EnumerationConverter.ConvertQuality(SnapshotAnalysis.GetWorseQuality(snapshot.System.A_BOARD_CFG_MISMATCH.TotalQuality, snapshot.System.A_BOARD_RED_MISMATCH.TotalQuality));
			system.BoardQuality.CurrentQuality.IsSourceSynchronized = true;
            system.D_ST_REV.Value = snapshot.System.D_ST_REV;
			system.D_ST_REV.IsSourceSynchronized = true;
			system.C_FIELDBUS_TYPE.Value = snapshot.System.C_FIELDBUS_TYPE;
			system.C_FIELDBUS_TYPE.IsSourceSynchronized = true;
			// Capabilities is a bit field: bit 1 marks revision 5 support, bit 2 node coupler
			// alarms and bit 4 trunk alarms.
			system.SupportsAdmRevision5.Value = (snapshot.Capabilities & 1ul) != 0;
			// Example: Capabilities 5 (binary 101) gives SupportsAdmRevision5 true,
			// SupportsNodeCouplerAlarms false and, further down, SupportsTrunkAlarms true.
			system.SupportsNodeCouplerAlarms.Value = (snapshot.Capabilities & 2ul) != 0;

			// True selects the helper that replaces disabled limits with fallback bounds. False
			// selects the helper that hides limits that were not specified.
			if (useAlarmEnabledFlags)
			{
				// Both supplies use the report-wide IsBaselineReport, which decides which limit
				// set the helper shows.
				CopyDoubleQualityContainer2(system.D_U_PWR_PRI, snapshot.Quality.D_U_PWR_PRI.Item, snapshot.System.D_U_PWR_PRI, snapshot.IsBaselineReport, internalMinMaxHandling);
				CopyDoubleQualityContainer2(system.D_U_PWR_SEC, snapshot.Quality.D_U_PWR_SEC.Item, snapshot.System.D_U_PWR_SEC, snapshot.IsBaselineReport, internalMinMaxHandling);
			}
			else
			{
				CopyDoubleQualityContainer(system.D_U_PWR_PRI, snapshot.Quality.D_U_PWR_PRI.Item, snapshot.System.D_U_PWR_PRI, snapshot.IsBaselineReport, internalMinMaxHandling);
				CopyDoubleQualityContainer(system.D_U_PWR_SEC, snapshot.Quality.D_U_PWR_SEC.Item, snapshot.System.D_U_PWR_SEC, snapshot.IsBaselineReport, internalMinMaxHandling);
			}

			// ReportResult is the overall rating of the whole snapshot, separate from the
			// per-value qualities.
			system.MonitoringCurrentQuality.Value = EnumerationConverter.ConvertQuality(snapshot.ReportResult);
			system.MonitoringCurrentQuality.IsSourceSynchronized = true;
			// Only these two module types count as mobile.
			system.IsMobile.Value = (snapshot.ModuleType == STEFieldbusModuleType.IRDMI_P5G || snapshot.ModuleType == STEFieldbusModuleType.DTMM_P3M);
			system.SupportsTrunkAlarms.Value = (snapshot.Capabilities & 4ul) != 0;
			// The baseline timestamp of the snapshot is used as the commissioning date, so it
			// changes whenever a snapshot with a different baseline is copied.
			system.CommissioningDate.Value = snapshot.BaselineDateTime;
        }

        /// <summary>
        /// Copies segment-wide data: tag, communication and trunk alarm state, live list ratings,
        /// module types, topology, bus statistics, the seven segment measurements and the node
        /// coupler counters. Each rating is converted with EnumerationConverter.ConvertQuality, and
        /// most ratings take their not-applicable state from the value they rate.
        /// </summary>
        public static void CopySnapshotSegmentDataToSession(SnapshotDataStore snapshot, SnapshotSegmentBase segment, bool internalMinMaxHandling, bool useAlarmEnabledFlags)
        {
            // These applicability flags are read later by CopyFieldDeviceValues, so this method
            // must run first.
            segment.IsIgnoreTopologyOrSurgeProtectorAttached.IsApplicable = snapshot.TopologyInfo.IgnoreTopology || snapshot.TopologyInfo.SurgeProtectorAttached;
			// Example: with IgnoreTopology false and a field barrier type whose diagnostics are
			// supported, this flag is true; with an unsupported type it is false, and node coupler
			// errors stay hidden in CopyFieldDeviceValues.
			segment.IsIgnoreTopologyOrFiBaTypeDiagnosticSupport.IsApplicable = snapshot.TopologyInfo.IgnoreTopology || FiBaTypeEnumList.SupportsDiagnostics(snapshot.TopologyInfo.FieldBarrierType);

			segment.TAG.Value = snapshot.Segment.TAG;
			segment.H1_PROFIBUS_ADDRESS_FILTER.Value = snapshot.Segment.C_H1_PROFIBUS_ADDRESS_FILTER;
			segment.H1_PROFIBUS_ADDRESS_FILTER.IsSourceSynchronized = true;

			H1_COMMUNICATION_ACTIVE_Container commAct = segment.H1_COMMUNICATION_ACTIVE;
			// The snapshot holds a series of values for this signal, and the session shows its Max
			// rather than a current sample.
			commAct.Actual.Value = snapshot.Segment.D_H1_COMMUNICATION_ACTIVE.Max;
			commAct.Actual.IsSourceSynchronized = true;
			commAct.Quality.CurrentQuality.Value = EnumerationConverter.ConvertQuality(snapshot.Segment.D_H1_COMMUNICATION_ACTIVE.Quality);
			commAct.Quality.CurrentQuality.IsSourceSynchronized = true;
			// The quality inherits not-applicable from the value it rates, so a hidden value never
			// shows a rating.
			commAct.Quality.CurrentQuality.IsNotApplicable = commAct.Actual.IsNotApplicable;

			// The interface property is cast to its concrete container type; any other
			// implementation would throw InvalidCastException here.
			H1_TRUNKALARM_Container trunkAlarm = (H1_TRUNKALARM_Container)segment.H1_TRUNKALARM;
			trunkAlarm.Actual.Value = snapshot.Segment.D_H1_TRUNKALARM.Max;
			trunkAlarm.Actual.IsSourceSynchronized = true;
			trunkAlarm.Quality.CurrentQuality.Value = EnumerationConverter.ConvertQuality(snapshot.Segment.D_H1_TRUNKALARM.Quality);
			trunkAlarm.Quality.CurrentQuality.IsSourceSynchronized = true;
			trunkAlarm.Quality.CurrentQuality.IsNotApplicable = trunkAlarm.Actual.IsNotApplicable;

			// The unknown-node rating is the total quality of the live list check for unknown
			// nodes.
			segment.H1_NODE_UNKNOWN.CurrentQuality.Value = EnumerationConverter.ConvertQuality(snapshot.Segment.H1_LL_NODE_UNKNOWN.TotalQuality);
			segment.H1_NODE_UNKNOWN.CurrentQuality.IsSourceSynchronized = true;
			// Unknown and missing node ratings need capability bit 1 and a baseline report.
			segment.H1_NODE_UNKNOWN.CurrentQuality.IsApplicable = ((snapshot.Capabilities & 1ul) != 0 && snapshot.IsBaselineReport);
			segment.H1_NODE_MISSING.CurrentQuality.Value = EnumerationConverter.ConvertQuality(snapshot.Segment.H1_LL_NODE_MISSING.TotalQuality);
			segment.H1_NODE_MISSING.CurrentQuality.IsSourceSynchronized = true;
			// The same capability-and-baseline gate as the unknown-node rating. Without a baseline
			// report there is nothing to compare the live list against.
			segment.H1_NODE_MISSING.CurrentQuality.IsApplicable = ((snapshot.Capabilities & 1ul) != 0 && snapshot.IsBaselineReport);
			((I32DataObject)segment.ModuleA.D_H1_MODULE_TYPE_A).Value = snapshot.Segment.D_H1_MODULE_TYPE_A;
			// The module type is written through the I32DataObject cast above; only the sync flag
			// is set through the interface.
			segment.ModuleA.D_H1_MODULE_TYPE_A.IsSourceSynchronized = true;
			// The module rating is the worse of its own mismatch, its failure, and the shared
			// module mismatch.
			segment.ModuleA.Quality.CurrentQuality.Value = EnumerationConverter.ConvertQuality(SnapshotAnalysis.GetWorseQuality(snapshot.Segment.A_H1_MODULE_MISMATCH_A.TotalQuality, snapshot.Segment.D_H1_MODULE_FAILURE_A.TotalQuality, snapshot.Segment.A_H1_MODULE_MISMATCH.TotalQuality));
			segment.ModuleA.Quality.CurrentQuality.IsSourceSynchronized = true;
			// The rating is hidden whenever the module type is hidden, so an absent module shows
			// neither type nor rating.
			segment.ModuleA.Quality.CurrentQuality.IsNotApplicable = segment.ModuleA.D_H1_MODULE_TYPE_A.IsNotApplicable;

			((I32DataObject)segment.ModuleB.D_H1_MODULE_TYPE_B).Value = snapshot.Segment.D_H1_MODULE_TYPE_B;
			// Module B follows the same pattern as module A, sharing the common module mismatch
			// term in its rating.
			segment.ModuleB.D_H1_MODULE_TYPE_B.IsSourceSynchronized = true;
			segment.ModuleB.Quality.CurrentQuality.Value = EnumerationConverter.ConvertQuality(SnapshotAnalysis.GetWorseQuality(snapshot.Segment.A_H1_MODULE_MISMATCH_B.TotalQuality, snapshot.Segment.D_H1_MODULE_FAILURE_B.TotalQuality, snapshot.Segment.A_H1_MODULE_MISMATCH.TotalQuality));
			segment.ModuleB.Quality.CurrentQuality.IsSourceSynchronized = true;
			segment.ModuleB.Quality.CurrentQuality.IsNotApplicable = segment.ModuleB.D_H1_MODULE_TYPE_B.IsNotApplicable;

			// Overwrites every topology setting of the segment with the one carried in the
			// snapshot.
			SetTopologyData(segment.Topology, snapshot.TopologyInfo);

			// The bus statistics are copied unchanged, each marked as synchronized.
			segment.Statistics.D_H1_FF_PN_B01.Value = snapshot.Segment.Statistics.D_H1_FF_PN_B01;
			segment.Statistics.D_H1_FF_PN_B01.IsSourceSynchronized = true;
			segment.Statistics.D_H1_FF_PN_V_MID.Value = snapshot.Segment.Statistics.D_H1_FF_PN_V_MID;
			segment.Statistics.D_H1_FF_PN_V_MID.IsSourceSynchronized = true;
			segment.Statistics.D_H1_FF_PN_V_MRD.Value = snapshot.Segment.Statistics.D_H1_FF_PN_V_MRD;
			segment.Statistics.D_H1_FF_PN_V_MRD.IsSourceSynchronized = true;
			segment.Statistics.D_H1_FF_PN_V_ST.Value = snapshot.Segment.Statistics.D_H1_FF_PN_V_ST;
			segment.Statistics.D_H1_FF_PN_V_ST.IsSourceSynchronized = true;
			segment.Statistics.D_H1_CRC_ERRORS.Value = snapshot.Segment.Statistics.D_H1_CRC_ERRORS;
			segment.Statistics.D_H1_CRC_ERRORS.IsSourceSynchronized = true;
			segment.Statistics.D_H1_FRAMING_ERRORS.Value = snapshot.Segment.Statistics.D_H1_FRAMING_ERRORS;
			segment.Statistics.D_H1_FRAMING_ERRORS.IsSourceSynchronized = true;
			segment.Statistics.D_H1_RECEIVED_FRAMES.Value = snapshot.Segment.Statistics.D_H1_RECEIVED_FRAMES;
			segment.Statistics.D_H1_RECEIVED_FRAMES.IsSourceSynchronized = true;
			// Only the first entry of the error-rate value array is shown, so the array must not
			// be empty.
			segment.Statistics.D_H1_ERROR_RATE.Value = snapshot.Segment.D_H1_ERROR_RATE.Value[0].Value;
			segment.Statistics.D_H1_ERROR_RATE.IsSourceSynchronized = true;
			// The rating comes from the error-rate value's TotalQuality, not from the first array
			// entry.
			segment.Statistics.D_H1_ERROR_RATE_QUALITY.Value = EnumerationConverter.ConvertQuality(snapshot.Segment.D_H1_ERROR_RATE.TotalQuality);
			segment.Statistics.D_H1_ERROR_RATE_QUALITY.IsSourceSynchronized = true;

			// Same helper choice as for the power supplies. Noise, jitter and signal levels take
			// their values from the L_ series of the segment, but their limits from the matching
			// D_ entries under snapshot.Quality.
			if (useAlarmEnabledFlags)
			{
				CopyDoubleQualityContainer2(segment.H1_U, snapshot.Quality.D_H1_U.Item, snapshot.Segment.D_H1_U, snapshot.IsBaselineReport, internalMinMaxHandling);
				CopyDoubleQualityContainer2(segment.H1_I, snapshot.Quality.D_H1_I.Item, snapshot.Segment.D_H1_I, snapshot.IsBaselineReport, internalMinMaxHandling);
				CopyDoubleQualityContainer2(segment.H1_DC_UNBALANCE, snapshot.Quality.D_H1_DC_UNBALANCE.Item, snapshot.Segment.D_H1_DC_UNBALANCE, snapshot.IsBaselineReport, internalMinMaxHandling);
				CopyDoubleQualityContainer2(segment.H1_NOISE_LEVEL, snapshot.Quality.D_H1_NOISE_LEVEL.Item, snapshot.Segment.L_H1_NOISE_LEVEL, snapshot.IsBaselineReport, internalMinMaxHandling);
				CopyDoubleQualityContainer2(segment.H1_JITTER_LEVEL, snapshot.Quality.D_H1_JITTER_LEVEL.Item, snapshot.Segment.L_H1_JITTER_LEVEL, snapshot.IsBaselineReport, internalMinMaxHandling);
				CopyDoubleQualityContainer2(segment.H1_SIGNAL_LEVEL_MIN, snapshot.Quality.D_H1_SIGNAL_LEVEL_MIN.Item, snapshot.Segment.L_H1_SIGNAL_LEVEL_MIN, snapshot.IsBaselineReport, internalMinMaxHandling);
				CopyDoubleQualityContainer2(segment.H1_SIGNAL_LEVEL_MAX, snapshot.Quality.D_H1_SIGNAL_LEVEL_MAX.Item, snapshot.Segment.L_H1_SIGNAL_LEVEL_MAX, snapshot.IsBaselineReport, internalMinMaxHandling);
			}
			else
			{
				CopyDoubleQualityContainer(segment.H1_U, snapshot.Quality.D_H1_U.Item, snapshot.Segment.D_H1_U, snapshot.IsBaselineReport, internalMinMaxHandling);
				CopyDoubleQualityContainer(segment.H1_I, snapshot.Quality.D_H1_I.Item, snapshot.Segment.D_H1_I, snapshot.IsBaselineReport, internalMinMaxHandling);
				CopyDoubleQualityContainer(segment.H1_DC_UNBALANCE, snapshot.Quality.D_H1_DC_UNBALANCE.Item, snapshot.Segment.D_H1_DC_UNBALANCE, snapshot.IsBaselineReport, internalMinMaxHandling);
				CopyDoubleQualityContainer(segment.H1_NOISE_LEVEL, snapshot.Quality.D_H1_NOISE_LEVEL.Item, snapshot.Segment.L_H1_NOISE_LEVEL, snapshot.IsBaselineReport, internalMinMaxHandling);
				CopyDoubleQualityContainer(segment.H1_JITTER_LEVEL, snapshot.Quality.D_H1_JITTER_LEVEL.Item, snapshot.Segment.L_H1_JITTER_LEVEL, snapshot.IsBaselineReport, internalMinMaxHandling);
				CopyDoubleQualityContainer(segment.H1_SIGNAL_LEVEL_MIN, snapshot.Quality.D_H1_SIGNAL_LEVEL_MIN.Item, snapshot.Segment.L_H1_SIGNAL_LEVEL_MIN, snapshot.IsBaselineReport, internalMinMaxHandling);
				CopyDoubleQualityContainer(segment.H1_SIGNAL_LEVEL_MAX, snapshot.Quality.D_H1_SIGNAL_LEVEL_MAX.Item, snapshot.Segment.L_H1_SIGNAL_LEVEL_MAX, snapshot.IsBaselineReport, internalMinMaxHandling);
			}

			// Alarm and warning counts are copied as they are; the message below is built from the
			// same two numbers.
			segment.NodeCouplerErrors.Alarms.Value = snapshot.Segment.NodeCouplerAlarms;
			segment.NodeCouplerErrors.Alarms.IsSourceSynchronized = true;
			// Without capability bit 2 the coupler counts, message and their rating are hidden but
			// still written.
			segment.NodeCouplerErrors.Alarms.IsNotApplicable = 
				(snapshot.Capabilities & 2ul) == 0;

			segment.NodeCouplerErrors.Warnings.Value = snapshot.Segment.NodeCouplerWarnings;
			segment.NodeCouplerErrors.Warnings.IsSourceSynchronized = true;
			segment.NodeCouplerErrors.Warnings.IsNotApplicable = 
				(snapshot.Capabilities & 2ul) == 0;

			// The message shows warnings first (MR) and then alarms (OOS), formatted with the
			// invariant culture.
			segment.NodeCouplerErrors.Message.Value = new BrinoLin.BasicDataTypes.LocalizedStringValue(
				"Briririx.Adm.DeviceModel",
				"Snapshot.CouplerAlarms.Message", "c7e592af-1c47-4295-9fce-eb3edd7087db",
				"MR: {0}   OOS: {1}",
				"Message that is shown in Coupler Alarms row of Segment Measurement table.",
				snapshot.Segment.NodeCouplerWarnings.ToString(CultureInfo.InvariantCulture), 
				snapshot.Segment.NodeCouplerAlarms.ToString(CultureInfo.InvariantCulture));
			segment.NodeCouplerErrors.Message.IsSourceSynchronized = true;
			segment.NodeCouplerErrors.Message.IsNotApplicable =
				(snapshot.Capabilities & 2ul) == 0;

			// The coupler rating is the worse of the alarm and warning ratings, and it is hidden
			// exactly when the message is hidden.
			segment.NodeCouplerErrors.Quality.CurrentQuality.Value =
				EnumerationConverter.ConvertQuality(
					SnapshotAnalysis.GetWorseQuality(
						snapshot.Segment.NodeCouplerAlarmsQuality, snapshot.Segment.NodeCouplerWarningsQuality));
			segment.NodeCouplerErrors.Quality.CurrentQuality.IsSourceSynchronized = true;
			segment.NodeCouplerErrors.Quality.CurrentQuality.IsNotApplicable = 
				segment.NodeCouplerErrors.Message.IsNotApplicable;
        }

        /// <summary>
        /// Builds a new TopologyInformation from the segment's topology container, the reverse of
        /// SetTopologyData. The enumerated settings are read through the I32DataObject cast, which
        /// throws if the container uses another type.
        /// </summary>
        public static TopologyInformation GetTopologyData(Components.DeviceModel.Algorithms.TopologyAnalyser.ISegmentTopology topology)
        {
            TopologyInformation ret = new TopologyInformation();

            ret.CableType = ((I32DataObject)topology.TrunkCable).Value;
            ret.MeasurePosition = ((I32DataObject)topology.MeasurePosition).Value;
            // FiBaCount holds a ushort in the container and is widened here, so the reverse copy
            // in SetTopologyData narrows it again.
            ret.NumberOfFieldBarriers = topology.FiBaCount.Value;
            ret.PowerSupply = ((I32DataObject)topology.PowerSupply).Value;
            ret.TrunkLengthMeters = topology.TrunkLength.Value;
            ret.FieldBarrierType = ((I32DataObject)topology.FiBaType).Value;
            ret.TrunkResistance = topology.TrunkResistance.Value;
            ret.IgnoreTopology = topology.IgnoreTopologySettings.Value;
            ret.SurgeProtectorAttached = topology.SurgeProtectorAttached.Value;
			ret.ExpectedFieldDeviceCount = topology.ExpectedFieldDeviceCount.Value;

            return ret;
        }

        /// <summary>
        /// Writes every field of the record into the topology container. The enumerated fields go
        /// through the I32DataObject cast, so the container's objects must be of that type.
        /// </summary>
        public static void SetTopologyData(Components.DeviceModel.Algorithms.TopologyAnalyser.ISegmentTopology topology, TopologyInformation topo)
        {
            topology.IgnoreTopologySettings.Value = topo.IgnoreTopology;
            ((I32DataObject)topology.PowerSupply).Value = topo.PowerSupply;
            ((I32DataObject)topology.TrunkCable).Value = topo.CableType;
            topology.TrunkResistance.Value = topo.TrunkResistance;
            topology.TrunkLength.Value = topo.TrunkLengthMeters;
            ((I32DataObject)topology.FiBaType).Value = topo.FieldBarrierType;
            // Counts are narrowed to ushort; larger values wrap around.
            topology.FiBaCount.Value = (ushort)topo.NumberOfFieldBarriers;
            ((I32DataObject)topology.MeasurePosition).Value = topo.MeasurePosition;
            topology.SurgeProtectorAttached.Value = topo.SurgeProtectorAttached;
            // Same narrowing as the barrier count. Example: 70000 becomes 4464.
            topology.ExpectedFieldDeviceCount.Value = (ushort)topo.ExpectedFieldDeviceCount;
        }

        /// <summary>
        /// Fills the segment's fixed node slots from the snapshot's field device list. Active
        /// devices go first, the signal level range follows each device's address across slots,
        /// applicability and sync flags are set per slot, and slots past the device count are
        /// hidden. CopySnapshotSegmentDataToSession must run first for the same snapshot.
        /// </summary>
        public static void CopyFieldDeviceValues(SnapshotDataStore snapshot, SnapshotSegmentBase segment, bool internalMinMaxHandling, bool useAlarmEnabledFlags)
        {
            // Only an FF fieldbus counts here. This flag gates DeviceRev, token misses, LAS status
            // and the history statistics.
            bool isFD = (snapshot.System.C_FIELDBUS_TYPE == FieldbusTypeEnum.FF);
            bool baseline = snapshot.IsBaselineReport;
			// Both lists are sized for the full device array, so neither needs to grow while the
			// devices are split into active and missing.
			List<FieldDeviceDataStore> activeFielddevices = new List<FieldDeviceDataStore>(snapshot.Segment.Nodes.Fielddevice.Length);
			List<FieldDeviceDataStore> missingFielddevices = new List<FieldDeviceDataStore>(snapshot.Segment.Nodes.Fielddevice.Length);

			foreach (FieldDeviceDataStore tempStore in snapshot.Segment.Nodes.Fielddevice)
			{
				if (tempStore.Missing)
				{
					missingFielddevices.Add(tempStore);
				}
				else
				{
					activeFielddevices.Add(tempStore);
				}
			}

			// Active devices come first and missing ones after, so node slots are filled in that
			// order; the list keeps the snapshot's order within each group.
			List<FieldDeviceDataStore> allFielddevicesMergedIntoOnePerAddress = new List<FieldDeviceDataStore>(activeFielddevices);
			allFielddevicesMergedIntoOnePerAddress.AddRange(missingFielddevices);

			// Example: with 40 devices and 32 slots, TotalNodeCount is 40 even though only 32
			// slots are filled below.
			segment.TotalNodeCount.Value = (uint)allFielddevicesMergedIntoOnePerAddress.Count;
			segment.ActiveNodeCount.Value = (uint)activeFielddevices.Count;
            // Keyed by bus address. A later slot with the same address overwrites the earlier
            // entry, because the indexer is used rather than Add.
            Dictionary<byte, double[]> oldLevelValueRanges = new Dictionary<byte,double[]>(segment.Node.Length);

            // Firstly there was a really dangerous Array.Clear before filling the dictionary
            // where the range is returned by the dictionary. So it is possible to access values that
            // are already cleared accidentally. To avoid, instead array.clear, we take the numbers
            // in a dictionary and go through the loop one time collecting the numbers and then go
            // through the loop a second time to set the values again.
            foreach (SnapshotNode node in segment.Node)
			{
				// Address 0 marks an unused slot, so it never enters the dictionary.
				if (node.Address.Value > 0)
				{
                    // Every range is captured before the loop below overwrites any slot. A range
                    // moved out of a slot early in the loop is therefore still available to a
                    // later slot.
                    oldLevelValueRanges[node.Address.Value] = new double[] { node.NODE_SIGNAL_LEVEL.ActualMinimum.Value, node.NODE_SIGNAL_LEVEL.ActualMaximum.Value };
				}
			}

			SnapshotNode fielddevice;

			// Slot i always receives device i of the merged list, so a device's slot can change
			// between calls whenever the active/missing split changes.
			for (int i = 0; i < allFielddevicesMergedIntoOnePerAddress.Count; i++)
			{
				// Devices beyond the fixed number of node slots are dropped. TotalNodeCount and
				// ActiveNodeCount still count them all.
				if (i >= segment.Node.Length)
				{
					break;
				}

				fielddevice = segment.Node[i];
				FieldDeviceDataStore fd = allFielddevicesMergedIntoOnePerAddress[i];

				// Read again on each pass, but the value comes from the same snapshot and stays
				// the same for all slots.
				ulong capabilities = snapshot.Capabilities;
				bool isActiveFd = !fd.Missing;

				// At this point the slot's Address still holds the previous call's value. It is
				// overwritten only after all the flags below are set, so the comparison that
				// follows sees the slot's old owner.
				if (isActiveFd)
				{
                    // The slot changed owner: carry over the range that this address had in some
                    // other slot, or start from NaN so GetMin/GetMax adopt the snapshot's own
                    // min/max instead of mixing in another device's history. Example: slot 2 held
                    // address 17 and now gets address 20, which was in slot 5 with range 1.2..3.4,
                    // so slot 2 starts from 1.2..3.4.
                    if (fielddevice.Address.Value != fd.Address)
                    {
                        // When the address is new to the segment, or is 0, no entry exists and the
                        // NaN branch runs.
                        if (oldLevelValueRanges.ContainsKey(fd.Address))
                        {
                            double[] ranges = oldLevelValueRanges[fd.Address];
                            fielddevice.NODE_SIGNAL_LEVEL.ActualMinimum.Value = ranges[0];
                            fielddevice.NODE_SIGNAL_LEVEL.ActualMaximum.Value = ranges[1];
                        }
                        else
                        {
                            // NaN matters only with internalMinMaxHandling. Without it, the helper
                            // below replaces min/max with the snapshot's values anyway.
                            fielddevice.NODE_SIGNAL_LEVEL.ActualMinimum.Value = double.NaN;
                            fielddevice.NODE_SIGNAL_LEVEL.ActualMaximum.Value = double.NaN;
                        }
                    }

					// Same helper choice as for the segment measurements, using the per-node
					// limits and the report's baseline flag.
					if (useAlarmEnabledFlags)
						CopyDoubleQualityContainer2(fielddevice.NODE_SIGNAL_LEVEL, fd.Quality.D_NODE_SIGNAL_LEVEL.Item, fd.D_NODE_SIGNAL_LEVEL, baseline, internalMinMaxHandling);
					else
						CopyDoubleQualityContainer(fielddevice.NODE_SIGNAL_LEVEL, fd.Quality.D_NODE_SIGNAL_LEVEL.Item, fd.D_NODE_SIGNAL_LEVEL, baseline, internalMinMaxHandling);

					// For active devices, the coupler error rating is the converted total quality
					// of the device's coupler alarm.
					fielddevice.NODE_COUPLER_ERROR.Value = EnumerationConverter.ConvertQuality(fd.A_NODE_COUPLER_ERROR.TotalQuality);
				}
				else
				{
					// A missing device has no measurement, so its signal values are zeroed and its
					// qualities are shown as not baselined.
					fielddevice.NODE_SIGNAL_LEVEL.Actual.Value = 0;
					// The zeros are stored in ActualMinimum and ActualMaximum, so the next call
					// captures 0..0 for this address in oldLevelValueRanges.
					fielddevice.NODE_SIGNAL_LEVEL.ActualMinimum.Value = 0;
					fielddevice.NODE_SIGNAL_LEVEL.ActualMaximum.Value = 0;
					fielddevice.NODE_SIGNAL_LEVEL.Quality.CurrentQuality.Value = EnumerationConverter.ConvertQuality(STEQuality.NotBaselined);
					fielddevice.NODE_SIGNAL_LEVEL.Quality.CurrentQuality.IsSourceSynchronized = true;
					fielddevice.NODE_COUPLER_ERROR.Value = EnumerationConverter.ConvertQuality(STEQuality.NotBaselined);
				}

				// Set on every call, because the trailing loop in an earlier call may have hidden
				// this slot when fewer devices were present.
				fielddevice.Address.IsApplicable = true;
				fielddevice.TAG.IsApplicable = true;
				fielddevice.DeviceIDInternal.IsApplicable = true;
				fielddevice.DeviceID.IsApplicable = true;
				fielddevice.DeviceType.IsApplicable = true;
				// The revision is shown for missing devices too, but only on an FF fieldbus.
				fielddevice.DeviceRev.IsApplicable = isFD;
				// Token misses and LAS status apply only to active devices on an FF fieldbus.
				fielddevice.FF_TOKEN_MISSES.IsApplicable = isActiveFd ? isFD : false;
				fielddevice.FF_IS_LAS.IsApplicable = isActiveFd ? isFD : false;
				fielddevice.UNKNOWN_MISSING_NODE.IsApplicable = true;
				// A missing device keeps its zeroed signal values, but they are hidden by this
				// flag.
				fielddevice.NODE_SIGNAL_LEVEL.Actual.IsApplicable = isActiveFd;
				fielddevice.NODE_SIGNAL_LEVEL.ActualMinimum.IsApplicable = isActiveFd;
				fielddevice.NODE_SIGNAL_LEVEL.ActualMaximum.IsApplicable = isActiveFd;
				fielddevice.NODE_NOISE_LEVEL.IsApplicable = isActiveFd;
				fielddevice.NODE_JITTER_LEVEL.IsApplicable = isActiveFd;
				fielddevice.NODE_POLARITY.IsApplicable = isActiveFd;
				fielddevice.LIVE_LIST_APPEARANCES.IsApplicable = isActiveFd;

				// Capability bit 1 gates the per-node history statistics, and bit 2 gates the node
				// coupler error. These are the same bits that set SupportsAdmRevision5 and
				// SupportsNodeCouplerAlarms on the system.
				bool hasPtIdleFramesHistoryStatistic = ((capabilities & 1ul) != 0);
				bool hasNodeCouplerError = ((capabilities & 2ul) != 0);
				// Example: an active device with bit 1 set on an FF bus shows all four history
				// values. On any other fieldbus type, or when the device is missing, all four are
				// hidden.
				fielddevice.D_NODE_FF_PT_FRAMES_BM_HIS_ACT.IsApplicable = (isActiveFd && hasPtIdleFramesHistoryStatistic) ? isFD : false;
				fielddevice.D_NODE_FF_PT_FRAMES_BM_HIS_LAST.IsApplicable = (isActiveFd && hasPtIdleFramesHistoryStatistic) ? isFD : false;
				fielddevice.D_NODE_FF_TOKEN_MISSES_BM_HIS_ACT.IsApplicable = (isActiveFd && hasPtIdleFramesHistoryStatistic) ? isFD : false;
				fielddevice.D_NODE_FF_TOKEN_MISSES_BM_HIS_LAST.IsApplicable = (isActiveFd && hasPtIdleFramesHistoryStatistic) ? isFD : false;
				// The coupler error is shown only when the segment either ignores topology or has
				// a field barrier type that supports diagnostics. This relies on
				// CopySnapshotSegmentDataToSession having already set that flag for this snapshot.
				fielddevice.NODE_COUPLER_ERROR.IsApplicable = 
					(isActiveFd && hasNodeCouplerError &&
					segment.IsIgnoreTopologyOrFiBaTypeDiagnosticSupport.IsApplicable);

				// Every node value is marked synchronized, including values that were just made
				// not applicable.
				fielddevice.Address.IsSourceSynchronized = true;
				fielddevice.TAG.IsSourceSynchronized = true;
				fielddevice.DeviceIDInternal.IsSourceSynchronized = true;
				fielddevice.DeviceID.IsSourceSynchronized = true;
				fielddevice.DeviceType.IsSourceSynchronized = true;
				fielddevice.DeviceRev.IsSourceSynchronized = true;
				fielddevice.NODE_NOISE_LEVEL.IsSourceSynchronized = true;
				fielddevice.NODE_JITTER_LEVEL.IsSourceSynchronized = true;
				fielddevice.NODE_POLARITY.IsSourceSynchronized = true;
				fielddevice.LIVE_LIST_APPEARANCES.IsSourceSynchronized = true;
				fielddevice.FF_TOKEN_MISSES.IsSourceSynchronized = true;
				fielddevice.FF_IS_LAS.IsSourceSynchronized = true;
				fielddevice.UNKNOWN_MISSING_NODE.IsSourceSynchronized = true;
				fielddevice.D_NODE_FF_PT_FRAMES_BM_HIS_ACT.IsSourceSynchronized = true;
				fielddevice.D_NODE_FF_PT_FRAMES_BM_HIS_LAST.IsSourceSynchronized = true;
				fielddevice.D_NODE_FF_TOKEN_MISSES_BM_HIS_ACT.IsSourceSynchronized = true;
				fielddevice.D_NODE_FF_TOKEN_MISSES_BM_HIS_LAST.IsSourceSynchronized = true;
				fielddevice.NODE_COUPLER_ERROR.IsSourceSynchronized = true;

				// Values are written after the applicability and sync flags have been set for this
				// slot.
				fielddevice.Address.Value = fd.Address;
				// The remaining values are copied for missing devices too, even where their
				// applicability flags hide them.
				fielddevice.TAG.Value = fd.Tag;
				fielddevice.DeviceIDInternal.Value = fd.DeviceID;
				fielddevice.DeviceRev.Value = fd.DeviceRev;
				// As with the segment-level signals, noise and jitter show the Max of the device's
				// series.
				fielddevice.NODE_NOISE_LEVEL.Value = fd.D_NODE_NOISE_LEVEL.Max;
				fielddevice.NODE_JITTER_LEVEL.Value = fd.D_NODE_JITTER_LEVEL.Max;
				// The raw polarity is mapped to the session's polarity value through
				// EnumerationConverter.Polarity.
				fielddevice.NODE_POLARITY.Value = EnumerationConverter.Polarity(fd.D_NODE_POLARITY);
				// These counters are narrowed to ushort. Values above 65535 wrap around.
				fielddevice.LIVE_LIST_APPEARANCES.Value = (ushort)fd.D_NODE_LIVE_LIST_APPEARANCES;
				fielddevice.FF_TOKEN_MISSES.Value = (ushort)fd.D_NODE_FF_TOKEN_MISSES;
				fielddevice.FF_IS_LAS.Value = fd.IsLAS;
				fielddevice.D_NODE_FF_PT_FRAMES_BM_HIS_ACT.Value = fd.D_NODE_FF_PT_FRAMES_BM_HIS_ACT;
				fielddevice.D_NODE_FF_PT_FRAMES_BM_HIS_LAST.Value = fd.D_NODE_FF_PT_FRAMES_BM_HIS_LAST;
				// These history counters are narrowed like the token misses. Example: 65536
				// becomes 0.
				fielddevice.D_NODE_FF_TOKEN_MISSES_BM_HIS_ACT.Value = (ushort)fd.D_NODE_FF_TOKEN_MISSES_BM_HIS_ACT;
				fielddevice.D_NODE_FF_TOKEN_MISSES_BM_HIS_LAST.Value = (ushort)fd.D_NODE_FF_TOKEN_MISSES_BM_HIS_LAST;

				// Combines the unknown/missing rating with the unstable rating into one value for
				// the node's unknown/missing column.
				STEQuality nodeUnknownMissingMaxQuality = 
					DataStoreHelper.ToUnknownUnstableMissingQuality(fd.A_NODE_UNKNOWN_MISSING.TotalQuality, fd.A_NODE_UNSTABLE.TotalQuality);

                // Qualities that do not rate the node are shown as not baselined and hidden. Every
                // other quality is converted and shown.
                switch (nodeUnknownMissingMaxQuality)
                {
                    // These three results carry no rating for the node, so the column falls back
                    // to NotBaselined and is hidden.
                    case STEQuality.NotBaselined:
                    case STEQuality.Unknown:
                    case STEQuality.NoValue:
                        fielddevice.UNKNOWN_MISSING_NODE.Value = SnapshotQualityEnum.NotBaselined;
                        fielddevice.UNKNOWN_MISSING_NODE.IsNotApplicable = true;
                        break;

                    default:
                        // UNKNOWN_MISSING_NODE was made applicable earlier in this pass, so a real
                        // rating is always shown.
                        fielddevice.UNKNOWN_MISSING_NODE.Value = EnumerationConverter.ConvertQuality(nodeUnknownMissingMaxQuality);
                        break;
                }
			}

			// Clears the slots past the snapshot's device count. This starts from the snapshot
			// array length, not from the number of slots written above.
			for (int i = snapshot.Segment.Nodes.Fielddevice.Length; i < segment.Node.Length; i++)
			{
				// Only applicability changes here; the old values and sync flags stay in the slot.
				// When the snapshot has at least as many devices as there are slots, this loop
				// does not run.
				SnapshotNode node = segment.Node[i];
				node.Address.IsNotApplicable = true;
				node.TAG.IsNotApplicable = true;
				node.DeviceIDInternal.IsNotApplicable = true;
				node.DeviceID.IsNotApplicable = true;
				node.DeviceType.IsNotApplicable = true;
				node.DeviceRev.IsNotApplicable = true;
				node.NODE_SIGNAL_LEVEL.Actual.IsNotApplicable = true;
				node.NODE_SIGNAL_LEVEL.ActualMinimum.IsNotApplicable = true;
				node.NODE_SIGNAL_LEVEL.ActualMaximum.IsNotApplicable = true;
				node.NODE_NOISE_LEVEL.IsNotApplicable = true;
				node.NODE_JITTER_LEVEL.IsNotApplicable = true;
				node.NODE_POLARITY.IsNotApplicable = true;
				node.LIVE_LIST_APPEARANCES.IsNotApplicable = true;
				node.FF_TOKEN_MISSES.IsNotApplicable = true;
				node.FF_IS_LAS.IsNotApplicable = true;
				node.UNKNOWN_MISSING_NODE.IsNotApplicable = true;
				node.D_NODE_FF_PT_FRAMES_BM_HIS_ACT.IsNotApplicable = true;
				node.D_NODE_FF_PT_FRAMES_BM_HIS_LAST.IsNotApplicable = true;
				node.D_NODE_FF_TOKEN_MISSES_BM_HIS_ACT.IsNotApplicable = true;
				node.D_NODE_FF_TOKEN_MISSES_BM_HIS_LAST.IsNotApplicable = true;
				node.NODE_COUPLER_ERROR.IsNotApplicable = true; 
			}
        }

        /// <summary>
        /// Copies one measurement together with its limits. The out-of-spec band fills both the
        /// Maintenance and the GoodRange limits, the maintenance band fills NoErrorRange, and the
        /// good band fills ExcellentRange. On a baseline report the Maintenance and NoErrorRange
        /// limits are shown; otherwise the GoodRange and ExcellentRange limits are. Limits that are
        /// not specified are hidden.
        /// </summary>
        public static void CopyDoubleQualityContainer(IDoubleQualityContainer container, CTComplexQualityLimits limits, CTNumericValues qualities, bool baseline, bool internalMinMaxHandling)
        {
            container.Actual.IsSourceSynchronized = true;
            // Value[0] is taken as the current value, so the series must hold at least one entry.
            container.Actual.Value = qualities.Value[0].Value;

			// With internal handling, min/max accumulate over successive snapshots, so the range
			// only widens; otherwise each snapshot replaces them. NaN on either side is skipped by
			// GetMin/GetMax. Example: stored 10..20 and snapshot 12..25 give 10..25.
			if (internalMinMaxHandling)
			{
				container.ActualMinimum.Value = GetMin(qualities.Min, container.ActualMinimum.Value);
				container.ActualMaximum.Value = GetMax(qualities.Max, container.ActualMaximum.Value);
			}
			else 
			{
				container.ActualMinimum.Value = qualities.Min;
				container.ActualMaximum.Value = qualities.Max;
			}

            container.Quality.CurrentQuality.Value = EnumerationConverter.ConvertQuality(qualities.TotalQuality);
            container.Quality.CurrentQuality.IsSourceSynchronized = true;

            // set the applicable flags
            container.Quality.MaintenanceLowLimit.IsApplicable = baseline;
            container.Quality.MaintenanceHighLimit.IsApplicable = baseline;
            container.Quality.NoErrorRangeLowLimit.IsApplicable = baseline;
            container.Quality.NoErrorRangeHighLimit.IsApplicable = baseline;
            // These four use the inverse of baseline, so the Excellent and Good limits are visible
            // only on reports that are not baseline reports.
            container.Quality.ExcellentRangeHighLimit.IsNotApplicable = baseline;
            container.Quality.ExcellentRangeLowLimit.IsNotApplicable = baseline;
            container.Quality.GoodRangeLowLimit.IsNotApplicable = baseline;
            container.Quality.GoodRangeHighLimit.IsNotApplicable = baseline;

            // Both limit sets get values whether or not they are visible, so switching the report
            // kind shows current numbers.
            container.Quality.MaintenanceLowLimit.Value = limits.OutOfSpecLo;
            container.Quality.MaintenanceHighLimit.Value = limits.OutOfSpecHi;
            container.Quality.GoodRangeLowLimit.Value = limits.OutOfSpecLo;
            container.Quality.GoodRangeHighLimit.Value = limits.OutOfSpecHi;

            // Without a maintenance value, NoErrorRangeLowLimit is hidden even on a baseline
            // report, overriding the flag set above.
            if (limits.MaintenanceLoSpecified)
            {
                container.Quality.NoErrorRangeLowLimit.Value = limits.MaintenanceLo;
                // When the maintenance band lies outside the out-of-spec band, the maintenance
                // limit widens to the absolute bound. Example: OutOfSpecLo 9 and MaintenanceLo 8
                // give MaintenanceLowLimit = AbsMin.
                if (limits.MaintenanceLo < limits.OutOfSpecLo) container.Quality.MaintenanceLowLimit.Value = limits.AbsMin;
            }
            else { container.Quality.NoErrorRangeLowLimit.IsNotApplicable = true; }

            if (limits.MaintenanceHiSpecified)
            {
                container.Quality.NoErrorRangeHighLimit.Value = limits.MaintenanceHi;
                // Mirror of the low side. Example: OutOfSpecHi 20 and MaintenanceHi 22 give
                // MaintenanceHighLimit = AbsMax.
                if (limits.MaintenanceHi > limits.OutOfSpecHi) container.Quality.MaintenanceHighLimit.Value = limits.AbsMax;
            }
            else { container.Quality.NoErrorRangeHighLimit.IsNotApplicable = true; }

            // Without a good value, the matching Excellent limit is hidden even on reports that
            // are not baseline reports.
            if (limits.GoodLoSpecified)
            { container.Quality.ExcellentRangeLowLimit.Value = limits.GoodLo; }
            else { container.Quality.ExcellentRangeLowLimit.IsNotApplicable = true; }

            if (limits.GoodHiSpecified)
            { container.Quality.ExcellentRangeHighLimit.Value = limits.GoodHi; }
            else { container.Quality.ExcellentRangeHighLimit.IsNotApplicable = true; }
        }

        /// <summary>
        /// Variant used when alarm-enabled flags are honoured: a disabled limit falls back to the
        /// out-of-spec limit, or to the absolute bound when out-of-spec is disabled too, instead of
        /// being hidden. Only the limit set that matches the report kind receives values.
        /// </summary>
        public static void CopyDoubleQualityContainer2(IDoubleQualityContainer container, CTComplexQualityLimits limits, CTNumericValues qualities, bool baseline, bool internalMinMaxHandling)
        {
            // Current value and min/max are handled exactly as in CopyDoubleQualityContainer,
            // including the Value[0] read and the NaN-aware accumulation.
            container.Actual.IsSourceSynchronized = true;
            container.Actual.Value = qualities.Value[0].Value;

            if (internalMinMaxHandling)
            {
                container.ActualMinimum.Value = GetMin(qualities.Min, container.ActualMinimum.Value);
                container.ActualMaximum.Value = GetMax(qualities.Max, container.ActualMaximum.Value);
            }
            else
            {
                container.ActualMinimum.Value = qualities.Min;
                container.ActualMaximum.Value = qualities.Max;
            }

            container.Quality.CurrentQuality.Value = EnumerationConverter.ConvertQuality(qualities.TotalQuality);
            container.Quality.CurrentQuality.IsSourceSynchronized = true;

            // set the applicable flags
            container.Quality.MaintenanceLowLimit.IsApplicable = baseline;
            container.Quality.MaintenanceHighLimit.IsApplicable = baseline;
            container.Quality.NoErrorRangeLowLimit.IsApplicable = baseline;
            container.Quality.NoErrorRangeHighLimit.IsApplicable = baseline;
            
            // A disabled out-of-spec limit is replaced by the absolute range bound, so the
            // displayed band opens to the full scale.
            container.Quality.MaintenanceLowLimit.Value = (limits.OutOfSpecLoEnabled == false)? limits.AbsMin : limits.OutOfSpecLo;
            container.Quality.MaintenanceHighLimit.Value = (limits.OutOfSpecHiEnabled == false)? limits.AbsMax : limits.OutOfSpecHi;
            // Applicability matches the first helper, but no limit is hidden afterwards for a
            // missing value; disabled limits get fallback values instead.
            container.Quality.ExcellentRangeHighLimit.IsNotApplicable = baseline;
            container.Quality.ExcellentRangeLowLimit.IsNotApplicable = baseline;
            container.Quality.GoodRangeLowLimit.IsNotApplicable = baseline;
            container.Quality.GoodRangeHighLimit.IsNotApplicable = baseline;
            // The GoodRange limits take the same values as the Maintenance limits, including the
            // absolute-bound fallback.
            container.Quality.GoodRangeLowLimit.Value = (limits.OutOfSpecLoEnabled == false)? limits.AbsMin : limits.OutOfSpecLo;
            container.Quality.GoodRangeHighLimit.Value = (limits.OutOfSpecHiEnabled == false)? limits.AbsMax : limits.OutOfSpecHi;

            // Only the limit set that is visible for this report kind is written. The hidden set
            // keeps the values from an earlier call.
            if (baseline)
            {
                // Example: MaintenanceLo disabled and OutOfSpecLo 9 enabled give
                // NoErrorRangeLowLimit 9. With both disabled, it is AbsMin.
                if (limits.MaintenanceLoEnabled == true)
                { container.Quality.NoErrorRangeLowLimit.Value = limits.MaintenanceLo; }
                else { container.Quality.NoErrorRangeLowLimit.Value = (limits.OutOfSpecLoEnabled == false)? limits.AbsMin : limits.OutOfSpecLo; }

                if (limits.MaintenanceHiEnabled == true)
                { container.Quality.NoErrorRangeHighLimit.Value = limits.MaintenanceHi; }
                else { container.Quality.NoErrorRangeHighLimit.Value = (limits.OutOfSpecHiEnabled == false)? limits.AbsMax : limits.OutOfSpecHi; }
            }
            else
            {
                // For reports that are not baseline reports, a disabled good limit falls back in
                // the same order: out-of-spec limit first, then the absolute bound.
                if (limits.GoodLoEnabled == true)
                { container.Quality.ExcellentRangeLowLimit.Value = limits.GoodLo; }
                else { container.Quality.ExcellentRangeLowLimit.Value = (limits.OutOfSpecLoEnabled == false)? limits.AbsMin : limits.OutOfSpecLo; }

                if (limits.GoodHiEnabled == true)
                { container.Quality.ExcellentRangeHighLimit.Value = limits.GoodHi; }
                else { container.Quality.ExcellentRangeHighLimit.Value = (limits.OutOfSpecHiEnabled == false)? limits.AbsMax : limits.OutOfSpecHi; }
            }
        }

		/// <summary>
		/// NaN means no value yet: the other operand wins, and NaN comes back only when both are
		/// NaN. Plain Math.Min would return NaN here.
		/// </summary>
		private static double GetMin(double val1, double val2)
		{
			// Example: (NaN, 3) gives 3, (2, 3) gives 2, and (NaN, NaN) gives NaN, which leaves a
			// new slot's range open for the next snapshot.
			if (Double.IsNaN(val1))
				return val2;
			if (Double.IsNaN(val2))
				return val1;

			return Math.Min(val1, val2);
		}

		/// <summary>
		/// Mirror of GetMin. Example: (NaN, 3) gives 3, and (4, 3) gives 4.
		/// </summary>
		private static double GetMax(double val1, double val2)
		{
			if (Double.IsNaN(val1))
				return val2;
			if (Double.IsNaN(val2))
				return val1;

			return Math.Max(val1, val2);
		}
    }
}
