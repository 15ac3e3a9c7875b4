using System;

namespace Briririx.DataTypes
{
    /// <summary>
    /// An entry of an ADM segment's nodes short list: a configured or detected node with its
    /// address, status, index in the configured (or unconfigured) nodes list, tag and
    /// diagnostic state.
    /// </summary>
    [Serializable]
    public class NodesShortListItem : ICloneable
    {
        public byte ADDRESS;
        public NodeStatus STATUS;
        public int INDEX;
        public string TAG;
        public int DiagState;

        public NodesShortListItem(byte address, NodeStatus status, int index)
        {
            ADDRESS = address;
            STATUS = status;
            INDEX = index;
        }

        /// <summary>A configured node, before anything of it is detected.</summary>
        public NodesShortListItem(ConfiguredNodesListDeviceItem item)
            : this(item.ADDRESS, new NodeStatus(NodeStatus.NodeStateEnum.ConfiguredNodeAddressSet), item.INDEX)
        {
        }

        /// <summary>A detected node; index is its place in the unconfigured nodes list (-1 if configured).</summary>
        public NodesShortListItem(NodeRefListItem item, int index)
            : this(item.ADDRESS, item.STATUS, index)
        {
        }

        public object Clone()
        {
            var clone = new NodesShortListItem(ADDRESS, STATUS, INDEX);
            clone.TAG = TAG;
            clone.DiagState = DiagState;
            return clone;
        }
    }
}
