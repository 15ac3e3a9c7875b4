/*
 * Session form of the snapshot container, adding system, segment and oscilloscope subtrees.
 * Connect and disconnect indications set the inherited Disconnected flag and reset source
 * synchronization for both the system and the segment. When the inherited Snapshot string changes,
 * CopySnapshotToSession deserializes it. It then overwrites the field device info with
 * NodesTagList and copies the system, segment and field device values into the session.
 */
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

using Briririx.DataTypes;
using Briririx.DataTypes.Snapshot;
using Briririx.DataTypes.Snapshot.DataStore;
using Briririx.Services.Snapshot;
using Briririx.Adm.DeviceModel.Snapshot;
using Briririx.Adm.DeviceModel.DataObjects;


namespace Briririx.Fdh1.DeviceModel.Snapshot
{
    public class Fdh1SnapshotSessionContainer : Fdh1SnapshotDeviceModelContainer
    {

        public SnapshotSystemContainer System;

        public Fdh1SnapshotSegment Segment;

        public SnapshotOscilloscopeContainer SnapshotOscilloscope;

        /// <summary>
        /// This list is read when a snapshot is copied, so it must be assigned before the Snapshot
        /// string is written.
        /// </summary>
        public FieldDeviceTagInfoList NodesTagList { get; set; }

        public void ConnectedIndication()
        {
            this.Disconnected.Value = false;
            SnapshotSystemHelper.ResetSourceSynchronized(this.System, this.Segment);
        }

        public void DisconnectedIndication()
        {
            this.Disconnected.Value = true;
            SnapshotSystemHelper.ResetSourceSynchronized(this.System, this.Segment);
        }

        public void CopySnapshotToSession(object sender)
        {
            // An empty snapshot string leaves the session values unchanged.
            if (this.Snapshot.Value.Length > 0)
            {
                SnapshotDataStore diagnosisDataStore = Fdh1SnapshotHelper.DeserializeSnapshotStore(this.Snapshot.Value);
                // The field device info in the deserialized store is replaced by the current
                // NodesTagList before any values are copied.
                diagnosisDataStore.ReplaceFieldDeviceInfo(NodesTagList);
                // The system data is copied first, then the segment data, then the field device
                // values. All three calls use the same two flags.
                SnapshotSystemHelper.CopySnapshotDataToSession(diagnosisDataStore, this.System, false, true);
                SnapshotSystemHelper.CopySnapshotSegmentDataToSession(diagnosisDataStore, this.Segment, false, true);
                SnapshotSystemHelper.CopyFieldDeviceValues(diagnosisDataStore, this.Segment, false, true);
            }
        }

    }
}
