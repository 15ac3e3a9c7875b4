/*
 * Builds a two-entry snapshot report from raw device readings and grades it. Fill takes a static
 * snapshot entry plus raw minimum and raw maximum data, writes each raw set into its own entry
 * through ReplaceData (system, then segment, then nodes), and hands the min and max entries to the
 * base report. Along the way raw numbers become scaled values, and each alarm or warning flag
 * becomes an STEQuality whose mapping depends on whether the snapshot is a baseline report. Fill
 * also keeps the expert-system messages from the minimum data, and Analyse reads them, so Analyse
 * belongs after Fill.
 */
using Briririx.DataTypes;
using Briririx.DataTypes.Snapshot;
using Briririx.DataTypes.Snapshot.QualityAnalyser;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;

namespace Briririx.Adm.DeviceModel.Algorithms.Snapshot
{
	/// <summary>
	/// Extends the shared logging report base. The constructor passes its arguments through
	/// unchanged, except that it inserts the fixed value 4 after the topology information and
	/// widens the capabilities flags to ulong.
	/// </summary>
	public class AdmRawLoggingReport : AdmLoggingReportBase
	{
		/// <summary>
		/// Expert-system messages taken from the minimum raw data during Fill; null until Fill
		/// runs, and replaced on every later Fill.
		/// </summary>
		private ExpertSystemRuleResult[]			_expertSystemResult;

		public AdmRawLoggingReport(bool baselineMode, Briririx.DataTypes.Snapshot.STEFieldbusModuleType moduleType, string serialNumber, string swRevision, string deviceName, string dtmRevision, Briririx.DataTypes.Snapshot.TopologyInformation topologyInformation, uint protocolRevision, Briririx.DataTypes.AdmCapabilities capabilities)
			: base(baselineMode, moduleType, serialNumber, swRevision, deviceName, dtmRevision, topologyInformation, 4, protocolRevision, (ulong)capabilities)
		{

		}

		/// <summary>
		/// Returns the array stored by Fill as it is, so it is null before the first Fill.
		/// </summary>
		public ExpertSystemRuleResult[] ExpertSystemResult
		{
			get
			{
				return _expertSystemResult;
			}
		}

		public void Fill(SnapshotEntry staticData, SnapshotRawData snapshotRawDataMin, SnapshotRawData snapshotRawDataMax)
		{
			// All three inputs must be non-null; the contract check runs before any field or entry
			// is touched.
			DbC.RequireParameterNotNull(this, staticData, snapshotRawDataMin, snapshotRawDataMax);
			
			// Only the minimum data's expert diagnosis is kept; the expert part of the maximum
			// data is not read here.
			this._expertSystemResult = snapshotRawDataMin.ExpertDiagnosis.ExpertMessage;

			// min
			SnapshotEntry min = staticData.Clone();
			// The clone must be taken before the maximum data is written, because the max entry
			// below is staticData itself; cloning afterwards would seed the min entry with max
			// values.
			this.ReplaceData(min, snapshotRawDataMin);
			// Each entry is marked completed only after all three replace steps have written into
			// it.
			min.Completed();

			// max
			SnapshotEntry max = staticData;
			// staticData is reused rather than cloned, so the caller's entry holds the maximum
			// values once Fill returns.
			this.ReplaceData(max, snapshotRawDataMax);
			max.Completed();

			// The array holds the min entry first and the max entry second, and FillSnapshotReport
			// receives them in that order.
			SnapshotEntry[] all = new SnapshotEntry[] { min, max };

			this.FillSnapshotReport(all);
		}

		/// <summary>
		/// Both gradings read this.Snapshot, and the expert grading also reads the results stored
		/// by Fill, which are null before Fill has run; ignoreErrors is passed to both.
		/// </summary>
		public void Analyse(bool ignoreErrors, IResourceManager resourceManager)
		{
			RawSnapshotQualityAnalyzer analyzer = new RawSnapshotQualityAnalyzer(this.Snapshot);
			STEQuality standardQuality = analyzer.Calculate(ignoreErrors);
			STEQuality expertQuality = CalculateExpertSystemQuality(this.Snapshot, this._expertSystemResult, ignoreErrors, resourceManager);
			// The report result is whichever of the expert and standard qualities
			// SnapshotAnalysis.GetWorseQuality ranks worse, so a poor grade from either side
			// carries through.
			this.Snapshot.ReportResult = SnapshotAnalysis.GetWorseQuality(expertQuality, standardQuality);
		}

		/// <summary>
		/// Writes system, segment and node data into one entry, in that order; Fill calls it once
		/// for the min entry and once for the max entry.
		/// </summary>
		private void ReplaceData(SnapshotEntry entry, SnapshotRawData snapshotRawData)
		{
			this.ReplaceSystemData(entry, snapshotRawData.System);
			this.ReplaceSegmentData(entry, snapshotRawData.Segment);
			this.ReplaceNodeData(entry, snapshotRawData.Node);
		}

		/// <summary>
		/// Raw supply voltages are divided by 10, so 243 becomes 24.3; the temperature is copied
		/// unscaled.
		/// </summary>
		private void ReplaceSystemData(SnapshotEntry entry, SnapshotRawData.SystemData system)
		{
			// analog
			entry.System.D_U_PWR_PRI.Value = (double)system.D_U_PWR_PRI / 10d;
			entry.System.D_U_PWR_SEC.Value = (double)system.D_U_PWR_SEC / 10d;

			entry.System.D_TEMPERATURE = system.D_TEMPERATURE;

			// LOW alarm and warning flags feed the min qualities and HIGH flags feed the max
			// qualities, each through the baseline-aware mappings at the end of the class.
			entry.System.D_U_PWR_PRI.MinAlarmQuality = this.GetAlarmQuality(system.A_U_PWR_PRI_LOW.Alarm);
			entry.System.D_U_PWR_PRI.MinWarningQuality = this.GetWarningQuality(system.A_U_PWR_PRI_LOW.Warning);
			entry.System.D_U_PWR_PRI.MaxAlarmQuality = this.GetAlarmQuality(system.A_U_PWR_PRI_HIGH.Alarm);
			entry.System.D_U_PWR_PRI.MaxWarningQuality = this.GetWarningQuality(system.A_U_PWR_PRI_HIGH.Warning);

			entry.System.D_U_PWR_SEC.MinAlarmQuality = this.GetAlarmQuality(system.A_U_PWR_SEC_LOW.Alarm);
			entry.System.D_U_PWR_SEC.MinWarningQuality = this.GetWarningQuality(system.A_U_PWR_SEC_LOW.Warning);
			entry.System.D_U_PWR_SEC.MaxAlarmQuality = this.GetAlarmQuality(system.A_U_PWR_SEC_HIGH.Alarm);
			entry.System.D_U_PWR_SEC.MaxWarningQuality = this.GetWarningQuality(system.A_U_PWR_SEC_HIGH.Warning);
			
			// Board type and redundancy arrive as raw numbers and are cast straight to their
			// enums, so a number with no matching member is kept as an unnamed enum value.
			entry.System.D_BOARD_TYPE = (BoardTypeEnumList.BoardTypeEnum)system.D_BOARD_TYPE;
			entry.System.D_BOARD_RED = (BoardRedEnumList.BoardRedEnum)system.D_BOARD_RED;
		}

		/// <summary>
		/// Copies segment readings and turns their flags into qualities. For the trunk alarm and
		/// the module failures both forms are kept: the A_ field gets the graded quality and the D_
		/// field gets the raw flag.
		/// </summary>
		private void ReplaceSegmentData(SnapshotEntry entry, SnapshotRawData.SegmentData segment)
		{
			// analog
			entry.Segment.D_H1_COMMUNICATION_ACTIVE = segment.D_H1_COMMUNICATION_ACTIVE;
			
			entry.Segment.A_H1_TRUNKALARM = this.GetAlarmQuality(segment.A_H1_TRUNK_ALARM.Alarm);
			entry.Segment.D_H1_TRUNKALARM = segment.A_H1_TRUNK_ALARM.Alarm;

			entry.Segment.D_H1_MODULE_TYPE_A = segment.D_H1_MODULE_TYPE_A;
			entry.Segment.A_H1_MODULE_MISMATCH_A = this.GetAlarmQuality(segment.A_H1_MODULE_MISMATCH_A.Alarm);
			entry.Segment.A_H1_MODULE_FAILURE_A = this.GetAlarmQuality(segment.A_H1_MODULE_FAILURE_A.Alarm);
			entry.Segment.D_H1_MODULE_FAILURE_A = segment.A_H1_MODULE_FAILURE_A.Alarm;

			entry.Segment.D_H1_MODULE_TYPE_B = segment.D_H1_MODULE_TYPE_B;
			entry.Segment.A_H1_MODULE_MISMATCH_B = this.GetAlarmQuality(segment.A_H1_MODULE_MISMATCH_B.Alarm);
			entry.Segment.A_H1_MODULE_FAILURE_B = this.GetAlarmQuality(segment.A_H1_MODULE_FAILURE_B.Alarm);
			entry.Segment.D_H1_MODULE_FAILURE_B = segment.A_H1_MODULE_FAILURE_B.Alarm;

			entry.Segment.A_H1_MODULE_MISMATCH = this.GetAlarmQuality(segment.A_H1_MODULE_MISMATCH.Alarm);

			// Voltage and jitter are divided by 10, so 187 becomes 18.7; current, DC unbalance,
			// noise and signal levels are taken as they are.
			entry.Segment.D_H1_U.Value = (double)segment.D_H1_U / 10;
			entry.Segment.D_H1_U.MinAlarmQuality = this.GetAlarmQuality(segment.A_H1_U_LOW.Alarm);
			entry.Segment.D_H1_U.MinWarningQuality = this.GetWarningQuality(segment.A_H1_U_LOW.Warning);
			entry.Segment.D_H1_U.MaxAlarmQuality = this.GetAlarmQuality(segment.A_H1_U_HIGH.Alarm);
			entry.Segment.D_H1_U.MaxWarningQuality = this.GetWarningQuality(segment.A_H1_U_HIGH.Warning);

			entry.Segment.D_H1_I.Value = (double)segment.D_H1_I;
			// Bounds with no flag in the raw data are set to None explicitly rather than left at
			// what the entry held before. Current has warnings only, noise and jitter have only
			// upper bounds, the minimum signal level has only a lower bound and the maximum signal
			// level only an upper one.
			entry.Segment.D_H1_I.MinAlarmQuality = STEQuality.None;
			entry.Segment.D_H1_I.MinWarningQuality = this.GetWarningQuality(segment.A_H1_I_LOW.Warning);
			entry.Segment.D_H1_I.MaxAlarmQuality = STEQuality.None;
			entry.Segment.D_H1_I.MaxWarningQuality = this.GetWarningQuality(segment.A_H1_I_HIGH.Warning);

			entry.Segment.D_H1_DC_UNBALANCE.Value = (double)segment.D_H1_DC_UNBALANCE;
			entry.Segment.D_H1_DC_UNBALANCE.MinAlarmQuality = this.GetAlarmQuality(segment.A_H1_UNBALANCE_LOW.Alarm);
			entry.Segment.D_H1_DC_UNBALANCE.MinWarningQuality = this.GetWarningQuality(segment.A_H1_UNBALANCE_LOW.Warning);
			entry.Segment.D_H1_DC_UNBALANCE.MaxAlarmQuality = this.GetAlarmQuality(segment.A_H1_UNBALANCE_HIGH.Alarm);
			entry.Segment.D_H1_DC_UNBALANCE.MaxWarningQuality = this.GetWarningQuality(segment.A_H1_UNBALANCE_HIGH.Warning);

			entry.Segment.D_H1_NOISE_LEVEL.Value = (double)segment.D_H1_NOISE_LEVEL;
			entry.Segment.D_H1_NOISE_LEVEL.MinAlarmQuality = STEQuality.None;
			entry.Segment.D_H1_NOISE_LEVEL.MinWarningQuality = STEQuality.None;
			entry.Segment.D_H1_NOISE_LEVEL.MaxAlarmQuality = this.GetAlarmQuality(segment.A_H1_NOISE_HIGH.Alarm);
			entry.Segment.D_H1_NOISE_LEVEL.MaxWarningQuality = this.GetWarningQuality(segment.A_H1_NOISE_HIGH.Warning);

			entry.Segment.D_H1_JITTER_LEVEL.Value = (double)segment.D_H1_JITTER_LEVEL / 10;
			entry.Segment.D_H1_JITTER_LEVEL.MinAlarmQuality = STEQuality.None;
			entry.Segment.D_H1_JITTER_LEVEL.MinWarningQuality = STEQuality.None;
			entry.Segment.D_H1_JITTER_LEVEL.MaxAlarmQuality = this.GetAlarmQuality(segment.A_H1_JITTER_HIGH.Alarm);
			entry.Segment.D_H1_JITTER_LEVEL.MaxWarningQuality = this.GetWarningQuality(segment.A_H1_JITTER_HIGH.Warning);

			entry.Segment.D_H1_SIGNAL_LEVEL_MIN.Value = (double)segment.D_H1_SIGNAL_LEVEL_MIN;
			entry.Segment.D_H1_SIGNAL_LEVEL_MIN.MinAlarmQuality = this.GetAlarmQuality(segment.A_H1_LEVEL_LOW.Alarm);
			entry.Segment.D_H1_SIGNAL_LEVEL_MIN.MinWarningQuality = this.GetWarningQuality(segment.A_H1_LEVEL_LOW.Warning);
			entry.Segment.D_H1_SIGNAL_LEVEL_MIN.MaxAlarmQuality = STEQuality.None;
			entry.Segment.D_H1_SIGNAL_LEVEL_MIN.MaxWarningQuality = STEQuality.None;

			entry.Segment.D_H1_SIGNAL_LEVEL_MAX.Value = (double)segment.D_H1_SIGNAL_LEVEL_MAX;
			entry.Segment.D_H1_SIGNAL_LEVEL_MAX.MinAlarmQuality = STEQuality.None;
			entry.Segment.D_H1_SIGNAL_LEVEL_MAX.MinWarningQuality = STEQuality.None;
			entry.Segment.D_H1_SIGNAL_LEVEL_MAX.MaxAlarmQuality = this.GetAlarmQuality(segment.A_H1_LEVEL_HIGH.Alarm);
			entry.Segment.D_H1_SIGNAL_LEVEL_MAX.MaxWarningQuality = this.GetWarningQuality(segment.A_H1_LEVEL_HIGH.Warning);

			// The L_ values are cloned only after the D_ values and qualities above are final, so
			// they start from this call's readings; moving these lines up would clone the previous
			// ones.
			entry.Segment.L_H1_NOISE_LEVEL = (QualityDoubleValue)entry.Segment.D_H1_NOISE_LEVEL.Clone();
			entry.Segment.L_H1_JITTER_LEVEL = (QualityDoubleValue)entry.Segment.D_H1_JITTER_LEVEL.Clone();
			entry.Segment.L_H1_SIGNAL_LEVEL_MIN = (QualityDoubleValue)entry.Segment.D_H1_SIGNAL_LEVEL_MIN.Clone();
			entry.Segment.L_H1_SIGNAL_LEVEL_MAX = (QualityDoubleValue)entry.Segment.D_H1_SIGNAL_LEVEL_MAX.Clone();
		}

		/// <summary>
		/// Syncs the entry's field devices with the raw node list by address. It first drops
		/// devices whose address no longer appears, then updates or adds one device per raw node.
		/// For example, address 5 in the entry but not in nodeData is removed, while a raw node
		/// with address 7 that is not yet in the entry is created fresh and stored by
		/// SetFieldDevice.
		/// </summary>
		private void ReplaceNodeData(SnapshotEntry entry, SnapshotRawData.NodeData[] nodeData)
		{
			// remove addresses not used any more
			foreach (FieldDeviceValue oldDevice in entry.FieldDevices)
			{
				// A linear search per old device, so the cost grows with the number of old devices
				// times the number of new nodes.
				bool found = false;
				foreach (SnapshotRawData.NodeData newDevice in nodeData)
				{
					if (oldDevice.Address == newDevice.D_NODE_ADDRESS)
					{
						found = true;
						break;
					}
				}

				if (!found)
				{
					entry.RemoveFieldDevice(oldDevice.Address);
				}
			}
	
			// update and set all
			foreach (SnapshotRawData.NodeData newDevice in nodeData)
			{
				// NodeStatus decodes the status word once, and both the activity flag and the
				// polarity are read from it; the raw word is also stored unchanged.
				NodeStatus nodeStatus = new NodeStatus(newDevice.D_NODE_STATUS);

				// An unknown address gets a new device; a known one is updated in place and keeps
				// any fields not set below.
				FieldDeviceValue fieldDeviceValue = entry.GetFieldDevice(newDevice.D_NODE_ADDRESS);
				if (fieldDeviceValue == null)
				{
					fieldDeviceValue = new FieldDeviceValue(newDevice.D_NODE_ADDRESS);
				}
				
				fieldDeviceValue.Valid = nodeStatus.NodeActive;
				// A node counts as unstable if the live list saw it come or go at least once.
				fieldDeviceValue.Unstable = newDevice.LiveListAppearance.ComingAtLeastOnce || newDevice.LiveListAppearance.GoingAtLeastOnce;
				fieldDeviceValue.D_NODE_POLARITY = nodeStatus.InversePolarity ? NodePolarityEnumList.NodePolarityEnum.INVERSE : NodePolarityEnumList.NodePolarityEnum.NORMAL;
				fieldDeviceValue.D_NODE_STATUS = newDevice.D_NODE_STATUS;
				fieldDeviceValue.D_NODE_NOISE_LEVEL.Value = (double)newDevice.D_NODE_NOISE_LEVEL;
				// Node jitter is divided by 10 like the segment jitter; node noise and signal
				// levels stay unscaled.
				fieldDeviceValue.D_NODE_JITTER_LEVEL.Value = (double)newDevice.D_NODE_JITTER_LEVEL / 10;
				fieldDeviceValue.D_NODE_SIGNAL_LEVEL.Value = (double)newDevice.D_NODE_SIGNAL_LEVEL;

				STEQuality warning = this.GetWarningQuality(newDevice.A_NODE_COUPLER_ERROR.Warning);
				STEQuality alarm = this.GetAlarmQuality(newDevice.A_NODE_COUPLER_ERROR.Alarm);
				// Coupler error keeps one quality for both flags. In a non-baseline report an
				// active warning alone gives MaintenanceRequired against Good, and GetWorseQuality
				// picks between the two.
				fieldDeviceValue.A_NODE_COUPLER_ERROR = SnapshotAnalysis.GetWorseQuality(warning, alarm);
				
				// Node noise and jitter have only upper bounds; the node signal level has both
				// bounds.
				fieldDeviceValue.D_NODE_NOISE_LEVEL.MinAlarmQuality = STEQuality.None;
				fieldDeviceValue.D_NODE_NOISE_LEVEL.MinWarningQuality = STEQuality.None;
				fieldDeviceValue.D_NODE_NOISE_LEVEL.MaxAlarmQuality = this.GetAlarmQuality(newDevice.A_NODE_NOISE_HIGH.Alarm);
				fieldDeviceValue.D_NODE_NOISE_LEVEL.MaxWarningQuality = this.GetWarningQuality(newDevice.A_NODE_NOISE_HIGH.Warning);

				fieldDeviceValue.D_NODE_JITTER_LEVEL.MinAlarmQuality = STEQuality.None;
				fieldDeviceValue.D_NODE_JITTER_LEVEL.MinWarningQuality = STEQuality.None;
				fieldDeviceValue.D_NODE_JITTER_LEVEL.MaxAlarmQuality = this.GetAlarmQuality(newDevice.A_NODE_JITTER_HIGH.Alarm);
				fieldDeviceValue.D_NODE_JITTER_LEVEL.MaxWarningQuality = this.GetWarningQuality(newDevice.A_NODE_JITTER_HIGH.Warning);

				fieldDeviceValue.D_NODE_SIGNAL_LEVEL.MinAlarmQuality = this.GetAlarmQuality(newDevice.A_NODE_LEVEL_LOW.Alarm);
				fieldDeviceValue.D_NODE_SIGNAL_LEVEL.MinWarningQuality = this.GetWarningQuality(newDevice.A_NODE_LEVEL_LOW.Warning);
				fieldDeviceValue.D_NODE_SIGNAL_LEVEL.MaxAlarmQuality = this.GetAlarmQuality(newDevice.A_NODE_LEVEL_HIGH.Alarm);
				fieldDeviceValue.D_NODE_SIGNAL_LEVEL.MaxWarningQuality = this.GetWarningQuality(newDevice.A_NODE_LEVEL_HIGH.Warning);

				// SetFieldDevice is called for new and existing devices alike.
				entry.SetFieldDevice(fieldDeviceValue);
			}
		}

		/// <summary>
		/// Baseline reports delegate to the shared analyser with its first flag set; otherwise an
		/// active flag gives OutOfSpec and an inactive one Good.
		/// </summary>
		private STEQuality GetAlarmQuality(bool active)
		{
			// Each flag mapping checks Snapshot.IsBaselineReport on every call, so the same flag
			// can grade differently in a baseline report and a normal one.
			if (this.Snapshot.IsBaselineReport)
			{
				return QualityAnalyserBase.GetAlarmQuality(true, active);
			}
			else
			{
				if (active)
				{
					return STEQuality.OutOfSpec;
				}
				else
				{
					return STEQuality.Good;
				}
			}
		}

		/// <summary>
		/// Same split as for alarms, but an active warning gives MaintenanceRequired.
		/// </summary>
		private STEQuality GetWarningQuality(bool active)
		{
			if (this.Snapshot.IsBaselineReport)
			{
				return QualityAnalyserBase.GetWarningQuality(true, active);
			}
			else
			{
				if (active)
				{
					return STEQuality.MaintenanceRequired;
				}
				else
				{
					return STEQuality.Good;
				}
			}
		}
	}
}
