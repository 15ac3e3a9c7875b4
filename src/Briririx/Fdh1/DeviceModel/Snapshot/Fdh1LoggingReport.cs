/*
 * Builds a FDH-1 H1 logging report by copying one device snapshot, and optionally a list of
 * per-step snapshots, into the SnapshotDataStore held by the LoggingReportBase base class. The two
 * static factories choose the snapshot kind and call the private constructor, which sets times and
 * baseline fields, sizes the store's dynamic arrays, then copies system, segment and node data and
 * finally the per-step values. That order matters because later stages index the slots and match
 * the addresses that earlier stages create. A commissioning run also moves each node's signal
 * limits into the commissioned limits and replaces them with the segment limits. Analyse is a
 * separate call that merges the segment quality with the expert system quality into the report
 * result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using Briririx.Adm.DeviceModel.Algorithms;
using Briririx.DataTypes;
using Briririx.DataTypes.Snapshot;
using Briririx.DataTypes.Snapshot.DataStore;
using Briririx.DataTypes.Snapshot.QualityAnalyser;
using Briririx.Fdh1.DeviceModel.MeiHelper;
using Briririx.Services;
using Briririx.Services.CommonLibrary;
using Briririx.Services.Snapshot;
using Briririx.Adm.DeviceModel.Algorithms.Snapshot;
using Fdh1MeiHelper = Briririx.Fdh1.DeviceModel.MeiHelper.Fdh1GeneralMeiHelper;

namespace Briririx.Fdh1.DeviceModel.Snapshot
{
    /// <summary>
    /// This class provides methods to generate FF H1 Rev 2 Snapshot Data Store for the Logging Report
    /// </summary>
    public class Fdh1LoggingReport : LoggingReportBase
    {
        /// <summary>
        /// Holds the expert system rule results taken as-is from the snapshot's ExpertMessages in
        /// the constructor. Analyse passes this same array to CalculateExpertSystemQuality, and the
        /// ExpertSystemResult property hands out the same reference.
        /// </summary>
        private readonly ExpertSystemRuleResult[] _expertSystemResult;

        /// <summary>
        /// Creates a Snapshot Data Store for FDH-1 H1 based on the specified data.
        /// </summary>
        /// <param name="resourceManager">IResourceManager instance for localization</param>
        /// <param name="serialNumber">Serial Number of device</param>
        /// <param name="swRevision">Software Revision of device</param>
        /// <param name="deviceName">Device Name</param>
        /// <param name="dtmRevision">DTM software revision</param>
        /// <param name="segmentTag">tag of the segment (from DTM)</param>
        /// <param name="segmentUuid">segment UUID (from DTM)</param>
        /// <param name="protocolRevision">protocol revision (from DTM)</param>
        /// <param name="capabilities">capabilities</param>
        /// <param name="snapshot">Basic H1 Snapshot</param>
        /// <param name="externalNodeData">Additional information from the DTM</param>
        /// <returns>H1 Snapshot Store</returns>
        public static Fdh1LoggingReport CreateFromSnapshotNodesBasic(IResourceManager resourceManager, string serialNumber, string swRevision, string deviceName, string dtmRevision, string segmentTag, Guid segmentUuid, uint protocolRevision, ulong capabilities, Fdh1SnapshotNodesBasic snapshot, Dictionary<byte, Fdh1SnapshotMeiHelper.KnownNodeData> externalNodeData)
        {
            // The basic snapshot is cast to Fdh1SnapshotNodes and passed with no step array, so
            // the constructor builds a report of exactly one step from this snapshot. The
            // commissioning flag is fixed to false and no base snapshot is given. As a result,
            // commissioned limits are not copied, FixNvNodeDataLimits is not run and the baseline
            // fields get their placeholder values. Because the snapshot is not a
            // Fdh1SnapshotNodesExtended, SetNodeData takes node tag and device id only from
            // externalNodeData.
            return new Fdh1LoggingReport(resourceManager, serialNumber, swRevision, deviceName, dtmRevision, (Fdh1SnapshotNodes) snapshot, null, false, externalNodeData, segmentTag, segmentUuid, protocolRevision, capabilities);
        }

        /// <summary>
        /// Creates a Snapshot Data Store for FDH-1 H1 based on the specified data.
        /// </summary>
        /// <param name="resourceManager">IResourceManager instance for localization</param>
        /// <param name="serialNumber">Serial Number of device</param>
        /// <param name="swRevision">Software Revision of device</param>
        /// <param name="deviceName">Device Name</param>
        /// <param name="dtmRevision">DTM software revision</param>
        /// <param name="segmentTag">tag of the segment (from DTM)</param>
        /// <param name="segmentUuid">segment UUID (from DTM)</param>
        /// <param name="protocolRevision">protocol revision (from DTM)</param>
        /// <param name="capabilities">capabilities (from DTM)</param>
        /// <param name="isCommissioningRun">should snapshot be treated as a commissioninig (true) or commissioned (false) run</param>
        /// <param name="snapshot">Basic H1 Snapshot</param>
        /// <param name="snapshotSteps">optional array of segment nodes holding the steps one by one (only for the commissioning case, otherwise the simple report is generated)</param>
        /// <param name="baseSnapshot">Base Snapshot device in case of commissioned</param>
        /// <returns>H1 Snapshot Store</returns>
        public static Fdh1LoggingReport CreateFromSnapshotNodesExtended(IResourceManager resourceManager, string serialNumber, string swRevision, string deviceName, string dtmRevision, string segmentTag, Guid segmentUuid, uint protocolRevision, ulong capabilities, bool isCommissioningRun, Fdh1SnapshotNodesExtended snapshot, Fdh1SnapshotNodesExtended[] snapshotSteps = null, string baseSnapshot = null)
        {
            // External node data is passed as null here because SetNodeData reads tag and device
            // id from each node's NodeExtData when the snapshot is a Fdh1SnapshotNodesExtended. If
            // a steps array is given, each element becomes one dynamic step; when it is null, the
            // constructor uses the snapshot itself as the only step.
            Fdh1LoggingReport result = new Fdh1LoggingReport(resourceManager, serialNumber, swRevision, deviceName, dtmRevision, (Fdh1SnapshotNodes) snapshot, snapshotSteps, isCommissioningRun, null, segmentTag, segmentUuid, protocolRevision, capabilities, baseSnapshot);
            if (isCommissioningRun)
            {
                // Runs only after construction has finished, because it walks the field device
                // slots created by CreateDynamicValues and reads the segment signal level limits
                // that SetSegmentData copied into the store. A commissioned run keeps each node's
                // own signal limits.
                FixNvNodeDataLimits(result.Snapshot);
            }

            return result;
        }

        /// <summary>
        /// Gets information on the result of the expert system rule set,
        /// i.e. a list of all expert system phenomena (message ids) that were detected during the snapshot
        /// </summary>
        public ExpertSystemRuleResult[] ExpertSystemResult
        {
            // Returns the stored array itself, so changes a caller makes to its elements are seen
            // by later Analyse calls.
            get { return _expertSystemResult; }
        }
        /// <summary>
        /// Calculates the complete expert system quality based on all expert system phenomena (message ids) detected
        /// </summary>
        /// <param name="snapshot">snapshot data</param>
        /// <param name="expertSystemRuleResult">expert system rules result</param>
        /// <param name="resourceManager">IResourceManager instance for localization</param>
        /// <param name="ignoreErrors">indicates if errors should be ignored (e.g. in case of commissioning)</param>
        /// <returns>expert system quality</returns>
        protected override STEQuality CalculateExpertSystemQuality(SnapshotDataStore snapshot, ExpertSystemRuleResult[] expertSystemRuleResult, bool ignoreErrors, IResourceManager resourceManager)
        {
            // The base class computes the quality first. This override changes only the one case
            // tested below and otherwise returns the base result unchanged.
            STEQuality result = base.CalculateExpertSystemQuality(snapshot, expertSystemRuleResult, ignoreErrors, resourceManager);

            // if exactly one expert system phenomenon other than the excess field devices message (239) was detected,
            // the quality is downgraded.
            if (result == STEQuality.OutOfSpec && expertSystemRuleResult.Length == 1)
            {
                if (expertSystemRuleResult[0].PhenomenonId != 239)
                    result = SnapshotAnalysis.AdaptQuality(STEQuality.MaintenanceRequired, ignoreErrors);
            }

            return result;
        }
        /// <summary>
        /// Analyzes the snapshot and, if necessary, adds expert system phenoma results to the snapshot.
        /// </summary>
        /// <param name="ignoreErrors">
        /// indicates if errors detected by the expert system should be handled as such or as warnings 
        /// (only if snapshot is in commissioning mode).
        /// </param>
        /// <param name="resourceManager">IResourceManager instance for localization</param>
		public void Analyse(bool ignoreErrors, IResourceManager resourceManager)
        {
            // The constructor does not call Analyse; the caller invokes it after creating the
            // report. It relies on Segment.TotalQuality having been set by SetSegmentData during
            // construction.
            STEQuality expertSystemQuality = CalculateExpertSystemQuality(Snapshot, _expertSystemResult, ignoreErrors, resourceManager);

            // The overall result is whichever of the segment's total quality and the expert system
            // quality GetWorseQuality ranks worse, so a detected phenomenon can degrade an
            // otherwise good segment.
            STEQuality overallReportResult = SnapshotAnalysis.GetWorseQuality(Snapshot.Segment.TotalQuality, expertSystemQuality);

            // ignoreErrors is applied inside the expert system calculation and again here to the
            // combined quality, so the segment part of the result is adapted as well.
            Snapshot.ReportResult = SnapshotAnalysis.AdaptQuality(overallReportResult, ignoreErrors);
        }

        /// <summary>
        /// Creates basic snapshot data,
        /// </summary>
        /// <param name="resourceManager">resourceManager</param>
        /// <param name="serialNumber">serialnumber</param>
        /// <param name="swRevision">sw revision</param>
        /// <param name="deviceName">device name</param>
        /// <param name="dtmRevision">DTM software revision</param>
        /// <param name="snapshot">snapshot</param>
        /// <param name="snapshotSteps">optional array of segment nodes holding the steps one by one (only for the commissioning case, otherwise the simple report is generated)</param>
        /// <param name="isCommissioningRun">acutal run is commissioning run</param>
        /// <param name="externalNodeData">Additional information from the DTM</param>
        /// <param name="segmentTag">tag of the segment (from DTM)</param>
        /// <param name="segmentUuid">segment UUID (from DTM)</param>
        /// <param name="protocolRevision">protocol revision (from DTM)</param>
        /// <param name="capabilities">capabilities (from DTM)</param>
        /// <param name="baseSnapshot">Base Snapshot device in case of commissioned</param>
		private Fdh1LoggingReport(IResourceManager resourceManager, string serialNumber, string swRevision, string deviceName, string dtmRevision, Fdh1SnapshotNodes snapshot, Fdh1SnapshotNodes[] snapshotSteps, bool isCommissioningRun, Dictionary<byte, Fdh1SnapshotMeiHelper.KnownNodeData> externalNodeData, string segmentTag, Guid segmentUuid, uint protocolRevision, ulong capabilities, string baseSnapshot = null)
            : base(snapshot.Segment.Actual.C_H1_COMMISSIONED, STEFieldbusModuleType.H1, serialNumber, swRevision, 
                    deviceName, dtmRevision, CreateTopologyInfo(snapshot), 0, protocolRevision, capabilities)
        {
            // The base class has already received the commissioned flag, the H1 module type, the
            // identification strings and the topology built from the snapshot. The remaining store
            // fields are filled below in a fixed order.
            DbC.RequireParameterNotNull(snapshot, resourceManager);

			// The start time comes from the FF bus time in the snapshot's actual segment data.
			// When ConvertFromFFBusTime yields DateTime.MinValue, the next test replaces it.
			this.Snapshot.StartTime = CommonFunctions.ConvertFromFFBusTime(snapshot.Segment.Actual.FF_BUS_TIME);

            if (this.Snapshot.StartTime == DateTime.MinValue) // when commissioned => there is no FF bus time
                this.Snapshot.StartTime = DateTime.Now;

            // Start and end are equal and SampleCount is 1, so the report describes a single point
            // in time even when several dynamic steps are stored.
            this.Snapshot.EndTime = this.Snapshot.StartTime;

            this.Snapshot.Segment.TAG = segmentTag;
            // The report holds a single segment, numbered "0", whose tag is the segment tag handed
            // to the factory.
            this.Snapshot.Segment.Nr = "0";

            this.Snapshot.SampleCount = 1;

            // Baseline data is taken only when the device reports itself commissioned and a
            // non-empty serialized base snapshot was supplied. Every other combination uses the
            // placeholder values below.
            if (snapshot.Segment.Actual.C_H1_COMMISSIONED && !String.IsNullOrEmpty(baseSnapshot))
            {
                SnapshotDataStore baseSnapshotStore = Fdh1SnapshotHelper.DeserializeSnapshotStore(baseSnapshot);
                
                // Only a stored commissioning run counts as a baseline: its end time, description
                // and report result become the baseline date, comment and result. A stored
                // snapshot that was itself a commissioned run yields the same placeholders as
                // having no base snapshot at all.
                if (baseSnapshotStore.IsCommissioningRun)
                {
                    this.Snapshot.BaselineDateTime = baseSnapshotStore.EndTime;
                    this.Snapshot.BaselineComment = baseSnapshotStore.Description;
                    this.Snapshot.BaselineResult = baseSnapshotStore.ReportResult;
                }
                else
                {
                    this.Snapshot.BaselineDateTime = DateTime.MinValue;
                    this.Snapshot.BaselineComment = "n/a";
                    this.Snapshot.BaselineResult = STEQuality.None;
                }
            }
            else
            {
                // Placeholders for no baseline: DateTime.MinValue, the text "n/a" and
                // STEQuality.None, identical to the inner else branch above.
                this.Snapshot.BaselineDateTime = DateTime.MinValue;
                this.Snapshot.BaselineComment = "n/a";
                this.Snapshot.BaselineResult = STEQuality.None;
            }

            // This must be set before SetNonDynamicValues below, because SetSegmentData tests
            // IsCommissioningRun to decide whether to copy the resulting segment limits into
            // CommissionedLimits.
            this.Snapshot.IsCommissioningRun = isCommissioningRun;

            this.Snapshot.Segment.Id = segmentUuid;

            // Without a step array, the full snapshot doubles as the only step, so the calls below
            // see numSteps = 1 and step index 0. Their order is fixed. CreateDynamicValues sizes
            // the field device array and every per-step array. SetNonDynamicValues fills those
            // slots in node order and assigns their addresses. SetDynamicValues then matches step
            // nodes to slots by those addresses. Any other order would index slots that do not
            // exist yet or match against unset addresses.
            if (snapshotSteps == null)
                snapshotSteps = new Fdh1SnapshotNodes[]{snapshot};

            // Create Expert System result
            _expertSystemResult = snapshot.ExpertMessages;

            // Create memory elements for dynamic values, one element per step. 
            // Creates also memory elements for all active field devices
            // and, for a baseline report, for all missing field devices
            this.CreateDynamicValues(snapshot, snapshotSteps.Length);

            // Set Node Information
            this.SetNonDynamicValues(snapshot, externalNodeData);      
      
			// set dynamic values (they are set each step, even if a step ends earlier)
            this.SetDynamicValues(snapshotSteps);

        }

        /// <summary>
        /// Sizes every per-step array and the field device array. The node count must equal the
        /// number of slots SetNodeData later fills: the active nodes plus, for a baseline report,
        /// the missing node addresses.
        /// </summary>
        private void CreateDynamicValues(Fdh1SnapshotNodes snapshot, int numSteps)
        {
            this.Snapshot.System.CreateDynamicValues(numSteps);
            this.Snapshot.Segment.CreateDynamicValues(numSteps);

            int numNodes = 0;

            // Only nodes whose Max status reports them active get a slot, using the same test as
            // SetNodeData. Example: AllNodes holds 6 nodes of which 4 are active, and a baseline
            // report lists 2 missing addresses, giving 6 field device slots; a non-baseline report
            // would create 4.
            foreach (Fdh1SnapshotMeiHelper.NodeBasicData nd in snapshot.AllNodes)
            {
                if (nd.Max.D_NODE_STATUS.NodeActive)
                    numNodes++;
            }

            if (this.Snapshot.IsBaselineReport) numNodes += snapshot.Segment.Actual.MISSING_NODES_ADDR.Length;

            // The field device slots are created first and their per-step arrays are sized to
            // numSteps afterwards. SetDynamicValues indexes Value[stepNo] for stepNo from 0 to
            // numSteps - 1.
            this.Snapshot.Segment.Nodes.CreateNodes(numNodes);
            this.Snapshot.Segment.Nodes.CreateDynamicValues(numSteps);
        }

        /// <summary>
        /// Writes one entry per step into each dynamic array, using the step's position in the
        /// array both as index and as timestamp. Segment values come from each step's actual
        /// segment data. Each field device slot is filled from the step node that has the same
        /// address.
        /// </summary>
        private void SetDynamicValues(Fdh1SnapshotNodes[] snapshotSteps)
        {
            int stepNo;

			for (stepNo = 0; stepNo < snapshotSteps.Length; stepNo++)
			{
                Fdh1SnapshotNodes s = snapshotSteps[stepNo];
                // The timestamp is the step number, not a time: step 0 gets timestamp 0 and step 3
                // gets 3.
                uint index = (uint) stepNo;

                // One QualityDoubleValue is reused for every call in this step; only its Value
                // changes between calls.
                QualityDoubleValue jVal = new QualityDoubleValue();
                jVal.Value = 0;
                // Primary and secondary supply voltages are written as 0 for every step, matching
                // the 0 to 0 min and max set in SetSystemData.
                DataStoreHelper.SetNumAndQualityValue(this.Snapshot.System.D_U_PWR_PRI.Value[stepNo], jVal, index);
                DataStoreHelper.SetNumAndQualityValue(this.Snapshot.System.D_U_PWR_SEC.Value[stepNo], jVal, index);

				DataStoreHelper.SetBoolValue(this.Snapshot.Segment.D_H1_COMMUNICATION_ACTIVE.Value[stepNo], s.Segment.Actual.D_H1_COMMUNICATION_ACTIVE, index);
// SEG
                DataStoreHelper.SetQualityValue(this.Snapshot.Segment.H1_LL_NODE_MISSING.Value[stepNo], s.Segment.Actual.Q_H1_LL_NODE_MISSING, index);
                DataStoreHelper.SetQualityValue(this.Snapshot.Segment.H1_LL_NODE_UNKNOWN.Value[stepNo], s.Segment.Actual.Q_H1_LL_NODE_UNKNOWN, index);

                // Only segment voltage, DC unbalance, jitter, noise, the two signal levels and
                // error rate come from the step. The segment current below is written as 0.
                jVal.Value = s.Segment.Actual.D_H1_U;
				DataStoreHelper.SetNumAndQualityValue(this.Snapshot.Segment.D_H1_U.Value[stepNo], jVal, index);

                jVal.Value = 0;
				DataStoreHelper.SetNumAndQualityValue(this.Snapshot.Segment.D_H1_I.Value[stepNo], jVal, index);

				jVal.Value = s.Segment.Actual.D_H1_DC_UNBALANCE;
				DataStoreHelper.SetNumAndQualityValue(this.Snapshot.Segment.D_H1_DC_UNBALANCE.Value[stepNo], jVal, index);

				// Measured jitter, noise and signal levels go into the L_-prefixed segment arrays,
				// while voltage, current, DC unbalance and error rate use D_-prefixed ones.
				jVal.Value = s.Segment.Actual.D_H1_JITTER_LEVEL;
				DataStoreHelper.SetNumAndQualityValue(this.Snapshot.Segment.L_H1_JITTER_LEVEL.Value[stepNo], jVal, index);

				jVal.Value = s.Segment.Actual.D_H1_NOISE_LEVEL;
				DataStoreHelper.SetNumAndQualityValue(this.Snapshot.Segment.L_H1_NOISE_LEVEL.Value[stepNo], jVal, index);

				jVal.Value = s.Segment.Actual.D_H1_SIGNAL_LEVEL_MAX;
				DataStoreHelper.SetNumAndQualityValue(this.Snapshot.Segment.L_H1_SIGNAL_LEVEL_MAX.Value[stepNo], jVal, index);

				jVal.Value = s.Segment.Actual.D_H1_SIGNAL_LEVEL_MIN;
				DataStoreHelper.SetNumAndQualityValue(this.Snapshot.Segment.L_H1_SIGNAL_LEVEL_MIN.Value[stepNo], jVal, index);

				jVal.Value = s.Segment.Actual.D_H1_ERROR_RATE;
				DataStoreHelper.SetNumAndQualityValue(this.Snapshot.Segment.D_H1_ERROR_RATE.Value[stepNo], jVal, index);
// SEGEND
                foreach (FieldDeviceDataStore fieldDev in this.Snapshot.Segment.Nodes.Fielddevice)
                {
                    // Each field device slot is matched against the step's nodes by address. For a
                    // baseline report the slots include missing devices, which a step may not
                    // list.
                    bool found = false;

                    // All nodes of the step are searched, not only active ones, so an inactive
                    // node with a matching address still supplies values. The search is linear, so
                    // each step costs slots times nodes comparisons.
                    foreach (Fdh1SnapshotMeiHelper.NodeBasicData currNode in s.AllNodes)
                    {
                        if (fieldDev.Address == currNode.Actual.D_NODE_ADDRESS)
                        {
                            jVal.Value = currNode.Actual.D_NODE_JITTER_LEVEL;
                            DataStoreHelper.SetNumAndQualityValue(fieldDev.D_NODE_JITTER_LEVEL.Value[stepNo], jVal, index);

                            jVal.Value = currNode.Actual.D_NODE_NOISE_LEVEL;
                            DataStoreHelper.SetNumAndQualityValue(fieldDev.D_NODE_NOISE_LEVEL.Value[stepNo], jVal, index);

                            jVal.Value = currNode.Actual.D_NODE_SIGNAL_LEVEL;
                            DataStoreHelper.SetNumAndQualityValue(fieldDev.D_NODE_SIGNAL_LEVEL.Value[stepNo], jVal, index);

                            // Node status is stored as a number only, without a quality, taken
                            // from the node's actual status value.
                            DataStoreHelper.SetNumValue(fieldDev.D_NODE_STATUS.Value[stepNo], currNode.Actual.D_NODE_STATUS.Value, index);

                            // Per-step alarm qualities are set to None. The qualities computed in
                            // SetNodeData live in the summary members of the same field device,
                            // not in these per-step entries.
                            DataStoreHelper.SetQualityValue(fieldDev.A_NODE_COUPLER_ERROR.Value[stepNo], STEQuality.None, index);
                            DataStoreHelper.SetQualityValue(fieldDev.A_NODE_UNKNOWN_MISSING.Value[stepNo], STEQuality.None, index);
                            DataStoreHelper.SetQualityValue(fieldDev.A_NODE_UNSTABLE.Value[stepNo], STEQuality.None, index);

                            found = true;
                            // The break stops at the first node with this address; any later node
                            // in the step with the same address is ignored.
                            break;
                        }
                    }

                    // When no node matches, the entry's values stay as CreateDynamicValues left
                    // them, and each of the seven arrays still gets this step's timestamp.
                    if (!found)
                    {
                        // FD is missing in current snapshot: just keep the existing values in the snapshot and set the step
                        fieldDev.D_NODE_JITTER_LEVEL.Value[stepNo].timestamp = index;
                        fieldDev.D_NODE_NOISE_LEVEL.Value[stepNo].timestamp = index;
                        fieldDev.D_NODE_SIGNAL_LEVEL.Value[stepNo].timestamp = index;
                        fieldDev.D_NODE_STATUS.Value[stepNo].timestamp = index;
                        fieldDev.A_NODE_COUPLER_ERROR.Value[stepNo].timestamp = index;
                        fieldDev.A_NODE_UNKNOWN_MISSING.Value[stepNo].timestamp = index;
                        fieldDev.A_NODE_UNSTABLE.Value[stepNo].timestamp = index;
                    }
                }
			}
        }

        /// <summary>
        /// Sets static values. This method does not support incremental snapshots (not necessary here).
        /// </summary>
        /// <param name="snapshot">snapshot</param>
        /// <param name="externalNodeData">additional data</param>
        private void SetNonDynamicValues(Fdh1SnapshotNodes snapshot, Dictionary<byte, Fdh1SnapshotMeiHelper.KnownNodeData> externalNodeData)
        {
            // Set System Information
            this.SetSystemData(snapshot);

            // Set Segment Information
            this.SetSegmentData(snapshot);

            // Set Node Information
            this.SetNodeData(snapshot, externalNodeData);
        }

        /// <summary>
        /// Fills system-level fields. Actual time, fieldbus type, revision and battery percentage
        /// come from the snapshot. Temperature unit, board type and redundancy, last sync time and
        /// tag are fixed values.
        /// </summary>
        private void SetSystemData(Fdh1SnapshotBasic snapshot)
        {
            this.Snapshot.System.C_ACTUAL_TIME = snapshot.System.D_ACTUAL_TIME;
			this.Snapshot.System.C_FIELDBUS_TYPE = snapshot.System.C_FIELDBUS_TYPE;
			// The device D_FIELDBUS_TYPE is filled from the configured C_FIELDBUS_TYPE, so both
			// fields agree in this report.
			this.Snapshot.System.D_FIELDBUS_TYPE = snapshot.System.C_FIELDBUS_TYPE;
			this.Snapshot.System.D_ST_REV = snapshot.System.D_STREV;
			this.Snapshot.System.C_TEMP_UNIT = "None";
			this.Snapshot.System.C_BOARD_TYPE = BoardTypeEnumList.BoardTypeEnum.NotAvailable;
			this.Snapshot.System.C_BOARD_RED = BoardRedEnumList.BoardRedEnum.NotAvailable;
			this.Snapshot.System.D_BOARD_TYPE = BoardTypeEnumList.BoardTypeEnum.NotAvailable;
			this.Snapshot.System.D_BOARD_RED = BoardRedEnumList.BoardRedEnum.NotAvailable;
            this.Snapshot.System.D_LAST_TIME_SYNC = 0;
            this.Snapshot.System.D_PWR_BAT_PERCENTAGE = snapshot.System.D_PWR_BAT_PERCENTAGE;
            this.Snapshot.System.TAG = "FDH-1";

            // Both supply voltage summaries are 0 to 0, consistent with the zero per-step values
            // written in SetDynamicValues.
            CopyToCTNumericValues(this.Snapshot.System.D_U_PWR_PRI, 0, 0);
            CopyToCTNumericValues(this.Snapshot.System.D_U_PWR_SEC, 0 ,0);

            this.Snapshot.Quality.D_U_PWR_PRI.unit = "V";
            // Supply voltage limits pass zero or false for every limit and flag, so only the
            // trailing 0 and 40 pair and the baseline flag carry values.
            this.Snapshot.Quality.D_U_PWR_PRI.Item = DataStoreHelper.ToCTComplexQualityLimits(0,
                           0, 0, 0, false, false, 0, 
                           0, false, false, 0, 40, this.Snapshot.IsBaselineReport);

            this.Snapshot.Quality.D_U_PWR_SEC.unit = "V";
            this.Snapshot.Quality.D_U_PWR_SEC.Item = DataStoreHelper.ToCTComplexQualityLimits(0,
                           0, 0, 0, false, false, 0,
                           0, false, false, 0, 40, this.Snapshot.IsBaselineReport);


            // System quality is left at None; nothing in this report grades the system part.
            this.Snapshot.System.TotalQuality = STEQuality.None; 
        }

        /// <summary>
        /// copies FF H1 Rev 2 quality codes to a snapshot store
        /// </summary>
        /// <param name="store">H1 snapshot data store</param>
        /// <param name="limits">quality and oos limits</param>
        /// <param name="oosLimits">Quality Segment OOS limits info</param>
        public static void CopyQualityLimitsToSnapshot(SnapshotDataStore store, Fdh1SnapshotMeiHelper.SegmentQualityLimits limits, Fdh1MeiHelper.OosLimits oosLimits)
        {
// SEG
            SegmentDataStore segDataStore = store.Segment;
            // Copies the segment's enable flags and limit sets into the store's live Quality
            // section. The method is public and static, so it depends only on its arguments. Each
            // ToCTComplexQualityLimits call follows one argument pattern: the low/high limit pair
            // given twice, two maintenance enable flags, two OOS limits, two OOS enable flags, a
            // fixed numeric pair and the store's baseline flag.
            bool isBaseline = store.IsBaselineReport;
            segDataStore.COUPLER_DETECTION_MR_ENABLED = limits.COUPLER_DETECTION_MR_ENABLED;
            segDataStore.COUPLER_DETECTION_OOS_ENABLED = limits.COUPLER_DETECTION_OOS_ENABLED;

            segDataStore.LL_NODE_MISSING_ENABLED = limits.LL_NODE_MISSING_ENABLED;
            segDataStore.LL_NODE_UNKNOWN_ENABLED = limits.LL_NODE_UNKNOWN_ENABLED;

            QualityDataStore qaDataStore = store.Quality;
            qaDataStore.D_H1_U.unit = "V";
            // Voltage is the one segment quantity with both lower and upper limits, each with its
            // own maintenance and OOS enable flags.
            qaDataStore.D_H1_U.Item = DataStoreHelper.ToCTComplexQualityLimits(limits.C_H1_U_MIN, limits.C_H1_U_MAX, limits.C_H1_U_MIN, limits.C_H1_U_MAX,
                limits.U_MIN_MR_ENABLED, limits.U_MAX_MR_ENABLED, oosLimits.SEGMENT_VOLTAGE_MIN_OOS, oosLimits.SEGMENT_VOLTAGE_MAX_OOS, limits.U_MIN_OOS_ENABLED, limits.U_MAX_OOS_ENABLED, 0, 40, isBaseline);

            qaDataStore.D_H1_I.unit = "mA";
            // Current gets no limits from the device: every limit and flag is zero or false, and
            // only the 0 and 6500 pair is set. This matches the zero current values the report
            // stores.
            qaDataStore.D_H1_I.Item = DataStoreHelper.ToCTComplexQualityLimits(0, 0, 0, 0,
                 false, false, 0, 0, false, false, 0, 6500, isBaseline);

            qaDataStore.D_H1_DC_UNBALANCE.unit = "%";
            // DC unbalance is the only quantity whose fixed pair is signed, -100 to 100, with unit
            // %.
            qaDataStore.D_H1_DC_UNBALANCE.Item = DataStoreHelper.ToCTComplexQualityLimits(limits.C_H1_DC_UNBALANCE_MIN, limits.C_H1_DC_UNBALANCE_MAX, limits.C_H1_DC_UNBALANCE_MIN, limits.C_H1_DC_UNBALANCE_MAX,
                limits.DC_UNBALANCE_MIN_MR_ENABLED, limits.DC_UNBALANCE_MAX_MR_ENABLED, oosLimits.SEGMENT_UNBALANCE_MIN_OOS, oosLimits.SEGMENT_UNBALANCE_MAX_OOS, 
                limits.DC_UNBALANCE_MIN_OOS_ENABLED, limits.DC_UNBALANCE_MAX_OOS_ENABLED, -100, 100, isBaseline);

            qaDataStore.D_H1_NOISE_LEVEL.unit = "mV";
            // Noise and jitter take only an upper limit from the device. Their lower values are 0
            // and their lower enable flags are false, so only the high-side flags come from the
            // limits.
            qaDataStore.D_H1_NOISE_LEVEL.Item = DataStoreHelper.ToCTComplexQualityLimits(0, limits.C_H1_NOISE_LEVEL_MAX, 0, limits.C_H1_NOISE_LEVEL_MAX,
                false, limits.NOISE_MR_ENABLED, 0, oosLimits.SEGMENT_NOISE_OOS, false, limits.NOISE_OOS_ENABLED, 0,
                1000, isBaseline);

            qaDataStore.D_H1_JITTER_LEVEL.unit = "µs";
            qaDataStore.D_H1_JITTER_LEVEL.Item = DataStoreHelper.ToCTComplexQualityLimits(0, limits.C_H1_JITTER_LEVEL_MAX, 0, limits.C_H1_JITTER_LEVEL_MAX,
                false, limits.JITTER_MR_ENABLED, 0, oosLimits.SEGMENT_JITTER_OOS, false, limits.JITTER_OOS_ENABLED, 0,
                7, isBaseline);

            qaDataStore.D_H1_SIGNAL_LEVEL_MIN.unit = "mV";
            // Minimum signal level takes only a lower limit from the device; its upper side is the
            // constant 2200 with both upper flags false. The maximum signal level below is the
            // mirror image, with its lower side fixed at 0.
            qaDataStore.D_H1_SIGNAL_LEVEL_MIN.Item = DataStoreHelper.ToCTComplexQualityLimits(limits.C_H1_SIGNAL_LEVEL_MIN, 2200, limits.C_H1_SIGNAL_LEVEL_MIN, 2200,
                limits.SIGNAL_LEVEL_MIN_MR_ENABLED, false, oosLimits.SEGMENT_SIGNAL_LOW_OOS, 2200, limits.SIGNAL_LEVEL_MIN_OOS_ENABLED, false, 0,
                2200, isBaseline);

            qaDataStore.D_H1_SIGNAL_LEVEL_MAX.unit = "mV";
            qaDataStore.D_H1_SIGNAL_LEVEL_MAX.Item = DataStoreHelper.ToCTComplexQualityLimits(0, limits.C_H1_SIGNAL_LEVEL_MAX, 0, limits.C_H1_SIGNAL_LEVEL_MAX,
                false, limits.SIGNAL_LEVEL_MAX_MR_ENABLED, 0, oosLimits.SEGMENT_SIGNAL_HIGH_OOS, false, limits.SIGNAL_LEVEL_MAX_OOS_ENABLED, 0,
                2200, isBaseline);

//SEGEND
        }

        /// <summary>
        /// copies FF H1 Rev 2 commissioned limits to a snapshot store
        /// </summary>
        /// <param name="store">H1 snapshot data store</param>
        /// <param name="limits">quality and oos limits</param>
        /// <param name="oosLimits">Quality Segment OOS limits info</param>
        public static void CopyCommissionedLimitsToSnapshot(SnapshotDataStore store, Fdh1SnapshotMeiHelper.SegmentQualityLimits limits, Fdh1MeiHelper.OosLimits oosLimits)
        {
            // Writes the same limit sets as CopyQualityLimitsToSnapshot into
            // CommissionedLimits.Segment instead of the Quality section. It sets no units, has no
            // current entry, and passes true instead of the store's baseline flag to every
            // ToCTComplexQualityLimits call.
            CTDMALoggingReportCommissionedLimitsSegment segLimits = store.CommissionedLimits.Segment;
            segLimits.COUPLER_DETECTION_MR_ENABLED = limits.COUPLER_DETECTION_MR_ENABLED;
            segLimits.COUPLER_DETECTION_OOS_ENABLED = limits.COUPLER_DETECTION_OOS_ENABLED;

            segLimits.LL_NODE_MISSING_ENABLED = limits.LL_NODE_MISSING_ENABLED;
            segLimits.LL_NODE_UNKNOWN_ENABLED = limits.LL_NODE_UNKNOWN_ENABLED;

            segLimits.C_H1_U = DataStoreHelper.ToCTComplexQualityLimits(limits.C_H1_U_MIN, limits.C_H1_U_MAX, limits.C_H1_U_MIN, limits.C_H1_U_MAX,
                limits.U_MIN_MR_ENABLED, limits.U_MAX_MR_ENABLED, oosLimits.SEGMENT_VOLTAGE_MIN_OOS, oosLimits.SEGMENT_VOLTAGE_MAX_OOS, limits.U_MIN_OOS_ENABLED, limits.U_MAX_OOS_ENABLED, 0, 40, true);
            
            segLimits.C_H1_DC_UNBALANCE = DataStoreHelper.ToCTComplexQualityLimits(limits.C_H1_DC_UNBALANCE_MIN, limits.C_H1_DC_UNBALANCE_MAX, limits.C_H1_DC_UNBALANCE_MIN, limits.C_H1_DC_UNBALANCE_MAX,
                limits.DC_UNBALANCE_MIN_MR_ENABLED, limits.DC_UNBALANCE_MAX_MR_ENABLED, oosLimits.SEGMENT_UNBALANCE_MIN_OOS, oosLimits.SEGMENT_UNBALANCE_MAX_OOS,
                limits.DC_UNBALANCE_MIN_OOS_ENABLED, limits.DC_UNBALANCE_MAX_OOS_ENABLED, -100, 100, true);

            segLimits.C_H1_NOISE_LEVEL = DataStoreHelper.ToCTComplexQualityLimits(0, limits.C_H1_NOISE_LEVEL_MAX, 0, limits.C_H1_NOISE_LEVEL_MAX,
                false, limits.NOISE_MR_ENABLED, 0, oosLimits.SEGMENT_NOISE_OOS, false, limits.NOISE_OOS_ENABLED, 0,
                1000, true);

            segLimits.C_H1_JITTER_LEVEL = DataStoreHelper.ToCTComplexQualityLimits(0, limits.C_H1_JITTER_LEVEL_MAX, 0, limits.C_H1_JITTER_LEVEL_MAX,
                false, limits.JITTER_MR_ENABLED, 0, oosLimits.SEGMENT_JITTER_OOS, false, limits.JITTER_OOS_ENABLED, 0,
                7, true);

            segLimits.C_H1_SIGNAL_LEVEL_MIN = DataStoreHelper.ToCTComplexQualityLimits(limits.C_H1_SIGNAL_LEVEL_MIN, 2200, limits.C_H1_SIGNAL_LEVEL_MIN, 2200,
                limits.SIGNAL_LEVEL_MIN_MR_ENABLED, false, oosLimits.SEGMENT_SIGNAL_LOW_OOS, 2200, limits.SIGNAL_LEVEL_MIN_OOS_ENABLED, false, 0,
                2200, true);

            segLimits.C_H1_SIGNAL_LEVEL_MAX = DataStoreHelper.ToCTComplexQualityLimits(0, limits.C_H1_SIGNAL_LEVEL_MAX, 0, limits.C_H1_SIGNAL_LEVEL_MAX,
                false, limits.SIGNAL_LEVEL_MAX_MR_ENABLED, 0, oosLimits.SEGMENT_SIGNAL_HIGH_OOS, false, limits.SIGNAL_LEVEL_MAX_OOS_ENABLED, 0,
                2200, true);
        }

        /// <summary>
        /// Copies segment configuration, limits and measured summaries. Limits from
        /// SEGMENT_QUALITY_LIMITS go into the live Quality section. Only for a commissioning run,
        /// limits from RESULTING_SEGMENT_QUALITY_LIMITS also go into CommissionedLimits. Both use
        /// the snapshot's OosLimits.
        /// </summary>
        private void SetSegmentData(Fdh1SnapshotBasic snapshot)
        {
            SegmentDataStore segStore = this.Snapshot.Segment;

			segStore.C_H1_PROFIBUS_ADDRESS_FILTER = snapshot.Segment.Actual.C_H1_PROFIBUS_ADDRESS_FILTER;
            CopyQualityLimitsToSnapshot(this.Snapshot, snapshot.Segment.Actual.SEGMENT_QUALITY_LIMITS, snapshot.OosLimits);

            if (this.Snapshot.IsCommissioningRun)
                CopyCommissionedLimitsToSnapshot(this.Snapshot, snapshot.Segment.Actual.RESULTING_SEGMENT_QUALITY_LIMITS, snapshot.OosLimits);

            segStore.C_H1_ENABLE = true;

            // Module types A and B, configured and device, are all set to the fixed value 255.
            segStore.C_H1_MODULE_TYPE_A = 255;
            segStore.C_H1_MODULE_TYPE_B = 255;

            segStore.D_H1_MODULE_TYPE_A = 255;
            segStore.D_H1_MODULE_TYPE_B = 255;

            // SEG
            CopyToCTQualityValues(segStore.H1_LL_NODE_MISSING, snapshot.Segment.Min.Q_H1_LL_NODE_MISSING, snapshot.Segment.Max.Q_H1_LL_NODE_MISSING, snapshot.Segment.Actual.Q_H1_LL_NODE_MISSING);
            // Live list missing and unknown qualities take the min, max and actual qualities of
            // the device snapshot unchanged.
            CopyToCTQualityValues(segStore.H1_LL_NODE_UNKNOWN, snapshot.Segment.Min.Q_H1_LL_NODE_UNKNOWN, snapshot.Segment.Max.Q_H1_LL_NODE_UNKNOWN, snapshot.Segment.Actual.Q_H1_LL_NODE_UNKNOWN);

            // Communication quality depends only on the actual flag. Active gives Baseline for a
            // baseline report and Good otherwise; inactive gives Bad. The min and max flags are
            // copied as measured.
            if (snapshot.Segment.Actual.D_H1_COMMUNICATION_ACTIVE)
                CopyToCTBooleanValues(segStore.D_H1_COMMUNICATION_ACTIVE, snapshot.Segment.Min.D_H1_COMMUNICATION_ACTIVE, snapshot.Segment.Max.D_H1_COMMUNICATION_ACTIVE, (this.Snapshot.IsBaselineReport ? STEQuality.Baseline : STEQuality.Good));
            else
                CopyToCTBooleanValues(segStore.D_H1_COMMUNICATION_ACTIVE, snapshot.Segment.Min.D_H1_COMMUNICATION_ACTIVE, snapshot.Segment.Max.D_H1_COMMUNICATION_ACTIVE, STEQuality.Bad);


            // The two low-voltage flags of the Min and Max records combine into the minimum's
            // quality, and the two high-voltage flags into the maximum's. The actual low and high
            // flags combine into the total. Example: Min record low flag Bad and Max record low
            // flag Good make uDev whichever GetWorseQuality ranks worse, while uTot uses only the
            // actual flags.
            STEQuality uDev = SnapshotAnalysis.GetWorseQuality(snapshot.Segment.Min.Q_H1_U_LOW, snapshot.Segment.Max.Q_H1_U_LOW);
            STEQuality uExc = SnapshotAnalysis.GetWorseQuality(snapshot.Segment.Min.Q_H1_U_HIGH, snapshot.Segment.Max.Q_H1_U_HIGH);
            STEQuality uTot = SnapshotAnalysis.GetWorseQuality(snapshot.Segment.Actual.Q_H1_U_LOW, snapshot.Segment.Actual.Q_H1_U_HIGH);
            CopyToCTNumericValues(segStore.D_H1_U, snapshot.Segment.Min.D_H1_U, uDev, snapshot.Segment.Max.D_H1_U, uExc, uTot);

            //currently not measured by FDH-1
            CopyToCTNumericValues(this.Snapshot.Segment.D_H1_I, 0, 0);

            // Signal, jitter and noise levels take the quality flag of the record each value comes
            // from directly, without combining low and high. The minimum's quality is the Min
            // record's flag, the maximum's is the Max record's flag, and the total is the actual
            // flag.
            CopyToCTNumericValues(segStore.L_H1_SIGNAL_LEVEL_MIN, snapshot.Segment.Min.D_H1_SIGNAL_LEVEL_MIN, snapshot.Segment.Min.Q_H1_LEVEL_LOW, snapshot.Segment.Max.D_H1_SIGNAL_LEVEL_MIN, snapshot.Segment.Max.Q_H1_LEVEL_LOW, snapshot.Segment.Actual.Q_H1_LEVEL_LOW);
            CopyToCTNumericValues(segStore.L_H1_SIGNAL_LEVEL_MAX, snapshot.Segment.Min.D_H1_SIGNAL_LEVEL_MAX, snapshot.Segment.Min.Q_H1_LEVEL_HIGH, snapshot.Segment.Max.D_H1_SIGNAL_LEVEL_MAX, snapshot.Segment.Max.Q_H1_LEVEL_HIGH, snapshot.Segment.Actual.Q_H1_LEVEL_HIGH);
            CopyToCTNumericValues(segStore.L_H1_JITTER_LEVEL, snapshot.Segment.Min.D_H1_JITTER_LEVEL, snapshot.Segment.Min.Q_H1_JITTER_HIGH, snapshot.Segment.Max.D_H1_JITTER_LEVEL, snapshot.Segment.Max.Q_H1_JITTER_HIGH, snapshot.Segment.Actual.Q_H1_JITTER_HIGH);
            CopyToCTNumericValues(segStore.L_H1_NOISE_LEVEL, snapshot.Segment.Min.D_H1_NOISE_LEVEL, snapshot.Segment.Min.Q_H1_NOISE_HIGH, snapshot.Segment.Max.D_H1_NOISE_LEVEL, snapshot.Segment.Max.Q_H1_NOISE_HIGH, snapshot.Segment.Actual.Q_H1_NOISE_HIGH);

            // DC unbalance combines its low and high flags the same way as the voltage above.
            STEQuality dcBalDev = SnapshotAnalysis.GetWorseQuality(snapshot.Segment.Min.Q_H1_DC_UNBALANCE_LOW, snapshot.Segment.Max.Q_H1_DC_UNBALANCE_LOW);
            STEQuality dcBalExc = SnapshotAnalysis.GetWorseQuality(snapshot.Segment.Min.Q_H1_DC_UNBALANCE_HIGH, snapshot.Segment.Max.Q_H1_DC_UNBALANCE_HIGH);
            STEQuality dcBalTot = SnapshotAnalysis.GetWorseQuality(snapshot.Segment.Actual.Q_H1_DC_UNBALANCE_LOW, snapshot.Segment.Actual.Q_H1_DC_UNBALANCE_HIGH);
            CopyToCTNumericValues(segStore.D_H1_DC_UNBALANCE, snapshot.Segment.Min.D_H1_DC_UNBALANCE, dcBalDev, snapshot.Segment.Max.D_H1_DC_UNBALANCE, dcBalExc, dcBalTot);

            segStore.Statistics.D_H1_CRC_ERRORS = snapshot.Segment.Actual.D_H1_CRC_ERRORS;
            // The four FF PN counters are cast to uint for the statistics fields.
            segStore.Statistics.D_H1_FF_PN_B01 = (uint)snapshot.Segment.Actual.D_H1_FF_PN_B01;
            segStore.Statistics.D_H1_FF_PN_V_MID = (uint)snapshot.Segment.Actual.D_H1_FF_PN_V_MID;
            segStore.Statistics.D_H1_FF_PN_V_MRD = (uint)snapshot.Segment.Actual.D_H1_FF_PN_V_MRD;
            segStore.Statistics.D_H1_FF_PN_V_ST = (uint)snapshot.Segment.Actual.D_H1_FF_PN_V_ST;
            segStore.Statistics.D_H1_FRAMING_ERRORS = snapshot.Segment.Actual.D_H1_FRAMING_ERRORS;
            segStore.Statistics.D_H1_RECEIVED_FRAMES = snapshot.Segment.Actual.D_H1_RECEIVED_FRAMES;

            // The error rate has only an actual value. It fills both min and max, and its single
            // quality is used for minimum, maximum and total.
            CopyToCTNumericValues(segStore.D_H1_ERROR_RATE, snapshot.Segment.Actual.D_H1_ERROR_RATE, snapshot.Segment.Actual.Q_H1_ERROR_RATE, snapshot.Segment.Actual.D_H1_ERROR_RATE, snapshot.Segment.Actual.Q_H1_ERROR_RATE, snapshot.Segment.Actual.Q_H1_ERROR_RATE);

            // The device's total segment quality is stored as is; Analyse later combines it with
            // the expert system quality.
            this.Snapshot.Segment.TotalQuality = snapshot.Segment.Actual.Q_H1_TOTAL_QUALITY;

        }

        /// <summary>
        /// Fills one field device slot per active node, in AllNodes order, then one per missing
        /// address for a baseline report. It uses a running slot index that must end at the count
        /// CreateDynamicValues created. It also grades each node, counts coupler alarms and
        /// warnings for the segment, and tracks the peak jitter, noise and signal levels.
        /// </summary>
        private void SetNodeData(Fdh1SnapshotNodes snapshot, Dictionary<byte, Fdh1SnapshotMeiHelper.KnownNodeData> externalNodeData)
        {

            // Peak maxima start at double.MinValue and minima at double.MaxValue, so any real node
            // level lies above the start maximum and below the start minimum. With no active node,
            // CheckPeak is never reached and these extremes remain in the store.
            this.Snapshot.Peak_D_NODE_JITTER_LEVEL.MaxVal = double.MinValue;
            this.Snapshot.Peak_D_NODE_NOISE_LEVEL.MaxVal = double.MinValue;
            this.Snapshot.Peak_D_NODE_SIGNAL_LEVEL.MaxVal = double.MinValue;

            this.Snapshot.Peak_D_NODE_JITTER_LEVEL.MinVal = double.MaxValue;
            this.Snapshot.Peak_D_NODE_NOISE_LEVEL.MinVal = double.MaxValue;
            this.Snapshot.Peak_D_NODE_SIGNAL_LEVEL.MinVal = double.MaxValue;

            // Counts of active nodes whose actual coupler error quality is Bad or Warning,
            // respectively.
            uint nodeCouplerAlarm = 0;
            uint nodeCouplerWarning = 0;

            int fieldDevice = 0;

            foreach (Fdh1SnapshotMeiHelper.NodeBasicData node in snapshot.AllNodes)
            {
                // Same activity test as CreateDynamicValues. The two must match, or the slot index
                // runs past or short of the created array.
                if (node.Max.D_NODE_STATUS.NodeActive)
                {
                    STEQuality maxQual = STEQuality.None;

                    // Slots are taken in order, so the n-th active node fills slot n - 1.
                    FieldDeviceDataStore display = this.Snapshot.Segment.Nodes.Fielddevice[fieldDevice];
                    fieldDevice++;
                    display.Address = node.Actual.D_NODE_ADDRESS;
                    display.D_NODE_LIVE_LIST_APPEARANCES = (uint)node.Actual.LIVE_LIST_APPEARANCE;
                    display.D_NODE_FF_TOKEN_MISSES = (uint)node.Actual.NODE_FF_TOKEN_MISSES;

                    // For an extended snapshot, each node is cast through object to NodeExtData,
                    // and an element of another type throws InvalidCastException. For a basic
                    // snapshot, tag and device id are looked up in externalNodeData by the address
                    // just set, so Address must be assigned before this call.
                    if (snapshot is Fdh1SnapshotNodesExtended)
                    {
                        SetNodeInfo(display, ((Fdh1SnapshotMeiHelper.NodeExtData)(object)node).NodeData);
                    }
                    else
                        SetExternalNodeInfo(display, externalNodeData);

                    // These flags are read from the Max status record, not the actual one.
                    // Polarity is Inverse only when InversePolarity is true.
                    display.IsLAS            = node.Max.D_NODE_STATUS.IsLAS;
                    display.D_NODE_POLARITY  = node.Max.D_NODE_STATUS.InversePolarity == true ? STEPolarity.Inverse : STEPolarity.Normal;
                    display.Configured       = node.Max.D_NODE_STATUS.ConfiguredNodeAddressSet;
                    display.Missing          = false;
                    //there is no CONFIGURATION_ERROR in the data types
                    display.Unstable         = (node.Max.NODE_QUALITY_STATUS.Q_NODE_UNSTABLE == STEQuality.Bad);

                    // OsciRecordState is NotAvailable for every active node here, and
                    // CouplerErrorApplicable is true.
                    display.OsciRecordState = OsciRecordState.NotAvailable;
                    display.CouplerErrorApplicable = true;

                    // maxQual starts at None and is worsened by each copied quality in turn. The
                    // node's total thus becomes the worst of the coupler error, unknown/missing,
                    // unstable, signal, noise and jitter qualities.
                    CopyToCTQualityValues(display.A_NODE_COUPLER_ERROR,  node.Min.NODE_QUALITY_STATUS.Q_NODE_COUPLER_ERROR, node.Max.NODE_QUALITY_STATUS.Q_NODE_COUPLER_ERROR, node.Actual.NODE_QUALITY_STATUS.Q_NODE_COUPLER_ERROR);
                    maxQual = SnapshotAnalysis.GetWorseQuality(maxQual, display.A_NODE_COUPLER_ERROR.TotalQuality);

                    CopyToCTQualityValues(display.A_NODE_UNKNOWN_MISSING, node.Min.NODE_QUALITY_STATUS.Q_NODE_UNKNOWN_MISSING, node.Max.NODE_QUALITY_STATUS.Q_NODE_UNKNOWN_MISSING, node.Actual.NODE_QUALITY_STATUS.Q_NODE_UNKNOWN_MISSING);
                    maxQual = SnapshotAnalysis.GetWorseQuality(maxQual, display.A_NODE_UNKNOWN_MISSING.TotalQuality);

                    CopyToCTQualityValues(display.A_NODE_UNSTABLE, node.Min.NODE_QUALITY_STATUS.Q_NODE_UNSTABLE, node.Max.NODE_QUALITY_STATUS.Q_NODE_UNSTABLE, node.Actual.NODE_QUALITY_STATUS.Q_NODE_UNSTABLE);
                    maxQual = SnapshotAnalysis.GetWorseQuality(maxQual, display.A_NODE_UNSTABLE.TotalQuality);

                    // The actual coupler error sets the per-node alarm or warning count to 1 and
                    // bumps the segment counters. The two tests cannot both match, since one
                    // quality value cannot equal both Bad and Warning.
                    if (node.Actual.NODE_QUALITY_STATUS.Q_NODE_COUPLER_ERROR == STEQuality.Bad)
                    {
                        display.CouplerAlarms = 1;
                        nodeCouplerAlarm++;
                        maxQual = SnapshotAnalysis.GetWorseQuality(maxQual, STEQuality.Bad);
                    }
                    if (node.Actual.NODE_QUALITY_STATUS.Q_NODE_COUPLER_ERROR == STEQuality.Warning)
                    {
                        display.CouplerWarnings = 1;
                        nodeCouplerWarning++;
                        maxQual = SnapshotAnalysis.GetWorseQuality(maxQual, STEQuality.Warning);
                    }

                    // Node status keeps only min and max numbers; no quality is attached.
                    CopyToCTNumericValues(display.D_NODE_STATUS, node.Min.D_NODE_STATUS.Value, node.Max.D_NODE_STATUS.Value);

                    // Signal level qualities combine low and high flags like the segment voltage.
                    // levelLow comes from both records' low flags, levelHigh from both records'
                    // high flags, and levelTot from the actual flags.
                    STEQuality levelLow = SnapshotAnalysis.GetWorseQuality(node.Min.NODE_QUALITY_STATUS.Q_NODE_LEVEL_LOW, node.Max.NODE_QUALITY_STATUS.Q_NODE_LEVEL_LOW);
                    STEQuality levelHigh = SnapshotAnalysis.GetWorseQuality(node.Min.NODE_QUALITY_STATUS.Q_NODE_LEVEL_HIGH, node.Max.NODE_QUALITY_STATUS.Q_NODE_LEVEL_HIGH);
                    STEQuality levelTot = SnapshotAnalysis.GetWorseQuality(node.Actual.NODE_QUALITY_STATUS.Q_NODE_LEVEL_LOW, node.Actual.NODE_QUALITY_STATUS.Q_NODE_LEVEL_HIGH);
                    CopyToCTNumericValues(display.D_NODE_SIGNAL_LEVEL, node.Min.D_NODE_SIGNAL_LEVEL, levelLow, node.Max.D_NODE_SIGNAL_LEVEL, levelHigh, levelTot);
                    maxQual = SnapshotAnalysis.GetWorseQuality(maxQual, display.D_NODE_SIGNAL_LEVEL.TotalQuality);

                    CopyToCTNumericValues(display.D_NODE_NOISE_LEVEL, node.Min.D_NODE_NOISE_LEVEL, node.Min.NODE_QUALITY_STATUS.Q_NODE_NOISE, node.Max.D_NODE_NOISE_LEVEL, node.Max.NODE_QUALITY_STATUS.Q_NODE_NOISE, node.Actual.NODE_QUALITY_STATUS.Q_NODE_NOISE);
                    maxQual = SnapshotAnalysis.GetWorseQuality(maxQual, display.D_NODE_NOISE_LEVEL.TotalQuality);

                    CopyToCTNumericValues(display.D_NODE_JITTER_LEVEL, node.Min.D_NODE_JITTER_LEVEL, node.Min.NODE_QUALITY_STATUS.Q_NODE_JITTER, node.Max.D_NODE_JITTER_LEVEL, node.Max.NODE_QUALITY_STATUS.Q_NODE_JITTER, node.Actual.NODE_QUALITY_STATUS.Q_NODE_JITTER);
                    maxQual = SnapshotAnalysis.GetWorseQuality(maxQual, display.D_NODE_JITTER_LEVEL.TotalQuality);

                    display.Quality.CouplerMREnabled = node.Actual.C_NODE_COUPLER_MR_ENABLED;
                    display.Quality.CouplerOOSEnabled = node.Actual.C_NODE_COUPLER_OOS_ENABLED;
                    display.Quality.IsSpurNode = node.Actual.IsSpurNode;

                    // Per-node signal limits use the node's own low/high values and enable flags,
                    // but the OOS limits are the segment's signal OOS limits from the snapshot. In
                    // a commissioning run, FixNvNodeDataLimits later copies these into
                    // CommissionedLimits and replaces them with the segment limits.
                    display.Quality.D_NODE_SIGNAL_LEVEL.Item = DataStoreHelper.ToCTComplexQualityLimits(node.Actual.C_NODE_LEVEL_LOW, node.Actual.C_NODE_LEVEL_HIGH, node.Actual.C_NODE_LEVEL_LOW, node.Actual.C_NODE_LEVEL_HIGH,
                    node.Actual.C_NODE_LEVEL_LOW_MR_ENABLED, node.Actual.C_NODE_LEVEL_HIGH_MR_ENABLED, snapshot.OosLimits.SEGMENT_SIGNAL_LOW_OOS, snapshot.OosLimits.SEGMENT_SIGNAL_HIGH_OOS, node.Actual.C_NODE_LEVEL_LOW_OOS_ENABLED, node.Actual.C_NODE_LEVEL_HIGH_OOS_ENABLED, 0,
                    2200, this.Snapshot.IsBaselineReport);


                    // Written only after all contributions are folded in. Missing devices get
                    // their total from the missing node quality in CreateMissingFieldDevice
                    // instead.
                    display.TotalQuality = maxQual;

                    // decide for peak values
                    DataStoreHelper.CheckPeak(display.Address, display.D_NODE_JITTER_LEVEL, this.Snapshot.Peak_D_NODE_JITTER_LEVEL);
                    // Each level is passed, together with the node's address, to CheckPeak against
                    // the store-wide peak record seeded at the start of this method.
                    DataStoreHelper.CheckPeak(display.Address, display.D_NODE_NOISE_LEVEL, this.Snapshot.Peak_D_NODE_NOISE_LEVEL);                    
                    DataStoreHelper.CheckPeak(display.Address, display.D_NODE_SIGNAL_LEVEL, this.Snapshot.Peak_D_NODE_SIGNAL_LEVEL);
                }
            }

            // The segment alarm count is written only when it is nonzero. With no alarms, the
            // count field is not touched and only the quality is set to Baseline or Good.
            if (nodeCouplerAlarm > 0)
            {
                this.Snapshot.Segment.NodeCouplerAlarms = nodeCouplerAlarm;
                this.Snapshot.Segment.NodeCouplerAlarmsQuality = STEQuality.Bad;
            }
            else
                this.Snapshot.Segment.NodeCouplerAlarmsQuality = (this.Snapshot.IsBaselineReport ? STEQuality.Baseline : STEQuality.Good);
            
            // Warnings rate OutOfSpec in a normal report but Warning in a baseline report, while
            // alarms rate Bad in both.
            if (nodeCouplerWarning > 0)
            {
                this.Snapshot.Segment.NodeCouplerWarnings = nodeCouplerWarning;
                this.Snapshot.Segment.NodeCouplerWarningsQuality = this.Snapshot.IsBaselineReport ? STEQuality.Warning : STEQuality.OutOfSpec;
            }
            else
                this.Snapshot.Segment.NodeCouplerWarningsQuality = (this.Snapshot.IsBaselineReport ? STEQuality.Baseline : STEQuality.Good);

            //update dynamic values
            if (this.Snapshot.IsBaselineReport)
            {
                // Missing nodes are appended after the active ones, continuing the same slot
                // index. Their number is the MISSING_NODES_ADDR length that CreateDynamicValues
                // added for a baseline report, and all of them share the segment's
                // MissingNodeQuality.
                for (int i = 0; i < snapshot.Segment.Actual.MISSING_NODES_ADDR.Length; i++)
                {
                    CreateMissingFieldDevice(this.Snapshot.Segment.Nodes.Fielddevice[fieldDevice], snapshot.Segment.Actual.MISSING_NODES_ADDR[i], snapshot.Segment.Actual.MissingNodeQuality, snapshot, externalNodeData);
                    fieldDevice++;
                }
            }
        }

        /// <summary>
        /// Used only for a commissioning run, after the report is built. For each field device it
        /// first records the node's current signal limits in a new CommissionedLimits entry. It
        /// then overwrites the node's live signal limits with the segment's: the low side from the
        /// D_H1_SIGNAL_LEVEL_MIN limits and the high side from D_H1_SIGNAL_LEVEL_MAX. Swapping the
        /// two blocks would store the segment values as the commissioned limits.
        /// </summary>
        private static void FixNvNodeDataLimits(SnapshotDataStore snapshot)
        {
            // The commissioned array is rebuilt with exactly one entry per field device, in the
            // same order, replacing any earlier array.
            snapshot.CommissionedLimits.Fielddevice = new CTCommissionedLimitsFielddevice[snapshot.Segment.Nodes.Fielddevice.Length];

            int i = 0;
            foreach (FieldDeviceDataStore fd in snapshot.Segment.Nodes.Fielddevice)
            {
                CTCommissionedLimitsFielddevice limits = new CTCommissionedLimitsFielddevice();
                snapshot.CommissionedLimits.Fielddevice[i] = limits;
                i++;

                limits.Address = fd.Address;
                limits.Tag = fd.Tag;
                limits.DeviceId = fd.DeviceID;
                limits.CouplerMREnabled = fd.Quality.CouplerMREnabled;
                limits.CouplerOOSEnabled = fd.Quality.CouplerOOSEnabled;

                limits.IsSpurNode = fd.Quality.IsSpurNode;

                limits.C_NODE_SIGNAL_LEVEL = new CTComplexQualityLimits();
                // The Good limits of the live entry become the Maintenance limits of the
                // commissioned entry; the OOS limits and the absolute range carry over by name.
                limits.C_NODE_SIGNAL_LEVEL.MaintenanceLo = fd.Quality.D_NODE_SIGNAL_LEVEL.Item.GoodLo;
                limits.C_NODE_SIGNAL_LEVEL.MaintenanceLoSpecified = true;
                limits.C_NODE_SIGNAL_LEVEL.MaintenanceLoEnabled = fd.Quality.D_NODE_SIGNAL_LEVEL.Item.GoodLoEnabled;
                limits.C_NODE_SIGNAL_LEVEL.MaintenanceHi = fd.Quality.D_NODE_SIGNAL_LEVEL.Item.GoodHi; 
                limits.C_NODE_SIGNAL_LEVEL.MaintenanceHiEnabled = fd.Quality.D_NODE_SIGNAL_LEVEL.Item.GoodHiEnabled;
                limits.C_NODE_SIGNAL_LEVEL.MaintenanceHiSpecified = true;
                limits.C_NODE_SIGNAL_LEVEL.OutOfSpecLo = fd.Quality.D_NODE_SIGNAL_LEVEL.Item.OutOfSpecLo;
                limits.C_NODE_SIGNAL_LEVEL.OutOfSpecLoEnabled = fd.Quality.D_NODE_SIGNAL_LEVEL.Item.OutOfSpecLoEnabled;
                limits.C_NODE_SIGNAL_LEVEL.OutOfSpecHi = fd.Quality.D_NODE_SIGNAL_LEVEL.Item.OutOfSpecHi; 
                limits.C_NODE_SIGNAL_LEVEL.OutOfSpecHiEnabled = fd.Quality.D_NODE_SIGNAL_LEVEL.Item.OutOfSpecHiEnabled;
                limits.C_NODE_SIGNAL_LEVEL.OutOfSpecHiEnabled = fd.Quality.D_NODE_SIGNAL_LEVEL.Item.OutOfSpecHiEnabled;
                limits.C_NODE_SIGNAL_LEVEL.AbsMin = fd.Quality.D_NODE_SIGNAL_LEVEL.Item.AbsMin;
                limits.C_NODE_SIGNAL_LEVEL.AbsMax = fd.Quality.D_NODE_SIGNAL_LEVEL.Item.AbsMax;

                // Only the limit and enable fields are replaced; AbsMin and AbsMax of the node
                // entry stay as they were.
                fd.Quality.D_NODE_SIGNAL_LEVEL.Item.GoodLo = snapshot.Quality.D_H1_SIGNAL_LEVEL_MIN.Item.GoodLo;
                fd.Quality.D_NODE_SIGNAL_LEVEL.Item.GoodLoEnabled = snapshot.Quality.D_H1_SIGNAL_LEVEL_MIN.Item.GoodLoEnabled;
                fd.Quality.D_NODE_SIGNAL_LEVEL.Item.OutOfSpecLo = snapshot.Quality.D_H1_SIGNAL_LEVEL_MIN.Item.OutOfSpecLo;
                fd.Quality.D_NODE_SIGNAL_LEVEL.Item.OutOfSpecLoEnabled = snapshot.Quality.D_H1_SIGNAL_LEVEL_MIN.Item.OutOfSpecLoEnabled;                
                fd.Quality.D_NODE_SIGNAL_LEVEL.Item.GoodHi = snapshot.Quality.D_H1_SIGNAL_LEVEL_MAX.Item.GoodHi;
                fd.Quality.D_NODE_SIGNAL_LEVEL.Item.GoodHiEnabled = snapshot.Quality.D_H1_SIGNAL_LEVEL_MAX.Item.GoodHiEnabled;
                fd.Quality.D_NODE_SIGNAL_LEVEL.Item.OutOfSpecHi = snapshot.Quality.D_H1_SIGNAL_LEVEL_MAX.Item.OutOfSpecHi;
                fd.Quality.D_NODE_SIGNAL_LEVEL.Item.OutOfSpecHiEnabled = snapshot.Quality.D_H1_SIGNAL_LEVEL_MAX.Item.OutOfSpecHiEnabled;
            }
        }
        /// <summary>
        /// Looks up tag and device id by the field device's address, so Address must be set first.
        /// A null dictionary, or an address not in it, clears DeviceID and Tag to empty strings
        /// through SetNodeInfo(null).
        /// </summary>
        private static void SetExternalNodeInfo(FieldDeviceDataStore fd, Dictionary<byte, Fdh1SnapshotMeiHelper.KnownNodeData> externalNodeData)
        {

            if (externalNodeData != null && externalNodeData.ContainsKey((fd.Address)))
                SetNodeInfo(fd, externalNodeData[fd.Address]);
            else
                SetNodeInfo(fd, null);
        }

        /// <summary>
        /// Resets DeviceRev to 0 and DeviceID and Tag to empty, then takes each text from
        /// knownNodeData only if it is not null or empty. Example: known data with a DeviceId set
        /// and an empty Tag gives that DeviceID and an empty Tag.
        /// </summary>
        private static void SetNodeInfo(FieldDeviceDataStore fd, Fdh1SnapshotMeiHelper.KnownNodeData knownNodeData)
        {
            fd.DeviceRev = 0;                                           // there is no DD info available
            fd.DeviceID = String.Empty;
            fd.Tag = String.Empty;
            if (knownNodeData != null)
            {
                if (!String.IsNullOrEmpty(knownNodeData.DeviceId)) fd.DeviceID = knownNodeData.DeviceId;
                if (!String.IsNullOrEmpty(knownNodeData.Tag)) fd.Tag = knownNodeData.Tag;
            }

        }

        /// <summary>
        /// Fills a slot for a node address the segment reports as missing. Counters and
        /// measurements are zeroed, Missing and Configured are set, the node is not LAS and has
        /// normal polarity. The given quality is used for both coupler error and total quality.
        /// </summary>
        private static void CreateMissingFieldDevice(FieldDeviceDataStore fd, byte adr, STEQuality quality, Fdh1SnapshotBasic snapshot, Dictionary<byte, Fdh1SnapshotMeiHelper.KnownNodeData> externalNodeData)
        {
            fd.Address = adr;
            fd.D_NODE_LIVE_LIST_APPEARANCES = 0;
            fd.D_NODE_FF_TOKEN_MISSES = 0;
            // With a null dictionary, SetExternalNodeInfo is skipped and DeviceID and Tag keep
            // whatever values the slot already held. This is the case for every extended snapshot,
            // since its factory passes null.
            if (externalNodeData != null) SetExternalNodeInfo(fd, externalNodeData);
            fd.IsLAS = false;
            fd.D_NODE_POLARITY  = STEPolarity.Normal;
            fd.Configured       = true;
            fd.Missing          = true;
            fd.Unstable         = false;

            fd.CouplerErrorApplicable = true;
            CopyToCTQualityValues(fd.A_NODE_COUPLER_ERROR, quality, quality, quality);
            fd.CouplerAlarms = 0;
            fd.CouplerWarnings = 0;

            CopyToCTNumericValues(fd.D_NODE_STATUS, 0, 0);
            CopyToCTNumericValues(fd.D_NODE_SIGNAL_LEVEL, 0, 0);
            CopyToCTNumericValues(fd.D_NODE_NOISE_LEVEL, 0, 0);
            CopyToCTNumericValues(fd.D_NODE_JITTER_LEVEL, 0, 0);
            // The unknown/missing quality comes from ToUnknownMissingQuality with all three flags
            // true and is used for min, max and total alike.
            STEQuality missingOrUnknownQuality = DataStoreHelper.ToUnknownMissingQuality(true, true, true);
            CopyToCTQualityValues(fd.A_NODE_UNKNOWN_MISSING, missingOrUnknownQuality, missingOrUnknownQuality, missingOrUnknownQuality);
           
            fd.OsciRecordState = OsciRecordState.NotAvailable;
            
            fd.Quality.CouplerMREnabled = false;
            fd.Quality.CouplerOOSEnabled = false;
            fd.Quality.IsSpurNode = false;

            // Signal limits are all zero with flags false, plus the segment OOS limits, the fixed
            // pair 100 and 2200, and true as the baseline flag regardless of the report kind.
            fd.Quality.D_NODE_SIGNAL_LEVEL.Item = DataStoreHelper.ToCTComplexQualityLimits(0, 0, 0, 0, 
                false, false, snapshot.OosLimits.SEGMENT_SIGNAL_LOW_OOS, snapshot.OosLimits.SEGMENT_SIGNAL_HIGH_OOS, 
                false, false, 100, 2200, true);

            fd.TotalQuality = quality;            
        }

        /// <summary>
        /// Stores three qualities; the actual quality becomes TotalQuality.
        /// </summary>
        private static void CopyToCTQualityValues(CTQualityValues target, STEQuality min, STEQuality max, STEQuality actual)
        {
            target.MinQuality = min;
            target.MaxQuality = max;
            target.TotalQuality = actual;
        }

        /// <summary>
        /// Sets min, max and quality together with both Specified flags, so min and max are marked
        /// present even when they are false.
        /// </summary>
        private static void CopyToCTBooleanValues(CTBooleanValues target, bool min, bool max, STEQuality quality)
        {
            target.Quality = quality;
            target.Max = max;
            target.MaxSpecified = true;
            target.Min = min;
            target.MinSpecified = true;
        }

        /// <summary>
        /// Sets min and max and marks both as specified; any qualities on the target are left
        /// unchanged.
        /// </summary>
        private static void CopyToCTNumericValues(CTNumericValues target, double min, double max)
        {
            target.Min = min;
            target.MinSpecified = true;
            target.Max = max;
            target.MaxSpecified = true;
        }

        /// <summary>
        /// Same as the two-value overload, plus the qualities of the minimum, the maximum and the
        /// total.
        /// </summary>
        private static void CopyToCTNumericValues(CTNumericValues target, double min, STEQuality minQuality, double max, STEQuality maxQuality, STEQuality totalQuality)
        {
            CopyToCTNumericValues(target, min, max);
            target.MaxQuality = maxQuality;
            target.MinQuality = minQuality;
            target.TotalQuality = totalQuality;
        }

        /// <summary>
        /// Static because it is evaluated in the base constructor call, before the instance exists.
        /// It reads the topology configuration from the snapshot's actual segment data, casts the
        /// enum-like values to int and fixes SurgeProtectorAttached to false.
        /// </summary>
        private static TopologyInformation CreateTopologyInfo(Fdh1SnapshotBasic snapshot)
        {
            return new TopologyInformation()
                {
                    IgnoreTopology = snapshot.Segment.Actual.C_H1_TOPO_IGNORE,
                    NumberOfFieldBarriers = snapshot.Segment.Actual.C_H1_TOPO_COUPLERCOUNT,
                    TrunkLengthMeters = snapshot.Segment.Actual.C_H1_TOPO_TRUNK_LEN,
                    MeasurePosition = snapshot.Segment.Actual.C_H1_TOPO_MEASURE_POSITION,
                    SurgeProtectorAttached = false,
                    PowerSupply = (int) snapshot.Segment.Actual.C_H1_TOPO_POWERSUPPLY,
                    CableType = (int) snapshot.Segment.Actual.C_H1_TOPO_TRUNKCABLETYPE,
                    TrunkResistance = snapshot.Segment.Actual.C_H1_TOPO_TRUNKRESISTANCE,
                    FieldBarrierType = (int) snapshot.Segment.Actual.C_H1_TOPO_COUPLERTYPE,
                    ExpectedFieldDeviceCount = snapshot.Segment.Actual.C_H1_TOPO_NUM_DEVICES
                };

        }

    }
}
