using System;

namespace Briririx.DataTypes
{
    /// <summary>
    /// A node status word as read from the device.
    /// </summary>
    [Serializable]
    public class NodeStatusDevice : NodeStatus
    {
        public NodeStatusDevice(ushort value) : base(value)
        {
        }

        public NodeStatusDevice(NodeStateEnum flags) : base(flags)
        {
        }
    }
}
