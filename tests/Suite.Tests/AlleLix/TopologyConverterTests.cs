/*
 * Checks the AlleLix topology conversion. A config document is read into an ALVATECConfig, written
 * back with CreateALVATECFile and read again to the same tag and module address. A config without
 * its tag is refused with ArgumentException, and NeighboursNet.FromHessian gives null when a
 * gateway entry is cut short.
 */
using System;
using System.Xml;
using AlleLix;
using Xunit;

namespace Suite.Tests.AlleLix
{
    public class TopologyConverterTests
    {
        private const string Config =
            "<config><tagALVATEC>PLANT-A</tagALVATEC><nConfigType>0</nConfigType><pArrConfig>" +
            "<item><portHandle><name>COM1</name><tag>PORT-1</tag></portHandle>" +
            "<dmaHandle><dmaAddress>3</dmaAddress><tag>DMA-3</tag><tagSeg1>S1</tagSeg1><tagSeg2>S2</tagSeg2><tagSeg3>S3</tagSeg3><tagSeg4>S4</tagSeg4></dmaHandle>" +
            "<dmaHandle><dmaAddress>0</dmaAddress></dmaHandle>" +
            "</item></pArrConfig></config>";

        [Fact]
        public void ConfigXmlIsReadAndWrittenBack()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(Config);
            // The sample holds one port with two DMA entries; the port's list keeps only the one
            // at address 3.
            ALVATECConfig cfg = TopologyConverter.CreateALVATECConfigFromFile(doc);

            Assert.Equal("PLANT-A", cfg.AlvatecTag.Trim());
            Assert.Single(cfg.Config);
            // the DMA at address 0 is skipped
            Assert.Single(cfg.Config[0].Dmas);

            // The round trip compares the untrimmed tag and the first module's address, so writing
            // and reading again must preserve both exactly.
            ALVATECConfig again = TopologyConverter.CreateALVATECConfigFromFile(TopologyConverter.CreateALVATECFile(cfg));
            Assert.Equal(cfg.AlvatecTag, again.AlvatecTag);
            Assert.Equal(cfg.Config[0].Dmas[0].DmaAddress, again.Config[0].Dmas[0].DmaAddress);
        }

        [Fact]
        public void ConfigWithoutAlvatecTagIsRefused()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<config><pArrConfig/></config>");
            Assert.Throws<ArgumentException>(() => TopologyConverter.CreateALVATECConfigFromFile(doc));
        }

        [Fact]
        public void NeighboursWithATruncatedGatewayEntryGiveNull()
        {
            byte[] whole = { 0, 0, 0, 0, 0, 0, 0, 1, 0, 3, 0, 4, 127, 0, 0, 2, 0, 0, 0, 0 };
            // The full array parses and its first gateway carries the expected address; the longer
            // array fails as a whole, giving null rather than a partial result.
            Assert.Equal(0x7F000002u, NeighboursNet.FromHessian(whole).DiagGateways[0].Ipv4address);
            // a second gateway announced, whose address breaks off after two bytes
            byte[] truncated = { 0, 0, 0, 0, 0, 0, 0, 2, 0, 3, 0, 4, 127, 0, 0, 2, 0, 0, 0, 0, 0, 3, 0, 4, 127, 0 };
            Assert.Null(NeighboursNet.FromHessian(truncated));
        }
    }
}
