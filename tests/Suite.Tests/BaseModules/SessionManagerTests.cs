/*
 * Defines a one-port device module in the Device namespace (an offline session holding the string
 * data objects Tag and Address, and a settings port built on that session) and tests an offline
 * port's session against it. The first two tests load a device application from inline XML, start
 * it, reach the Settings port and its session, and stop the application at the end. One test
 * traces freeze, apply and reset between session and dataset and the order of their events.
 * Another renames reference parts through a filter. The last checks what the online device model
 * takes from the common data and the assembly location.
 */
using System.Collections.Generic;
using System.Xml;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DataAccessServiceProvider;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Framework;
using Xunit;

namespace Suite.Tests.BaseModules.Device
{
    /// <summary>
    /// The tests reach Tag through the filter's rename of "Name" and Address through the path
    /// "$.Address".
    /// </summary>
    public class OfflineSession : OfflineSessionBase
    {
        public StringDataObject Tag;
        public StringDataObject Address;
    }

    public class SettingsPort : DataAccessServerOfflinePortBase
    {
        /// <summary>
        /// The fresh OfflineSession passed here is the port's session container, which the tests
        /// cast back from SessionDataObjectContainer.
        /// </summary>
        public SettingsPort() : base(true, new OfflineSession()) { }
        protected override void Initialize() { }
        /// <summary>
        /// Answers the services request at once so the port's initialization completes inside the
        /// request; Start is then expected to succeed.
        /// </summary>
        protected override void InitializeServicesRequest(RequiredServices requiredServices) { InitializeServicesResponse(); }
    }
}

namespace Suite.Tests.BaseModules
{
    using Suite.Tests.BaseModules.Device;

    /// <summary>
    /// The session manager of an offline port's session (PrireLin.Frameworks.BaseModules): the
    /// session's changes go into the dataset when applied, and the dataset's values come back when
    /// reset; the session's containers get it with their init data.
    /// </summary>
    [Collection("UpDownloadPortTests")]
    public class SessionManagerTests
    {
        [Fact]
        public void ApplyingWritesTheSessionIntoTheDatasetAndResettingTakesTheDatasetsValuesAgain()
        {
            XmlDocument configuration = new XmlDocument();
            // The module name is the namespace holding OfflineSession and SettingsPort, and the
            // port's alias "Settings" is the key GetPort uses below.
            configuration.LoadXml("<DeviceApplication><Module instance='Device' name='Suite.Tests.BaseModules.Device'>"
                + "<Port alias='Settings' type='SettingsPort' /></Module></DeviceApplication>");
            using (DeviceApplication application = DeviceApplication.Load(configuration))
            {
                Assert.True(application.Start().IsSuccess());
                ModuleAppWrapper module = application.GetModule("Device");
                OfflineModel dataset = (OfflineModel)((StaticMainPort)module.MainPort).Dataset;
                SettingsPort port = (SettingsPort)module.GetPort("Settings");
                OfflineSession session = (OfflineSession)port.SessionDataObjectContainer;
                IDataObjectSession manager = port.SessionManager.SessionManager;
                Assert.Same(session, ((IDataObjectTreeNode)manager.Session).Container);
                List<string> steps = new List<string>();
                // Each handler records Tag as that event sees it: PreApply reads the dataset
                // before the write, so it records an empty value, while PostRevert reads the
                // session after reloading.
                port.SessionManager.PreApplyEvent += delegate { steps.Add("PreApply " + dataset.Tag.Value); };
                manager.PostApplyEvent += delegate { steps.Add("PostApply " + dataset.Tag.Value); };
                manager.PostRevertEvent += delegate { steps.Add("PostRevert " + session.Tag.Value); };

                session.Tag.Value = "TT-7";
                // Apply runs on a frozen session here, and the asserts after it show that applying
                // clears both the manager's flag and the session's SessionFrozen value.
                manager.Freeze();
                Assert.True(manager.Frozen);
                Assert.True(session.SessionState.SessionFrozen.Value);
                manager.Apply();
                Assert.Equal("TT-7", dataset.Tag.Value);
                Assert.False(manager.Frozen);
                Assert.False(session.SessionState.SessionFrozen.Value);

                session.Tag.Value = "TT-8";
                // Reset drops the unapplied "TT-8" and takes "TT-7" back from the dataset. Only
                // three steps are expected, so PreApply fires once, on Apply, and not on Reset.
                manager.Reset();
                Assert.Equal("TT-7", session.Tag.Value);
                Assert.Equal(new[] { "PreApply ", "PostApply TT-7", "PostRevert TT-7" }, steps);
                Assert.True(application.Stop().IsSuccess());
            }
        }

        private sealed class OldNames : IDataReferenceFilter
        {
            public string[] Filter(string[] references)
            {
                // Maps each reference part on its own: "Name" becomes "Tag" and every other part
                // passes through unchanged, so "$.Address" still resolves to Address.
                return System.Array.ConvertAll(references, part => part == "Name" ? "Tag" : part);
            }
        }

        /// <summary>
        /// A session that takes its clients' references in a form of its own (014's system sessions,
        /// set by their GUI ports) resolves the paths through its filter.
        /// </summary>
        [Fact]
        public void ThePortResolvesItsClientsReferencesThroughTheSessionsFilter()
        {
            XmlDocument configuration = new XmlDocument();
            configuration.LoadXml("<DeviceApplication><Module instance='Device' name='Suite.Tests.BaseModules.Device'>"
                + "<Port alias='Settings' type='SettingsPort' /></Module></DeviceApplication>");
            using (DeviceApplication application = DeviceApplication.Load(configuration))
            {
                Assert.True(application.Start().IsSuccess());
                SettingsPort port = (SettingsPort)application.GetModule("Device").GetPort("Settings");
                OfflineSession session = (OfflineSession)port.SessionDataObjectContainer;
                // Without a filter no data object is called "Name", so the lookup returns null.
                Assert.Null(port.FindSessionDataObject("Name"));
                port.SessionManager.SetDataReferenceFilter(new OldNames());
                Assert.Same(session.Tag, port.FindSessionDataObject("Name"));
                Assert.Same(session.Address, port.FindSessionDataObject("$.Address"));
                Assert.True(application.Stop().IsSuccess());
            }
        }

        /// <summary>
        /// The online device model knows the device type its host names (the FDT host: the DTM's
        /// name), its DTM's version and where its resources (report templates) are.
        /// </summary>
        [Fact]
        public void TheOnlineDeviceModelCarriesTheHostsDeviceTypeAndItsResourcesFolder()
        {
            XmlDocument configuration = new XmlDocument();
            configuration.LoadXml("<DeviceApplication><Module instance='Device' name='Suite.Tests.BaseModules.ServerDevice' /></DeviceApplication>");
            System.Collections.Hashtable common = new System.Collections.Hashtable();
            // The common data's "DeviceInformation.Name" entry stands for the device type the host
            // names, and the model's DeviceName is expected to carry it.
            common["DeviceInformation.Name"] = "HD2-TEST";
            using (DeviceApplication application = DeviceApplication.Load(configuration, common))
            {
                OnlineDeviceModelBase model = ((DeviceModelStaticMainPortBase)application.GetModule("Device").MainPort).OnlineDeviceModel;
                Assert.Equal("HD2-TEST", model.DeviceTypeInformation.DeviceName.Value);
                // The resources path is expected to be the folder of the assembly that holds
                // ServerDevice's StaticMainPort.
                Assert.Equal(System.IO.Path.GetDirectoryName(typeof(Suite.Tests.BaseModules.ServerDevice.StaticMainPort).Assembly.Location), model.EnvironmentInformation.ResourcesPath.Value);
                Assert.False(string.IsNullOrEmpty(model.DtmInformation.Version.Value));
            }
        }
    }
}
