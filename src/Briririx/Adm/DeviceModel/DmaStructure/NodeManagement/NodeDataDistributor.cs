/*
 * Distributes node records received for one segment into that segment's node lists, matching
 * entries by node address. Measured data goes to the matching configured and unconfigured entries,
 * while alarm data goes only to the configured one. Each entry receives data only if it has
 * subscribed to that kind. Copying requires the record to be source synchronized;
 * ResetDeviceSynchronized clears that state, and the assert methods check that it is cleared.
 */
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;
using Briririx.Adm.DeviceModel.Container.DmaSegment;
using Briririx.Adm.DeviceModel.DataObjects;

namespace Briririx.Adm.DeviceModel.DmaStructure.NodeManagement
{
    public class NodeDataDistributor
    {
        /// <summary>
        /// Segment whose CONFIGURED_NODES_LIST and UNCONFIGURED_NODES_LIST are searched and
        /// written. Each list must hold at least 32 entries, because the lookups index slots 0 to
        /// 31.
        /// </summary>
        private readonly SegmentOnlineDeviceModelContainer _segment;

        public NodeDataDistributor(SegmentOnlineDeviceModelContainer segment)
        {
            _segment = segment;
        }

        /// <summary>
        /// The overloads for both record types check that a record is no longer synchronized with
        /// the source, for use after ResetDeviceSynchronized.
        /// </summary>
        public void AssertTargetsNotDeviceSynchronized(NodeDataRecordDataObject nodeData)
        {
            DbC.Assert(this, !nodeData.IsSourceSynchronized, "Node data is device synchronized although it should not be");
        }

        public void AssertTargetsNotDeviceSynchronized(NodeAlarmDataRecordDataObject nodeData)
        {
            DbC.Assert(this, !nodeData.IsSourceSynchronized, "Node data is device synchronized although it should not be");
        }

        /// <summary>
        /// Clears RecordIsSourceSynchronized; the assert overloads above then expect
        /// IsSourceSynchronized to read false.
        /// </summary>
        public void ResetDeviceSynchronized(NodeDataRecordDataObject nodeData)
        {
            nodeData.RecordIsSourceSynchronized = false;
        }

        public void ResetDeviceSynchronized(NodeAlarmDataRecordDataObject nodeAlarmData)
        {
            nodeAlarmData.RecordIsSourceSynchronized = false;
        }

        /// <summary>
        /// The address is passed in separately and is the only one used for matching. An address
        /// with no valid configured entry is ignored.
        /// </summary>
        public void CopyValues(NodeAlarmDataRecordDataObject nodeAlarmData, byte address)
        {
            DbC.RequireParameterNotNull(this, nodeAlarmData);
            DbC.Require(this, nodeAlarmData.IsSourceSynchronized, "Cannot CopyValues if they are not sourceSynchronized");

            // copy values of this node to configured nodes list, if address exists
            {
                int idx = FindNodeInConfiguredNodesList(address);
                if (idx >= 0)
                {
                    DbC.Assert(this, idx <= 32, "Invalid node index: " + idx);

                    // copy values to current block section
                    if (_segment.Nodes.CONFIGURED_NODES_LIST[idx].IsAlarmDataSubscribed)
                        _segment.Nodes.CONFIGURED_NODES_LIST[idx].SetAlarmData(nodeAlarmData);
                }
            }
        }

        /// <summary>
        /// Example: a record for address 12 that matches valid configured slot 3 and no
        /// unconfigured slot reaches only slot 3, and only if that entry subscribes to measured
        /// data.
        /// </summary>
        public void CopyValues(NodeDataRecordDataObject nodeData)
        {
            DbC.RequireParameterNotNull(this, nodeData);
            DbC.Require(this, nodeData.IsSourceSynchronized, "Cannot CopyValues if they are not sourceSynchronized");

            // copy values of this node to configured nodes list, if address exists
            {
                int idx = FindNodeInConfiguredNodesList(nodeData.D_NODE_ADDRESS.Value);
                if (idx >= 0)
                {
                    DbC.Assert(this, idx <= 32, "Invalid node index: " + idx);

                    // copy values to current block section
                    if (_segment.Nodes.CONFIGURED_NODES_LIST[idx].IsMeasuredDataSubscribed)
                        _segment.Nodes.CONFIGURED_NODES_LIST[idx].SetMeasuredData(nodeData);
                }
            }

            // copy values of this node to unconfigured nodes list, if address exists
            {
                // The unconfigured list is searched independently, so an address valid in both
                // lists updates both entries.
                int idx = FindNodeInUnconfiguredNodesList(nodeData.D_NODE_ADDRESS.Value);
                if (idx >= 0)
                {
                    DbC.Assert(this, (idx >= 0) && (idx <= 32), "Invalid node index: " + idx);

                    // copy values to current block section
                    if (_segment.Nodes.UNCONFIGURED_NODES_LIST[idx].IsMeasuredDataSubscribed)
                        _segment.Nodes.UNCONFIGURED_NODES_LIST[idx].SetMeasuredData(nodeData);
                }
            }
        }

        /// <summary>
        /// Returns the index in the configured nodes list, or -1 if not found.
        /// </summary>
        private int FindNodeInConfiguredNodesList(byte address)
        {
            // Scans all 32 slots and skips entries whose IsListEntryValid is false even if their
            // address matches; the first valid match wins.
            for (int i = 0; i < 32; ++i)
            {
                DmaNodeOnlineDeviceModelConfigured node = _segment.Nodes.CONFIGURED_NODES_LIST[i];
                if (node.IsListEntryValid.Value && node.General.Address.ADDRESS.Value == address)
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// Returns the index in the unconfigured nodes list, or -1 if not found.
        /// </summary>
        private int FindNodeInUnconfiguredNodesList(byte address)
        {
            // Same scan as above, over the unconfigured list.
            for (int i = 0; i < 32; ++i)
            {
                DmaNodeOnlineUnconfigured node = _segment.Nodes.UNCONFIGURED_NODES_LIST[i];
                if (node.IsListEntryValid.Value && node.General.Address.ADDRESS.Value == address)
                    return i;
            }

            return -1;
        }
    }
}
