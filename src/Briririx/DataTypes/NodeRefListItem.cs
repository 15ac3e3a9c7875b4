using System;

namespace Briririx.DataTypes
{
    /// <summary>
    /// An entry of an ADM segment's node reference list: a node address and its status.
    /// </summary>
    [Serializable]
    public class NodeRefListItem : ICloneable
    {
        public byte ADDRESS;
        public NodeStatus STATUS;

        public NodeRefListItem(byte address, NodeStatus status)
        {
            ADDRESS = address;
            STATUS = status;
        }

        public object Clone()
        {
            return new NodeRefListItem(ADDRESS, STATUS);
        }
    }
}
