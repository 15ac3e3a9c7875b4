using System.Reflection;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using Jigfdt.Fdt100;
using PrireLin.Frameworks.BaseModules;
using Xunit;

namespace Suite.Tests.AlvatecForPrm
{
    /// <summary>
    /// The PRM id of a child ADM as the FDT adapter's topology port (082) writes it on the device
    /// model's offline port (its DeviceModelOfflineDataset): the device model finds the ADM in its
    /// PRM topology and the adapter reads the ADM's tag, address and segment tags back on the same port.
    /// A child ADM whose PRM id (bus address) the frame sets tells the frame, which tells the parent's
    /// topology port: the adapter writes the ADM those tags.
    /// </summary>
    public class PrmChildTests
    {
        [Fact]
        public void APrmIdWrittenOnTheOfflinePortSelectsTheAdmOfThePrmTopology()
        {
            FdtFrame.Frame frame = new FdtFrame.Frame();
            IDtm prm = frame.CreateDtm("ZalraTix.AlvatecForPrm");
            Assert.True(frame.AddNode("FdtFrame_1", prm, null, "ZalraTix.AlvatecForPrm"));
            try
            {
                DeviceApplication application = (DeviceApplication)typeof(DTMTransparentProxyBase).GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(prm);
                global::Briririx.AlvatecForPrm.DeviceModel.StaticMainPort deviceModel = (global::Briririx.AlvatecForPrm.DeviceModel.StaticMainPort)application.GetModule("DeviceModel").MainPort;
                System.Xml.XmlDocument topology = new System.Xml.XmlDocument();
                topology.LoadXml("<Topology><ALVATEC><Port Address='COM4' Tag='P-NORTH'><ADM Address='7' Tag='ADM-7' PrmId='1005'>" +
                    "<Segment Address='1' Tag='S1'/></ADM></Port></ALVATEC></Topology>");
                deviceModel.AlvatecDatasetPrm.Topology.XmlTopologyDocument.Value = topology;
                OfflinePortBase port = (OfflinePortBase)application.GetModule("DeviceModel").GetPort("OfflineGui");
                port.FindSessionDataObject("PrmId").VariantValue = new global::BrinoLin.BasicDataTypes.U32Value(2005);
                Assert.Equal("ADM-7", port.FindSessionDataObject("AdmInformation.PrmDmaTag").VariantValue.BoxedValue);
                Assert.Equal((byte)7, port.FindSessionDataObject("AdmInformation.PrmDmaAddress").VariantValue.BoxedValue);
                Assert.Equal("S1", port.FindSessionDataObject("AdmInformation.PrmDmaSegment[0].Tag").VariantValue.BoxedValue);
                Assert.Equal("COM4", deviceModel.AlvatecDatasetPrm.AdmInformation.PrmPortAddress.Value);
            }
            finally
            {
                frame.ReleaseAll();
            }
        }

        [Fact]
        public void AChildAdmsNewPrmIdBringsItTheTagsOfThePrmTopologyWhileInRange()
        {
            FdtFrame.Frame frame = new FdtFrame.Frame();
            IDtm prm = frame.CreateDtm("ZalraTix.AlvatecForPrm");
            Assert.True(frame.AddNode("FdtFrame_1", prm, null, "ZalraTix.AlvatecForPrm"));
            try
            {
                DeviceApplication application = (DeviceApplication)typeof(DTMTransparentProxyBase).GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(prm);
                System.Xml.XmlDocument topology = new System.Xml.XmlDocument();
                topology.LoadXml("<Topology><ALVATEC><Port Address='COM4' Tag='P-NORTH'><ADM Address='7' Tag='ADM-7' PrmId='1005'>" +
                    "<Segment Address='2' Tag='S2'/></ADM></Port></ALVATEC></Topology>");
                ((global::Briririx.AlvatecForPrm.DeviceModel.StaticMainPort)application.GetModule("DeviceModel").MainPort).AlvatecDatasetPrm.Topology.XmlTopologyDocument.Value = topology;
                Assert.True(frame.AddChild("FdtFrame_1", "DMEMain.GenericFDTMain", "FdtFrame_2"));
                Assert.True(frame.SetAddress("FdtFrame_2", "2005"));
                string parameters = ((IDtm)frame.GetDtmForSystemTag("FdtFrame_2")).GetParameters(string.Empty);
                frame.ReleaseDtmForSystemTag("FdtFrame_2");
                Assert.Contains("tag=\"ADM-7\" busAddress=\"2005\"", parameters);
                Assert.Contains("name=\"Segment2Tag\" dataType=\"ascii\" value=\"S2\"", parameters);
                // an id out of 1000..4999 is refused, though its last three digits name the same ADM
                Assert.True(frame.SetAddress("FdtFrame_2", "5005"));
                parameters = ((IDtm)frame.GetDtmForSystemTag("FdtFrame_2")).GetParameters(string.Empty);
                frame.ReleaseDtmForSystemTag("FdtFrame_2");
                Assert.Contains("tag=\"InvalidPrmId\" busAddress=\"5005\"", parameters);
            }
            finally
            {
                frame.ReleaseAll();
            }
        }
    }
}
