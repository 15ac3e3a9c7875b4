using System.Xml;
using Briririx.ZenraFenComm.DeviceModel.Structure;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using PrireLin.Frameworks.FdtParametersAdapter;
using Xunit;

namespace Suite.Tests.ZenraFenComm
{
    /// <summary>
    /// The ZenraFenComm FDT adapter module (048) in a device application: the tag the frame sets as
    /// the DTM's parameter reaches the device model's Settings.Tag, and the device model's tag is
    /// what the frame reads back in the DtmDevice node.
    /// </summary>
    public class FdtAdapterTests
    {
        [Fact]
        public void FrameTagIsMappedToAndFromTheDeviceModel()
        {
            XmlDocument configuration = new XmlDocument();
            configuration.LoadXml("<DeviceApplication><Module instance='FdtAdapter' name='Briririx.ZenraFenComm.FdtAdapter' /></DeviceApplication>");
            using (DeviceApplication application = DeviceApplication.Load(configuration))
            {
                Assert.True(application.Start().IsSuccess());
                StaticMainPortBase adapter = (StaticMainPortBase)application.GetModule("FdtAdapter").MainPort;
                SystemOfflineDeviceModel deviceModel = (SystemOfflineDeviceModel)new global::Briririx.ZenraFenComm.DeviceModel.Dataset().DataObjectContainer;

                Assert.True(adapter.SetParameters(new XmlDocument(), "TT-101").IsSuccess());
                adapter.UpdateDeviceModel(deviceModel);
                Assert.Equal("TT-101", deviceModel.Settings.Tag.Value);

                deviceModel.Settings.Tag.Value = "TT-202";
                adapter.UpdateFromDeviceModel(deviceModel);
                XmlDocument parameters = new XmlDocument();
                XmlElement dtmDevice = parameters.CreateElement("DtmDevice");
                string tag;
                adapter.GetParameters(parameters, dtmDevice, out tag);
                Assert.Equal("TT-202", tag);
                Assert.Equal("TT-202", dtmDevice.GetAttribute("tag"));
                Assert.True(application.Stop().IsSuccess());
            }
        }
    }
}
