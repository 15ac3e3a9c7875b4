/*
 * Loads a device application from an inline XML configuration holding only the adapter module and
 * starts it. It then checks the tag's round trip through the adapter's parameter methods: first
 * the default tag, then a tag set through SetParameters, read back by GetParameters and from the
 * module dataset, before the application is stopped.
 */
using System.Xml;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using PrireLin.Frameworks.FdtParametersAdapter;
using Xunit;

namespace Suite.Tests.Dmam
{
    /// <summary>
    /// The DM-AM FDT adapter module (053) in a device application: the DTM's tag the frame reads is
    /// "DM-AM" until the frame sets another, which it then reads back.
    /// </summary>
    public class FdtAdapterTests
    {
        [Fact]
        public void TheTagStartsAsDmamAndTakesTheFramesTag()
        {
            XmlDocument configuration = new XmlDocument();
            // The instance attribute is the name that GetModule looks up below.
            configuration.LoadXml("<DeviceApplication><Module instance='FdtAdapter' name='Briririx.Dmam.FdtAdapter' /></DeviceApplication>");
            using (DeviceApplication application = DeviceApplication.Load(configuration))
            {
                Assert.True(application.Start().IsSuccess());
                StaticMainPortBase adapter = (StaticMainPortBase)application.GetModule("FdtAdapter").MainPort;
                XmlDocument parameters = new XmlDocument();
                string tag;
                // The element is only created, never appended to the document; the tag comes back
                // through the out parameter.
                adapter.GetParameters(parameters, parameters.CreateElement("DtmDevice"), out tag);
                Assert.Equal("DM-AM", tag);

                // The same document is passed again, and only the new tag is checked afterwards.
                Assert.True(adapter.SetParameters(parameters, "AM-07").IsSuccess());
                adapter.GetParameters(parameters, parameters.CreateElement("DtmDevice"), out tag);
                Assert.Equal("AM-07", tag);
                // Confirms the tag also reached the module's dataset, not just the value
                // GetParameters reports.
                Assert.Equal("AM-07", ((global::Briririx.Dmam.FdtAdapter.Dataset)adapter.ModuleDataset).Container.Tag.Value);
                Assert.True(application.Stop().IsSuccess());
            }
        }
    }
}
