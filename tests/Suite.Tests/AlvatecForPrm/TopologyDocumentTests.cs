using System;
using System.Linq;
using System.Xml;
using Briririx.AlvatecForPrm.DeviceModel.DataObjectContainer;
using Briririx.DataTypes.ALVATECTopology;
using Xunit;

namespace Suite.Tests.AlvatecForPrm
{
    /// <summary>
    /// The AlvatecForPrm device model's topology (080): the topology document the project builder
    /// writes is mirrored into the ALVATEC topology tree that goes to the ALVATEC server with the PRM
    /// configuration type; inactive ports, ADMs and segments stay out, an ADM's GUID comes from its
    /// PRM id.
    /// </summary>
    public class TopologyDocumentTests
    {
        [Fact]
        public void TheTopologyDocumentBecomesTheTreeWithoutItsInactiveParts()
        {
            AlvatecForPrmTopologyContainer container = new AlvatecForPrmTopologyContainer();
            container.Decorate(string.Empty, false, null, false);

            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<Topology><ALVATEC>" +
                "<Port Tag='P1' Address='COM3'>" +
                "<ADM Tag='A1' Address='1' PrmId='2042'><Segment Tag='S1' Address='1'><DeviceTag Tag='FT-101' Address='20' FFDeviceInfo='0001a10401' /></Segment>" +
                "<Segment Tag='S3' Address='3' Active='False' /></ADM>" +
                "<ADM Tag='A2' Address='2' PrmId='1001'><Segment Tag='S2' Address='2' Active='false' /></ADM></Port>" +
                "<Port Tag='P2' Address='COM4' Active='false'><ADM Tag='A3' Address='1' PrmId='1002'><Segment Tag='S4' Address='1' /></ADM></Port>" +
                "</ALVATEC></Topology>");
            container.XmlTopologyDocument.Value = doc;

            TEAlvatec tree = container.Tree.Value;
            Assert.Equal(global::AlleLix.ConfigType.Prm, tree.GetALVATECConfiguration().ConfigType);
            TEPort port = tree.Ports.Single();
            Assert.Equal("COM3", port.Address.CombinedAddress);
            TEAdm adm = port.ADMs.Single();
            Assert.Equal(new Guid("00000000-0000-0000-0001-000000000042"), adm.Id);
            Assert.Equal("S1", adm.Segments[0].Tag);
            Assert.Equal("FT-101", adm.Segments[0].Nodes.Single().Tag);
            Assert.NotEqual("S3", adm.Segments[2].Tag);
        }
    }
}
