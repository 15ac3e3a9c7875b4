using System;
using System.Xml.Serialization;
using Briririx.DataTypes.Snapshot;
using Briririx.DataTypes.Snapshot.DataStore;
using Briririx.DataTypes;
using Briririx.Services;

namespace Briririx.Services.Snapshot
{
    /// <summary>
    /// Converter from and to FDH1 structures.
    /// </summary>
    public abstract class Fdh1SnapshotHelper
    {
        #region Create empty report

        /// <summary>
        /// Initializes a snapshot store with default filled values. And a certain UUID.
        /// </summary>
        /// <param name="fieldbusType">The fieldbus type of this store.</param>
        /// <param name="label">The label of this store.</param>
        /// <param name="uuid">The UUID of this store.</param>
        /// <returns>Initialized snap shot store.</returns>
        public static SnapshotDataStore CreateEmptyDatastore(FieldbusTypeEnum fieldbusType, string label, Guid uuid)
        {
            SnapshotDataStore d = new SnapshotDataStore();

            // Label, id and revision.
            d.Segment.TAG = label;
            d.Id = Guid.NewGuid();
            d.IsBaselineReport = (uuid == Fdh1Const.CustomizedSegmentUuid);
            d.IsCommissioningRun = false;
            d.Revision = 0;

            // Set UUID.
            d.Segment.Id = uuid;

            // Set fieldbus type.
            d.System.C_FIELDBUS_TYPE = fieldbusType;

            // Set topology.
            d.TopologyInfo = new TopologyInformation();
            d.TopologyInfo.IgnoreTopology = true;
            d.TopologyInfo.CableType = 0;
            d.TopologyInfo.MeasurePosition = (uuid == Fdh1Const.UnspecificSegmentUuid) ? 255 : 0;
            d.TopologyInfo.NumberOfFieldBarriers = 1;
            d.TopologyInfo.PowerSupply = 6;
            d.TopologyInfo.TrunkLengthMeters = 200;
            d.TopologyInfo.TrunkResistance = 44;
            d.TopologyInfo.FieldBarrierType = 0;
            d.TopologyInfo.SurgeProtectorAttached = true;

            d.CommissionedLimits.Segment.C_H1_U = DataStoreHelper.ToCTComplexQualityLimits(11, 31, 0, 0, false, false, 0, 0, true, true, 9, 32, true);
            d.CommissionedLimits.Segment.C_H1_DC_UNBALANCE = DataStoreHelper.ToCTComplexQualityLimits(-60, 60, 0, 0, false, false, 0, 0, true, true, -100, 100, true);
            d.CommissionedLimits.Segment.C_H1_SIGNAL_LEVEL_MIN = DataStoreHelper.ToCTComplexQualityLimits(400, 0, 0, 0, false, false, 0, 0, true, false, 100, 2200, true);
            d.CommissionedLimits.Segment.C_H1_SIGNAL_LEVEL_MAX = DataStoreHelper.ToCTComplexQualityLimits(0, 1200, 0, 0, false, false, 0, 0, false, true, 100, 2200, true);
            d.CommissionedLimits.Segment.C_H1_NOISE_LEVEL = DataStoreHelper.ToCTComplexQualityLimits(0, 50, 0, 0, false, false, 0, 0, false, true, 0, 1000, true);
            d.CommissionedLimits.Segment.C_H1_JITTER_LEVEL = DataStoreHelper.ToCTComplexQualityLimits(0, 2.4, 0, 0, false, false, 0, 0, false, true, 0, 7, true);
            d.CommissionedLimits.Segment.COUPLER_DETECTION_MR_ENABLED = true;
            d.CommissionedLimits.Segment.COUPLER_DETECTION_OOS_ENABLED = true;

            // Return filled datastore.
            return d;
        }

        #endregion

        #region Serialize / Deserialize

        /// <summary>
        /// Deserializes serializable snapshot report to snapshot store.
        /// </summary>
        /// <param name="serializedSnapshot">Serialized snapshot data to be deserialized.</param>
        /// <returns>Deserialized snapshot store.</returns>
        public static SnapshotDataStore DeserializeSnapshotStore(string serializedSnapshot)
        {
            DMALoggingRoot root = SnapshotReader.Deserialize(serializedSnapshot);
            return new SnapshotDataStore(root.Item as CTDMALoggingReport);
        }

        /// <summary>
        /// Serialize snapshot store to serializable snapshot report.
        /// </summary>
        /// <param name="snapshotStore">The snapshot store to be converted.</param>
        /// <returns>Serialized snapshot store.</returns>
        public static string SerializeSnapshotStore(SnapshotDataStore snapshotStore)
        {
            return SnapshotReader.Serialize(snapshotStore.SerializableReport);
        }

        #endregion
    }
}
