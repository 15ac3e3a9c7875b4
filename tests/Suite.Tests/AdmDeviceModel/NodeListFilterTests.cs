using Briririx.Adm.DeviceModel.Filters;
using Briririx.DataTypes;
using BrinoLin.BasicDataTypes;
using Xunit;

namespace Suite.Tests.AdmDeviceModel
{
    /// <summary>
    /// The node lists an ADM segment reads from the device (010's filters): the configured nodes
    /// (address, then index and "in reference list" flag in one byte) and the node reference list
    /// (address and a big-endian status word), each read into items and written back unchanged.
    /// </summary>
    public class NodeListFilterTests
    {
        [Fact]
        public void ConfiguredNodesAreReadAndWrittenAsTwoBytesEach()
        {
            ByteArrayToConfiguredNodesList filter = new ByteArrayToConfiguredNodesList();
            byte[] device = { 0x05, 0x83, 0x11, 0x1F };

            ConfiguredNodesListDeviceItem[] nodes =
                ((GenericListValue<ConfiguredNodesListDeviceItem>)filter.Forward(new ByteArrayValue(device, false))).Value;

            Assert.Equal(2, nodes.Length);
            Assert.Equal((byte)0x05, nodes[0].ADDRESS);
            Assert.Equal((byte)3, nodes[0].INDEX);
            Assert.True(nodes[0].IsInNodeRefList);
            Assert.Equal((byte)0x11, nodes[1].ADDRESS);
            Assert.Equal((byte)31, nodes[1].INDEX);
            Assert.False(nodes[1].IsInNodeRefList);

            Assert.Equal(device, ((ByteArrayValue)filter.Reverse(new GenericListValue<ConfiguredNodesListDeviceItem>(nodes))).Value);
        }

        [Fact]
        public void NodeReferenceListKeepsTheStatusWord()
        {
            ByteArrayToNodeRefList filter = new ByteArrayToNodeRefList();
            byte[] device = { 0x14, 0x12, 0x34, 0x15, 0x00, 0x41 };

            NodeRefListItem[] nodes = ((GenericListValue<NodeRefListItem>)filter.Forward(new ByteArrayValue(device, false))).Value;

            Assert.Equal(2, nodes.Length);
            Assert.Equal((byte)0x14, nodes[0].ADDRESS);
            Assert.IsType<NodeStatusDevice>(nodes[0].STATUS);
            Assert.Equal((ushort)0x1234, nodes[0].STATUS.Value);
            Assert.Equal((byte)0x15, nodes[1].ADDRESS);
            Assert.Equal((ushort)0x0041, nodes[1].STATUS.Value);

            Assert.Equal(device, ((ByteArrayValue)filter.Reverse(new GenericListValue<NodeRefListItem>(nodes))).Value);
        }
    }
}
