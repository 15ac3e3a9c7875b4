using System.Collections;
using System.Xml;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using PrireLin.DataTypes;
using PrireLin.Frameworks.BaseModules;
using Xunit;

namespace Suite.Tests.BaseModules
{
    /// <summary>
    /// Offline ports whose own initialization works on their session's data objects (010's firmware
    /// update and snapshot explorer GUI ports, both in its configuration), in the
    /// ADM DTM's device application as its FDT host starts it: the port base decorates the session
    /// before the port's Initialize.
    /// </summary>
    public class OfflinePortInitializeTests
    {
        [Fact]
        public void TheAdmDeviceModelStartsWithItsFirmwareUpdateAndSnapshotExplorerPorts()
        {
            XmlDocument configuration = new XmlDocument();
            using (System.IO.Stream stream = typeof(global::Briririx.Adm.Dtm.Adm).Assembly.GetManifestResourceStream("Briririx.Adm.Dtm.DeviceApplication.xml"))
                configuration.Load(stream);
            using (DeviceApplication application = DeviceApplication.Load(configuration))
            {
                application.AddModule("Host", new ModuleAppWrapper("PrireLin.Components.FdtHost", "Host", new Hashtable(), application.Timer, new DtmHostPort()));
                Assert.True(application.Start().IsSuccess());
                ModuleAppWrapper module = application.GetModule("DeviceModel");

                // the firmware update session's connection state is carried into the dataset's
                OfflinePortBase firmwareUpdate = (OfflinePortBase)module.GetPort("FirmwareUpdateGui");
                firmwareUpdate.SessionDataObjectContainer.CommunicationInformation.ConnectionState.Value = EConnectionState.Connected;
                Assert.Equal(EConnectionState.Connected, ((DeviceModelStaticMainPortBase)module.MainPort).Dataset.CommunicationInformation.ConnectionState.Value);
                Assert.True(application.Stop().IsSuccess());
            }
        }
    }
}
