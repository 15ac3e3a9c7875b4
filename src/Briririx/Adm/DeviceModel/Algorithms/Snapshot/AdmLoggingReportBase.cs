/*
 * Builds a logging snapshot report from completed snapshot entries that all belong to one segment
 * and are used in array order. FillSnapshotReport checks the entries and sets the report's time
 * range, segment tag, segment number and sample count. It then runs four steps in a fixed order.
 * The first allocates per-sample arrays and one node per distinct field device address. The second
 * fills slot i of every array from entry i. The third copies configuration, units and quality
 * limits from the last entry. The fourth sums counter deltas, allowing for wraparound. The steps
 * share the inherited Snapshot, and the later ones rely on the arrays and nodes that the first one
 * creates.
 */
using System;
using Briririx.DataTypes.Snapshot;
using System.Globalization;
using Briririx.DataTypes.Snapshot.DataStore;
using BrinoLin.Infrastructure.DesignByContract;
using System.Collections;

namespace Briririx.Adm.DeviceModel.Algorithms.Snapshot
{
    /// <summary>
    /// Abstract base for reports whose derived classes call FillSnapshotReport to populate the
    /// Snapshot inherited from LoggingReportBase.
    /// </summary>
    public abstract class AdmLoggingReportBase : LoggingReportBase
    {
        /// <summary>
        /// Passes every argument unchanged to the LoggingReportBase constructor and adds no state
        /// of its own.
        /// </summary>
        protected AdmLoggingReportBase(bool baselineMode, STEFieldbusModuleType moduleType, string serialNumber, string swRevision,
                              string deviceName, string dtmRevision, TopologyInformation topologyInformation,
                              uint snapshotRevision, uint protocolRevision, ulong capabilities) :
                                  base(baselineMode, moduleType, serialNumber, swRevision, deviceName, dtmRevision, topologyInformation,
                                  snapshotRevision, protocolRevision, capabilities)
        {}

        /// <summary>
        /// Preconditions are a non-empty array whose entries are all non-null, complete and share
        /// one SegmentId. Entries are used in array order, so the first entry supplies the start
        /// and the last entry supplies the end, the tag and the non-dynamic data.
        /// </summary>
        protected void FillSnapshotReport(SnapshotEntry[] entry)
        {
            // An empty array is rejected because the code below indexes both entry[0] and
            // entry[entry.Length - 1].
            DbC.Require(this, entry.Length > 0, "At least one SnapshotEntry is required for LoggingReportBase!");

            // The first entry's SegmentId is the reference that every other entry must match.
            int segmentId = entry[0].SegmentId;

            foreach (SnapshotEntry entryItem in entry)
            {
                DbC.RequireMemberNotNull(this, entryItem);
                DbC.Require(this, entryItem.Complete, "SnapshotEntry is not complete!");
                DbC.Require(this, entryItem.SegmentId == segmentId, "SnapshotEntries of different SegmentIds found!");
            }

            // General Snapshot Information
            this.Snapshot.StartTime = entry[0].StartTime;
            // The report runs from the first entry's StartTime to the last entry's TimeStamp.
            // SetDynamicValues measures every sample's timestamp from this StartTime, so StartTime
            // must be set before that call.
            this.Snapshot.EndTime = entry[entry.Length - 1].TimeStamp;

            this.Snapshot.Segment.TAG = entry[entry.Length - 1].Segment.TAG;            // always the last information (for fieldbus nodes also)
            // The stored segment number is one-based and formatted with the invariant culture, so
            // SegmentId 0 becomes "1" and SegmentId 3 becomes "4".
            this.Snapshot.Segment.Nr = (segmentId + 1).ToString(CultureInfo.InvariantCulture);

            // The sample count equals the entry count, which is also the length of every dynamic
            // value array created next.
            this.Snapshot.SampleCount = entry.Length;

            // The order is required: CreateDynamicValues allocates the arrays and nodes that
            // SetDynamicValues, SetNodeData and the statistics write into.
            CreateDynamicValues(entry);
            SetDynamicValues(entry);
            SetNonDynamicValues(entry);
            SetStatistics(entry);
        }

        /// <summary>
        /// Allocates system and segment value arrays with one slot per entry. It then gathers the
        /// distinct field device addresses across all entries, creates one node per address and
        /// only then allocates the node arrays, because those arrays belong to nodes that must
        /// already exist. Example: entries listing addresses {5, 3} and {3, 7} produce three nodes
        /// with addresses 3, 5 and 7.
        /// </summary>
        private void CreateDynamicValues(SnapshotEntry[] snapshotEntries)
        {
            this.Snapshot.System.CreateDynamicValues(snapshotEntries.Length);
            this.Snapshot.Segment.CreateDynamicValues(snapshotEntries.Length);

            // collect all fieldbus addresses
            SortedList list = new SortedList();
            // index counts entries, so the value stored with each address is the position of the
            // first entry in which that address appeared.
            int index = 0;
            foreach (SnapshotEntry entry in snapshotEntries)
            {
                foreach (FieldDeviceValue fieldDevice in entry.FieldDevices)
                {
                    // SortedList.Add throws on a duplicate key, so an address already seen in an
                    // earlier entry is skipped.
                    if (!list.ContainsKey(fieldDevice.Address))
                        list.Add(fieldDevice.Address, index);
                }
                index++;
            }

            // create fieldbus structure according to unique address list
            this.Snapshot.Segment.Nodes.CreateNodes(list.Count);

            int fieldDeviceIndex = 0;
            // SortedList keys come out in ascending order, so node i receives the i-th smallest
            // address.
            foreach (byte address in list.Keys)
            {
                this.Snapshot.Segment.Nodes.Fielddevice[fieldDeviceIndex].Address = address;
                fieldDeviceIndex++;
            }

            // add dynamic values
            this.Snapshot.Segment.Nodes.CreateDynamicValues(snapshotEntries.Length);
        }

        /// <summary>
        /// For each sample index count, writes slot count of every dynamic array, stamped in whole
        /// seconds since Snapshot.StartTime. System and segment values are always passed true as
        /// their last argument. Node values instead pass the device's own Valid flag.
        /// </summary>
        private void SetDynamicValues(SnapshotEntry[] snapshotEntries)
        {
            for (uint count = 0; count < snapshotEntries.Length; count++)
            {
                SnapshotEntry snapshotEntry = snapshotEntries[count];

                // Example: a StartTime of 10:00:00 and a TimeStamp of 10:00:07.6 give 7.6 s.
                // Convert.ToUInt32 rounds this to the nearest integer, 8. A negative span fails
                // the assertion, and a span beyond the uint range makes Convert throw.
                TimeSpan relativeTimeSpan = snapshotEntry.TimeStamp.Subtract(this.Snapshot.StartTime);
                DbC.Assert(this, relativeTimeSpan.TotalSeconds >= 0, "Time stamp has to be a positive value!");
                uint relativeTimeStamp = Convert.ToUInt32(relativeTimeSpan.TotalSeconds);

                // system
                DataStoreHelper.SetNumValue(this.Snapshot.System.D_ALARM_STATUS.Value[count], snapshotEntry.System.D_ALARM_STATUS, relativeTimeStamp, true);
                DataStoreHelper.SetNumValue(this.Snapshot.System.D_TEMPERATURE.Value[count], snapshotEntry.System.D_TEMPERATURE, relativeTimeStamp, true);

                DataStoreHelper.SetNumAndQualityValue(this.Snapshot.System.D_U_PWR_PRI.Value[count], snapshotEntry.System.D_U_PWR_PRI, relativeTimeStamp, true);
                DataStoreHelper.SetNumValue(this.Snapshot.System.D_U_PWR_PRI_MIN_A.Value[count], snapshotEntry.System.D_U_PWR_PRI_MIN_A, relativeTimeStamp, true);
                DataStoreHelper.SetNumValue(this.Snapshot.System.D_U_PWR_PRI_MAX_A.Value[count], snapshotEntry.System.D_U_PWR_PRI_MAX_A, relativeTimeStamp, true);
                DataStoreHelper.SetNumAndQualityValue(this.Snapshot.System.D_U_PWR_SEC.Value[count], snapshotEntry.System.D_U_PWR_SEC, relativeTimeStamp, true);
                DataStoreHelper.SetNumValue(this.Snapshot.System.D_U_PWR_SEC_MIN_A.Value[count], snapshotEntry.System.D_U_PWR_SEC_MIN_A, relativeTimeStamp, true);
                DataStoreHelper.SetNumValue(this.Snapshot.System.D_U_PWR_SEC_MAX_A.Value[count], snapshotEntry.System.D_U_PWR_SEC_MAX_A, relativeTimeStamp, true);

                DataStoreHelper.SetQualityValue(this.Snapshot.System.A_BOARD_CFG_MISMATCH.Value[count], snapshotEntry.System.A_BOARD_CFG_MISMATCH, relativeTimeStamp, true);
                DataStoreHelper.SetQualityValue(this.Snapshot.System.A_BOARD_RED_MISMATCH.Value[count], snapshotEntry.System.A_BOARD_RED_MISMATCH, relativeTimeStamp, true);

                // segment
                DataStoreHelper.SetNumValue(this.Snapshot.Segment.D_H1_MODULE_FAILURE_A.Value[count], Convert.ToDouble(snapshotEntry.Segment.D_H1_MODULE_FAILURE_A), relativeTimeStamp, true);
                DataStoreHelper.SetQualityValue(this.Snapshot.Segment.A_H1_MODULE_MISMATCH_A.Value[count], snapshotEntry.Segment.A_H1_MODULE_MISMATCH_A, relativeTimeStamp, true);
                DataStoreHelper.SetQualityValue(this.Snapshot.Segment.A_H1_MODULE_FAILURE_A.Value[count], snapshotEntry.Segment.A_H1_MODULE_FAILURE_A, relativeTimeStamp, true);
                DataStoreHelper.SetNumValue(this.Snapshot.Segment.D_H1_MODULE_FAILURE_B.Value[count], Convert.ToDouble(snapshotEntry.Segment.D_H1_MODULE_FAILURE_B), relativeTimeStamp, true);
                DataStoreHelper.SetQualityValue(this.Snapshot.Segment.A_H1_MODULE_MISMATCH_B.Value[count], snapshotEntry.Segment.A_H1_MODULE_MISMATCH_B, relativeTimeStamp, true);
                DataStoreHelper.SetQualityValue(this.Snapshot.Segment.A_H1_MODULE_FAILURE_B.Value[count], snapshotEntry.Segment.A_H1_MODULE_FAILURE_B, relativeTimeStamp, true);
                DataStoreHelper.SetQualityValue(this.Snapshot.Segment.A_H1_MODULE_MISMATCH.Value[count], snapshotEntry.Segment.A_H1_MODULE_MISMATCH, relativeTimeStamp, true);
                // Trunk alarm and communication-active readings are stored through the boolean
                // setter rather than the numeric one.
                DataStoreHelper.SetBoolValue(this.Snapshot.Segment.D_H1_TRUNKALARM.Value[count], snapshotEntry.Segment.D_H1_TRUNKALARM, relativeTimeStamp, true);
                DataStoreHelper.SetQualityValue(this.Snapshot.Segment.A_H1_TRUNKALARM.Value[count], snapshotEntry.Segment.A_H1_TRUNKALARM, relativeTimeStamp, true);
                DataStoreHelper.SetBoolValue(this.Snapshot.Segment.D_H1_COMMUNICATION_ACTIVE.Value[count], snapshotEntry.Segment.D_H1_COMMUNICATION_ACTIVE, relativeTimeStamp, true);
                DataStoreHelper.SetQualityValue(this.Snapshot.Segment.H1_LL_NODE_MISSING.Value[count], snapshotEntry.Segment.H1_LL_NODE_MISSING, relativeTimeStamp, true);
                DataStoreHelper.SetQualityValue(this.Snapshot.Segment.H1_LL_NODE_UNKNOWN.Value[count], snapshotEntry.Segment.H1_LL_NODE_UNKNOWN, relativeTimeStamp, true);

                DataStoreHelper.SetNumAndQualityValue(this.Snapshot.Segment.D_H1_U.Value[count], snapshotEntry.Segment.D_H1_U, relativeTimeStamp, true);
                DataStoreHelper.SetNumAndQualityValue(this.Snapshot.Segment.D_H1_I.Value[count], snapshotEntry.Segment.D_H1_I, relativeTimeStamp, true);
                DataStoreHelper.SetNumAndQualityValue(this.Snapshot.Segment.D_H1_DC_UNBALANCE.Value[count], snapshotEntry.Segment.D_H1_DC_UNBALANCE, relativeTimeStamp, true);
                DataStoreHelper.SetNumAndQualityValue(this.Snapshot.Segment.D_H1_JITTER_LEVEL.Value[count], snapshotEntry.Segment.D_H1_JITTER_LEVEL, relativeTimeStamp, true);
                DataStoreHelper.SetNumAndQualityValue(this.Snapshot.Segment.D_H1_NOISE_LEVEL.Value[count], snapshotEntry.Segment.D_H1_NOISE_LEVEL, relativeTimeStamp, true);
                DataStoreHelper.SetNumAndQualityValue(this.Snapshot.Segment.D_H1_SIGNAL_LEVEL_MAX.Value[count], snapshotEntry.Segment.D_H1_SIGNAL_LEVEL_MAX, relativeTimeStamp, true);
                DataStoreHelper.SetNumAndQualityValue(this.Snapshot.Segment.D_H1_SIGNAL_LEVEL_MIN.Value[count], snapshotEntry.Segment.D_H1_SIGNAL_LEVEL_MIN, relativeTimeStamp, true);

                // Logging Properties
                DataStoreHelper.SetNumAndQualityValue(this.Snapshot.Segment.L_H1_JITTER_LEVEL.Value[count], snapshotEntry.Segment.L_H1_JITTER_LEVEL, relativeTimeStamp, true);
                DataStoreHelper.SetNumAndQualityValue(this.Snapshot.Segment.L_H1_NOISE_LEVEL.Value[count], snapshotEntry.Segment.L_H1_NOISE_LEVEL, relativeTimeStamp, true);
                DataStoreHelper.SetNumAndQualityValue(this.Snapshot.Segment.L_H1_SIGNAL_LEVEL_MAX.Value[count], snapshotEntry.Segment.L_H1_SIGNAL_LEVEL_MAX, relativeTimeStamp, true);
                DataStoreHelper.SetNumAndQualityValue(this.Snapshot.Segment.L_H1_SIGNAL_LEVEL_MIN.Value[count], snapshotEntry.Segment.L_H1_SIGNAL_LEVEL_MIN, relativeTimeStamp, true);

                // fieldbus nodes
                foreach (FieldDeviceDataStore fieldDeviceDataStore in this.Snapshot.Segment.Nodes.Fielddevice)
                {
                    // Each node created in CreateDynamicValues is searched for in this entry's
                    // device list by address. Only the first match is used.
                    bool valueFound = false;

                    foreach (FieldDeviceValue fieldDeviceValue in snapshotEntry.FieldDevices)
                    {
                        if (fieldDeviceDataStore.Address == fieldDeviceValue.Address)
                        {
                            // Tag, DeviceID and the other plain properties below are overwritten
                            // on every sample. After the loop they hold the values from the last
                            // entry that listed this device. TrimEnd strips trailing whitespace.
                            fieldDeviceDataStore.Tag = fieldDeviceValue.TAG.TrimEnd();
                            fieldDeviceDataStore.DeviceID = fieldDeviceValue.DeviceID.TrimEnd();

                            fieldDeviceDataStore.DeviceRev = fieldDeviceValue.DeviceRev;
                            fieldDeviceDataStore.Configured = fieldDeviceValue.Configured;
                            fieldDeviceDataStore.Unstable = fieldDeviceValue.Unstable;

                            // IsLAS is true when bit 0x0400 of D_NODE_STATUS is set. For example,
                            // a status of 0x0401 gives true and 0x0001 gives false.
                            fieldDeviceDataStore.IsLAS = (fieldDeviceValue.D_NODE_STATUS & 0x0400) != 0x00;

                            // The counters are cast to uint before they are stored on the node.
                            fieldDeviceDataStore.D_NODE_FF_TOKEN_MISSES = (uint)fieldDeviceValue.D_NODE_FF_TOKEN_MISSES;
                            fieldDeviceDataStore.D_NODE_LIVE_LIST_APPEARANCES = (uint)fieldDeviceValue.D_NODE_LIVE_LIST_APPEARANCES;
                            fieldDeviceDataStore.D_NODE_POLARITY = EnumerationConverter.Polarity(fieldDeviceValue.D_NODE_POLARITY);
                            fieldDeviceDataStore.D_NODE_FF_PT_FRAMES_BM_HIS_ACT = fieldDeviceValue.D_NODE_FF_PT_FRAMES_BM_HIS_ACT;
                            fieldDeviceDataStore.D_NODE_FF_PT_FRAMES_BM_HIS_LAST = fieldDeviceValue.D_NODE_FF_PT_FRAMES_BM_HIS_LAST;
                            fieldDeviceDataStore.D_NODE_FF_TOKEN_MISSES_BM_HIS_ACT = (uint)fieldDeviceValue.D_NODE_FF_TOKEN_MISSES_BM_HIS_ACT;
                            fieldDeviceDataStore.D_NODE_FF_TOKEN_MISSES_BM_HIS_LAST = (uint)fieldDeviceValue.D_NODE_FF_TOKEN_MISSES_BM_HIS_LAST;
                            // Unlike system and segment values, node readings carry the device's
                            // Valid flag into the stored sample.
                            DataStoreHelper.SetNumAndQualityValue(fieldDeviceDataStore.D_NODE_JITTER_LEVEL.Value[count], fieldDeviceValue.D_NODE_JITTER_LEVEL, relativeTimeStamp, fieldDeviceValue.Valid);
                            DataStoreHelper.SetNumAndQualityValue(fieldDeviceDataStore.D_NODE_NOISE_LEVEL.Value[count], fieldDeviceValue.D_NODE_NOISE_LEVEL, relativeTimeStamp, fieldDeviceValue.Valid);
                            DataStoreHelper.SetNumAndQualityValue(fieldDeviceDataStore.D_NODE_SIGNAL_LEVEL.Value[count], fieldDeviceValue.D_NODE_SIGNAL_LEVEL, relativeTimeStamp, fieldDeviceValue.Valid);
                            DataStoreHelper.SetNumValue(fieldDeviceDataStore.D_NODE_STATUS.Value[count], fieldDeviceValue.D_NODE_STATUS, relativeTimeStamp, fieldDeviceValue.Valid);
                            DataStoreHelper.SetQualityValue(fieldDeviceDataStore.A_NODE_COUPLER_ERROR.Value[count], fieldDeviceValue.A_NODE_COUPLER_ERROR, relativeTimeStamp, fieldDeviceValue.Valid);

                            fieldDeviceDataStore.CouplerErrorApplicable = fieldDeviceValue.couplerErrorApplicable;

                            valueFound = true;

                            break;
                        }
                    }

                    // When the device is absent from this entry, only the timestamps of slot count
                    // are written, so every node's time axis matches the sample count. The values
                    // stay as the arrays were created.
                    if (!valueFound)
                    {
                        fieldDeviceDataStore.D_NODE_JITTER_LEVEL.Value[count].timestamp = relativeTimeStamp;
                        fieldDeviceDataStore.D_NODE_NOISE_LEVEL.Value[count].timestamp = relativeTimeStamp;
                        fieldDeviceDataStore.D_NODE_SIGNAL_LEVEL.Value[count].timestamp = relativeTimeStamp;
                        fieldDeviceDataStore.D_NODE_STATUS.Value[count].timestamp = relativeTimeStamp;
                        fieldDeviceDataStore.A_NODE_COUPLER_ERROR.Value[count].timestamp = relativeTimeStamp;
                    }
                }
            }  
        }

        /// <summary>
        /// Configuration, units and quality limits are not sampled over time. They are taken only
        /// from the last entry, which is the most recent state in array order.
        /// </summary>
        private void SetNonDynamicValues(SnapshotEntry[] snapshotEntries)
        {
            // use last snapshot entry
            SnapshotEntry entry = snapshotEntries[snapshotEntries.Length - 1];

            // System
            SetSystemData(entry);
            
            // Segment
            SetSegmentData(entry);

            // Fieldbus Nodes
            SetNodeData(entry);
        }

        /// <summary>
        /// Copies system configuration and state from the last entry, then stores the unit and
        /// quality limits of the primary and secondary supply voltages in Snapshot.Quality.
        /// </summary>
        private void SetSystemData(SnapshotEntry entry)
        {
            // The report's C_ACTUAL_TIME is filled from the entry's D_ACTUAL_TIME field.
            this.Snapshot.System.C_ACTUAL_TIME = entry.System.D_ACTUAL_TIME;
            this.Snapshot.System.C_BOARD_TYPE = entry.System.C_BOARD_TYPE;
            this.Snapshot.System.C_BOARD_RED = entry.System.C_BOARD_RED;
            this.Snapshot.System.C_FIELDBUS_TYPE = entry.System.C_FIELDBUS_TYPE;
            this.Snapshot.System.D_BOARD_RED = entry.System.D_BOARD_RED;
            this.Snapshot.System.D_BOARD_TYPE = entry.System.D_BOARD_TYPE;
            this.Snapshot.System.D_FIELDBUS_TYPE = entry.System.D_FIELDBUS_TYPE;
            this.Snapshot.System.D_LAST_TIME_SYNC = entry.System.D_LAST_TIME_SYNC;
            this.Snapshot.System.D_ST_REV = entry.System.D_ST_REV;
            this.Snapshot.System.TAG = entry.System.TAG;

            this.Snapshot.System.C_TEMP_UNIT = entry.System.C_TEMP_UNIT;

            // Each quality element gets the reading's unit and the limits returned by
            // GetCTComplexQualityLimits on that reading.
            this.Snapshot.Quality.D_U_PWR_PRI.unit = entry.System.D_U_PWR_PRI.Unit;
            this.Snapshot.Quality.D_U_PWR_PRI.Item = entry.System.D_U_PWR_PRI.GetCTComplexQualityLimits();

            this.Snapshot.Quality.D_U_PWR_SEC.unit = entry.System.D_U_PWR_SEC.Unit;
            this.Snapshot.Quality.D_U_PWR_SEC.Item = entry.System.D_U_PWR_SEC.GetCTComplexQualityLimits();
        }

        /// <summary>
        /// Copies segment enable and module type settings from the last entry. It then stores unit
        /// and quality limits for each electrical and signal reading that SetDynamicValues records
        /// with quality.
        /// </summary>
        private void SetSegmentData(SnapshotEntry entry)
        {
            this.Snapshot.Segment.C_H1_ENABLE = entry.Segment.C_H1_ENABLE;
            this.Snapshot.Segment.C_H1_MODULE_TYPE_A = entry.Segment.C_H1_MODULE_TYPE_A;
            this.Snapshot.Segment.C_H1_MODULE_TYPE_B = entry.Segment.C_H1_MODULE_TYPE_B;
            this.Snapshot.Segment.D_H1_MODULE_TYPE_A = entry.Segment.D_H1_MODULE_TYPE_A;
            this.Snapshot.Segment.D_H1_MODULE_TYPE_B = entry.Segment.D_H1_MODULE_TYPE_B;

            this.Snapshot.Quality.D_H1_U.unit = entry.Segment.D_H1_U.Unit;
            this.Snapshot.Quality.D_H1_U.Item = entry.Segment.D_H1_U.GetCTComplexQualityLimits();
            this.Snapshot.Quality.D_H1_I.unit = entry.Segment.D_H1_I.Unit;
            this.Snapshot.Quality.D_H1_I.Item = entry.Segment.D_H1_I.GetCTComplexQualityLimits();
            this.Snapshot.Quality.D_H1_DC_UNBALANCE.unit = entry.Segment.D_H1_DC_UNBALANCE.Unit;
            this.Snapshot.Quality.D_H1_DC_UNBALANCE.Item = entry.Segment.D_H1_DC_UNBALANCE.GetCTComplexQualityLimits();
            this.Snapshot.Quality.D_H1_NOISE_LEVEL.unit = entry.Segment.D_H1_NOISE_LEVEL.Unit;
            this.Snapshot.Quality.D_H1_NOISE_LEVEL.Item = entry.Segment.D_H1_NOISE_LEVEL.GetCTComplexQualityLimits();
            this.Snapshot.Quality.D_H1_JITTER_LEVEL.unit = entry.Segment.D_H1_JITTER_LEVEL.Unit;
            this.Snapshot.Quality.D_H1_JITTER_LEVEL.Item = entry.Segment.D_H1_JITTER_LEVEL.GetCTComplexQualityLimits();
            this.Snapshot.Quality.D_H1_SIGNAL_LEVEL_MIN.unit = entry.Segment.D_H1_SIGNAL_LEVEL_MIN.Unit;
            this.Snapshot.Quality.D_H1_SIGNAL_LEVEL_MIN.Item = entry.Segment.D_H1_SIGNAL_LEVEL_MIN.GetCTComplexQualityLimits();
            this.Snapshot.Quality.D_H1_SIGNAL_LEVEL_MAX.unit = entry.Segment.D_H1_SIGNAL_LEVEL_MAX.Unit;
            this.Snapshot.Quality.D_H1_SIGNAL_LEVEL_MAX.Item = entry.Segment.D_H1_SIGNAL_LEVEL_MAX.GetCTComplexQualityLimits();
        }

        /// <summary>
        /// For each node, looks up the device with the same address in the last entry and copies
        /// its signal-level quality limits and coupler flags. A node whose address is missing from
        /// the last entry keeps its previous quality data.
        /// </summary>
        private void SetNodeData(SnapshotEntry entry)
        {
            foreach (FieldDeviceDataStore fieldDeviceDataStore in this.Snapshot.Segment.Nodes.Fielddevice)
            {
                foreach (FieldDeviceValue fieldDeviceValue in entry.FieldDevices)
                {
                    if (fieldDeviceDataStore.Address == fieldDeviceValue.Address)
                    {
                        fieldDeviceDataStore.Quality.D_NODE_SIGNAL_LEVEL.Item = fieldDeviceValue.D_NODE_SIGNAL_LEVEL.GetCTComplexQualityLimits();
                        fieldDeviceDataStore.Quality.CouplerMREnabled = fieldDeviceValue.CouplerMREnabled;
                        fieldDeviceDataStore.Quality.CouplerOOSEnabled = fieldDeviceValue.CouplerOOSEnabled;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Totals each counter across the whole report. For every entry it adds End minus Start.
        /// Between consecutive entries it also adds the next entry's Start minus this entry's End,
        /// so counts that grew between samples are included. Example: frames 100→200 in entry 1 and
        /// 300→350 in entry 2 give 100 + 100 + 50 = 250.
        /// </summary>
        private void SetStatistics(SnapshotEntry[] snapshotEntries)
        {
            DbC.RequireParameterNotNull(this, snapshotEntries);

            // The totals are reset first so that a repeated call does not add onto earlier
            // results.
            this.Snapshot.Segment.Statistics.D_H1_RECEIVED_FRAMES = 0;
            this.Snapshot.Segment.Statistics.D_H1_CRC_ERRORS = 0;
            this.Snapshot.Segment.Statistics.D_H1_FRAMING_ERRORS = 0;

            this.Snapshot.Segment.Statistics.D_H1_FF_PN_B01 = 0;
            this.Snapshot.Segment.Statistics.D_H1_FF_PN_V_MID = 0;
            this.Snapshot.Segment.Statistics.D_H1_FF_PN_V_MRD = 0;
            this.Snapshot.Segment.Statistics.D_H1_FF_PN_V_ST = 0;

            for (uint count = 0; count < snapshotEntries.Length; count++)
            {
                SnapshotEntry entryA = snapshotEntries[count];

                // The received-frame counter is handled as 32-bit and the others as 16-bit, each
                // unwrapped by its matching helper.
                this.Snapshot.Segment.Statistics.D_H1_RECEIVED_FRAMES += CalcOverflowDiffU32(entryA.Segment.D_H1_RECEIVED_FRAMES_End, entryA.Segment.D_H1_RECEIVED_FRAMES_Start);
                this.Snapshot.Segment.Statistics.D_H1_CRC_ERRORS += CalcOverflowDiffU16(entryA.Segment.D_H1_CRC_ERRORS_End, entryA.Segment.D_H1_CRC_ERRORS_Start);
                this.Snapshot.Segment.Statistics.D_H1_FRAMING_ERRORS += CalcOverflowDiffU16(entryA.Segment.D_H1_FRAMING_ERRORS_End, entryA.Segment.D_H1_FRAMING_ERRORS_Start);

                this.Snapshot.Segment.Statistics.D_H1_FF_PN_B01 += CalcOverflowDiffU16(entryA.Segment.D_H1_FF_PN_B01_End, entryA.Segment.D_H1_FF_PN_B01_Start);
                this.Snapshot.Segment.Statistics.D_H1_FF_PN_V_MID += CalcOverflowDiffU16(entryA.Segment.D_H1_FF_PN_V_MID_End, entryA.Segment.D_H1_FF_PN_V_MID_Start);
                this.Snapshot.Segment.Statistics.D_H1_FF_PN_V_MRD += CalcOverflowDiffU16(entryA.Segment.D_H1_FF_PN_V_MRD_End, entryA.Segment.D_H1_FF_PN_V_MRD_Start);
                this.Snapshot.Segment.Statistics.D_H1_FF_PN_V_ST += CalcOverflowDiffU16(entryA.Segment.D_H1_FF_PN_V_ST_End, entryA.Segment.D_H1_FF_PN_V_ST_Start);
                                
                // Only entries that have a successor contribute a gap term, so N entries give N
                // within-entry terms and N - 1 gap terms.
                if (count + 1 < snapshotEntries.Length)
                {
                    SnapshotEntry entryB = snapshotEntries[count + 1];

                    this.Snapshot.Segment.Statistics.D_H1_RECEIVED_FRAMES += CalcOverflowDiffU32(entryB.Segment.D_H1_RECEIVED_FRAMES_Start, entryA.Segment.D_H1_RECEIVED_FRAMES_End);
                    this.Snapshot.Segment.Statistics.D_H1_CRC_ERRORS += CalcOverflowDiffU16(entryB.Segment.D_H1_CRC_ERRORS_Start, entryA.Segment.D_H1_CRC_ERRORS_End);
                    this.Snapshot.Segment.Statistics.D_H1_FRAMING_ERRORS += CalcOverflowDiffU16(entryB.Segment.D_H1_FRAMING_ERRORS_Start, entryA.Segment.D_H1_FRAMING_ERRORS_End);

                    this.Snapshot.Segment.Statistics.D_H1_FF_PN_B01 += CalcOverflowDiffU16(entryB.Segment.D_H1_FF_PN_B01_Start, entryA.Segment.D_H1_FF_PN_B01_End);
                    this.Snapshot.Segment.Statistics.D_H1_FF_PN_V_MID += CalcOverflowDiffU16(entryB.Segment.D_H1_FF_PN_V_MID_Start, entryA.Segment.D_H1_FF_PN_V_MID_End);
                    this.Snapshot.Segment.Statistics.D_H1_FF_PN_V_MRD += CalcOverflowDiffU16(entryB.Segment.D_H1_FF_PN_V_MRD_Start, entryA.Segment.D_H1_FF_PN_V_MRD_End);
                    this.Snapshot.Segment.Statistics.D_H1_FF_PN_V_ST += CalcOverflowDiffU16(entryB.Segment.D_H1_FF_PN_V_ST_Start, entryA.Segment.D_H1_FF_PN_V_ST_End);
                }
            }
        }

        /// <summary>
        /// Distance from start to value on a 16-bit counter that may have wrapped once. With no
        /// wrap it is the plain difference. Example: start 65530 and value 5 give 65536 + 5 - 65530
        /// = 11.
        /// </summary>
        private static uint CalcOverflowDiffU16(ushort value, ushort start)
        {
            if (start > value)
            {
                return Convert.ToUInt32(0x00010000 + value - start);
            }
            else
            {
                return (uint)value - (uint)start;
            }
        }

        /// <summary>
        /// Distance from start to value on a 32-bit counter that may have wrapped once. Example:
        /// start 4294967290 and value 4 give 4294967296 + 4 - 4294967290 = 10.
        /// </summary>
        private static uint CalcOverflowDiffU32(uint value, uint start)
        {
            if (start > value)
            {
                // The arithmetic is done in long because 0x100000000 does not fit in a uint.
                // Computing it in uint would wrap before the subtraction.
                long result = 0x0000000100000000L + value - start;
                return Convert.ToUInt32(result);
            }
            else
            {
                return value - start;
            }
        }
    }
}
