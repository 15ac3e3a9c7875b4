using AlleLix;

namespace Briririx.Alvatec.DeviceModel.Structure.Containers
{
    /// <summary>
    /// A part of a segment's node configuration (the answer to MEI 154): MEI data
    /// [3, segment, first node, count, count node entries of 16 bits (big endian)], whose bit 0
    /// enables the node's coupler error alarm.
    /// </summary>
    public class NodeConfigDataReadRes
    {
        /// <summary>The alarm settings of one node.</summary>
        public class NodeConfiguration
        {
            public NodeConfiguration(ushort flags)
            {
                AC_NODE_COUPLER_ERROR_Error_Enabled = (flags & 0x0001) != 0;
            }

            public bool AC_NODE_COUPLER_ERROR_Error_Enabled { get; private set; }
        }

        public NodeConfigDataReadRes(MBReadEncapsulatedRes response)
        {
            byte[] data = response.MeiData ?? new byte[0];
            int count = data.Length < 4 ? 0 : System.Math.Min(data[3], (data.Length - 4) / 2);
            NodeConfig = new NodeConfiguration[count];
            for (int i = 0; i < count; i++)
                NodeConfig[i] = new NodeConfiguration((ushort)((data[4 + 2 * i] << 8) | data[5 + 2 * i]));
        }

        public NodeConfiguration[] NodeConfig { get; private set; }
    }
}
