using System.IO;
using System.Reflection;
using System.Text;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using Jigfdt.Fdt100;
using Xunit;

namespace Suite.Tests.AlvatecForPrm
{
    /// <summary>
    /// Tag persistence: a project of the DTM's first version (V0) that the frame loads into the DTM
    /// is migrated: the device model takes its ALVATEC location from its IP address, and the FDT
    /// adapter, whose data hold no tag yet, takes the DTM's tag from the device model when the device
    /// model starts it (its parameters adapter) once the project is loaded.
    /// </summary>
    public class ProjectMigrationTests
    {
        private sealed class Frame : IFdtContainer
        {
        }

        private const string V0Project =
            "<DeviceApplication deviceType='ZalraTix.AlvatecForPrm'>" +
            "<Module instance='DeviceModel'><Dataset><DataObject Name='AlvatecTag'>PRM-ALV</DataObject>" +
            "<SubTree Name='CommSettings'><DataObject Name='IpAddress'>10.0.0.5</DataObject><DataObject Name='Adm1SnapshotLocation'>0</DataObject></SubTree></Dataset></Module>" +
            "<Module instance='FdtAdapter'><Dataset><DataObject Name='ChannelTag'>P1</DataObject></Dataset></Module>" +
            "</DeviceApplication>";

        [Fact]
        public void AnOldProjectLoadedByTheFrameIsMigrated()
        {
            global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrm dtm = new global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrm();
            Assert.True(dtm.Environment("Tests_1", new Frame()));
            try
            {
                Assert.True(dtm.Load(new MemoryStream(Encoding.UTF8.GetBytes(V0Project))));
                DeviceApplication application = (DeviceApplication)typeof(DTMTransparentProxyBase).GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dtm);
                global::Briririx.AlvatecForPrm.DeviceModel.StaticMainPort deviceModel = (global::Briririx.AlvatecForPrm.DeviceModel.StaticMainPort)application.GetModule("DeviceModel").MainPort;
                global::Briririx.AlvatecForPrm.FdtAdapter.Dataset adapter = (global::Briririx.AlvatecForPrm.FdtAdapter.Dataset)((global::Briririx.AlvatecForPrm.FdtAdapter.StaticMainPort)application.GetModule("FdtAdapter").MainPort).ModuleDataset;
                Assert.Equal(1, deviceModel.AlvatecDatasetPrm.CommSettings.AlvatecLocation.Value);
                Assert.Equal("10.0.0.5", deviceModel.AlvatecDatasetPrm.CommSettings.IpAddress.Value);
                Assert.True(adapter.UpdateFrom1_25_X);
                Assert.Equal("P1", adapter.Container.ChannelTag.Value);
                Assert.Equal("PRM-ALV", deviceModel.AlvatecDatasetPrm.AlvatecDeviceInformation.TAG.Value);
                Assert.Equal("PRM-ALV", adapter.Container.Tag.Value);
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
            }
        }

        /// <summary>
        /// A new project (InitNew): the device model starts its parameters adapter on the
        /// defaults too, which then keeps the DTM's tag with the device model's.
        /// </summary>
        [Fact]
        public void ANewProjectsAdapterFollowsTheDeviceModelsTag()
        {
            global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrm dtm = new global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrm();
            Assert.True(dtm.Environment("Tests_1", new Frame()));
            Assert.True(dtm.InitNew("ZalraTix.AlvatecForPrm"));
            try
            {
                DeviceApplication application = (DeviceApplication)typeof(DTMTransparentProxyBase).GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dtm);
                global::Briririx.AlvatecForPrm.DeviceModel.StaticMainPort deviceModel = (global::Briririx.AlvatecForPrm.DeviceModel.StaticMainPort)application.GetModule("DeviceModel").MainPort;
                global::Briririx.AlvatecForPrm.FdtAdapter.Dataset adapter = (global::Briririx.AlvatecForPrm.FdtAdapter.Dataset)((global::Briririx.AlvatecForPrm.FdtAdapter.StaticMainPort)application.GetModule("FdtAdapter").MainPort).ModuleDataset;
                Assert.Equal(deviceModel.AlvatecDatasetPrm.AlvatecDeviceInformation.TAG.Value, adapter.Container.Tag.Value);
                // started, the adapter follows the device model's tag (as a GUI on its offline port changes it)
                ((global::PrireLin.Frameworks.BaseModules.OfflinePortBase)application.GetModule("DeviceModel").GetPort("OfflineGui"))
                    .FindSessionDataObject("AlvatecDeviceInformation.TAG").VariantValue = new global::BrinoLin.BasicDataTypes.StringValue("PRM-NEW");
                Assert.True(Suite.Tests.Alvatec.AlvatecTestSetup.WaitFor(() => adapter.Container.Tag.Value == "PRM-NEW", 10000), "the adapter keeps " + adapter.Container.Tag.Value);
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
            }
        }
    }
}
