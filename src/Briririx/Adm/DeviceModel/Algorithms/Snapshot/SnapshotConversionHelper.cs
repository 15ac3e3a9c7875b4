using System.Collections;
using System.Text.RegularExpressions;

using Briririx.Adm.DeviceModel.Container.DmaSegment;
using Briririx.Adm.DeviceModel.Snapshot;
using Briririx.DataTypes;
using Briririx.DataTypes.Snapshot;
using Briririx.DataTypes.Snapshot.DataStore;
using Briririx.Services.Snapshot.Converter;

using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.Logging;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.Adm.DeviceModel.Algorithms.Snapshot
{
    /// <summary>
    /// Snapshot conversion helper class
    /// </summary>
    internal static class SnapshotConversionHelper
    {
        /// <summary>
        /// Initialize a segment Snapshot storage
        /// </summary>
        /// <param name="snapshotItem"> The snapshots to distribute to the segments </param>
        /// <param name="segment"> The snapshot storages of the segments </param>
        /// <param name="resourceManager"> The resource manager used to obtain strings to be displayed </param>
        public static void InitializeSnapshotSegmentStorage(SnapshotItemsList snapshotItem, ISnapshotSegmentStorage[] segment, IResourceManager resourceManager)
        {
            // Segment numbers in the snapshot list are one-based, so segIndex 0 looks up segment
            // 1.
            for (int segIndex = 0; segIndex < segment.Length; segIndex++)
            {
                // A segment with no snapshots is skipped and keeps whatever Reports and ReportList
                // it already held.
                if (snapshotItem.ContainsSnapshotsForSegment(segIndex + 1))
                {
                    // Conversion for SnapshotItemsList
                    SnapshotItem[] snapshotItems = snapshotItem.GetSnapshotsForSegment(segIndex + 1);
                    ArrayList snapshotListItems = new ArrayList();
                    foreach (SnapshotItem snapshotListItem in snapshotItems)
                    {
                        snapshotListItems.Add(SnapshotConverter.CreateSnapshotListItem(snapshotListItem, resourceManager));
                    }

                    // set snapshot list entries
                    segment[segIndex].Reports.Value = snapshotItems;
                    // Reports and ReportList are filled from the same array in the same order, so
                    // entry i of one matches entry i of the other.
                    segment[segIndex].ReportList.Value = snapshotListItems.ToArray(typeof(SnapshotListItem)) as SnapshotListItem[];
                }
            }
        }

        /// <summary>
        /// Check to see if the snapshot was created for auto commissioning. If it 
        /// is a commissioning snapshot, set the commissioning date attribute.
        /// FPOS 23600
        /// </summary>
        /// <param name="root"> The deserialized logging root holding one or more snapshots </param>
        /// <param name="segment"> The segment containers to update </param>
        public static void CheckForCommissioning(DMALoggingRoot root, SegmentOfflineDeviceModelContainer[] segment)
        {
            // Both arguments must be non-null; an empty segment array passes here and then has
            // every segment index rejected below.
            DbC.RequireParameterNotNull(typeof(SnapshotConversionHelper), root, segment);

            // The root holds either a collection of snapshots or a single report; any other item
            // type is ignored without a log entry.
            if (root.Item is DMALoggingRootSnapshotCollection)
            {
                // get item from the collection in the deserialized root collection element
                DMALoggingRootSnapshotCollection collection = root.Item as DMALoggingRootSnapshotCollection;
                // A collection with no Snapshot array counts as nothing to check, not as an error.
                if (collection.Snapshot == null)
                {
                    return;
                }

                foreach (CTDMALoggingReport report in collection.Snapshot)
                {
                    // Reports are checked in collection order, but the date test keeps only the
                    // latest wizard snapshot per segment whatever the order.
                    CheckForCommissioning(report, segment);
                }
            }
            else if (root.Item is CTDMALoggingReport)
            {
                CheckForCommissioning(root.Item as CTDMALoggingReport, segment);
            }
        }

        /// <summary>
        /// Check to see if the snapshot was created for auto commissioning. If it 
        /// is a commissioning snapshot, set the commissioning date attribute.
        /// FPOS 23600
        /// </summary>
        /// <param name="report"> The snapshot report to check </param>
        /// <param name="segment"> The segment containers to update </param>
        public static void CheckForCommissioning(CTDMALoggingReport report, SegmentOfflineDeviceModelContainer[] segment)
        {
            DbC.RequireParameterNotNull(typeof(SnapshotConversionHelper), report, segment);

            SnapshotDataStore dataStore = new SnapshotDataStore(report);
            // Only a description containing the wizard's fixed text counts as a commissioning run;
            // the pattern has no regex special characters, so this acts as a plain substring test.
            if (Regex.IsMatch(dataStore.Description, "Automatically generated Snapshot from Commissioning Wizard"))
            {
                // Segment.Nr is one-based, so for example segment number 3 gives index 2.
                int segmentIndex = System.Convert.ToInt32(dataStore.Segment.Nr) - 1;
                // An out-of-range number, such as 0 or one above the array length, is logged and
                // the report is skipped rather than thrown.
                if (segmentIndex < 0 || segmentIndex > segment.Length - 1)
                {
                    Log.Warn(typeof(SnapshotConversionHelper), "Snapshot (ID:" + dataStore.Id.ToString() + "): Invalid Segment index " + segmentIndex.ToString());
                    return;
                }

                System.DateTime commissioningDate = segment[segmentIndex].General.RAW_DATA.COMMISSIONING_DATE.Value;
                // A wizard snapshot replaces the stored date only when it started strictly later,
                // so an older or equal one leaves the current baseline in place.
                if (System.DateTime.Compare(dataStore.StartTime, commissioningDate) > 0)
                {
                    // The stored date is the start time converted to local time, while the
                    // comparison above used dataStore.StartTime.
                    System.DateTime snapshotStart = SnapshotReader.ConvertToLocalTime(dataStore.SerializableReport.StartTime);
                    segment[segmentIndex].General.RAW_DATA.COMMISSIONING_DATE.VariantValue = new DateTimeValue(snapshotStart);

                    // The commissioning flag is set before serializing so that the stored baseline
                    // report carries it.
                    dataStore.IsCommissioningRun = true;
                    segment[segmentIndex].MeasuredData.BaselineReport.VariantValue = new StringValue(SnapshotReader.Serialize(dataStore.SerializableReport));
                    Log.Debug(typeof(SnapshotConversionHelper), "Set Snapshot (ID:" + dataStore.Id.ToString() + ") as Baseline Report for Segment " + dataStore.Segment.Nr);
                }
            }
        }
    }
}
