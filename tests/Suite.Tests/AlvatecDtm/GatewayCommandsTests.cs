using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ALVATEC;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using Briririx.Alvatec.DeviceModel;
using Briririx.Alvatec.DeviceModel.Structure;
using Briririx.DataTypes.ALVATECTopology;
using Briririx.Services;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using Jigfdt.Fdt100;
using Microsoft.Win32;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase.StandardControls;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.AlvatecDtm
{
    /// <summary>
    /// The diagnostic gateway commands of the ALVATEC DTM's offline GUI (077 on 071's OfflineGui
    /// port): the session's commands are carried out by the dataset's gateway container (the port
    /// hands a session command without a handler on to the command of the same path), against the
    /// ALVATEC server stand-in whose configuration names the gateways 127.0.0.9 and 127.0.1.5.
    /// </summary>
    [Collection("Alvatec")]
    public class GatewayCommandsTests
    {
        private const string ServerConfig = "<config><tagALVATEC>PLANT-D</tagALVATEC><nConfigRevision>2</nConfigRevision><pArrConfig>" +
            "<item><portHandle><name>127.0.0.9</name><tag>DGW-LOCAL</tag></portHandle><dmaHandle><dmaAddress>1</dmaAddress></dmaHandle></item>" +
            "<item><portHandle><name>127.0.1.5</name><tag>DGW-REMOTE</tag></portHandle><dmaHandle><dmaAddress>2</dmaAddress></dmaHandle></item></pArrConfig></config>";

        /// <summary>
        /// A minimal container that only keeps each finished function's success under its invoke
        /// id. The concurrent dictionary lets that callback write while the test thread polls
        /// ContainsKey.
        /// </summary>
        internal sealed class Frame : IFdtContainer, IDtmEvents
        {
            public readonly System.Collections.Concurrent.ConcurrentDictionary<string, bool> Finished = new System.Collections.Concurrent.ConcurrentDictionary<string, bool>();
            public void OnErrorMessage(string systemTag, string errorMessage) { }
            public void OnUploadFinished(string systemTag, string invokeId, bool success) { }
            public void OnDownloadFinished(string systemTag, string invokeId, bool success) { }
            public void OnInvokedFunctionFinished(string systemTag, string invokeId, bool success) { Finished[invokeId] = success; }
        }

        /// <summary>
        /// The DTM as the frame creates it, taken online by a function (GetPorts; the configuration
        /// question is closed), the GUI of the function open in a window; the windows shown meanwhile
        /// are closed and their titles kept.
        /// </summary>
        private static void WithGui(string functionId, Action<Control, DeviceApplication, List<string>> run)
        {
            // The port goes under the current user's settings path and that subtree is deleted in
            // the finally block, so no setting carries over to the next test.
            using (new AlvatecTestSetup())
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AlvatecConst.Registry.REGISTRY_SETTINGS_PATH))
                {
                    key.SetValue("IpPort", AlvatecTestSetup.Port.ToString());
                }
                File.WriteAllText(Path.Combine(Path.GetTempPath(), "ALVATECService.config.xml"), ServerConfig);
                new AlvatecServiceCtrl().Start();
                // The DTM is created only once the service answers, so GetPorts has a server to
                // reach.
                Assert.True(AlvatecTestSetup.WaitForServer());
                Frame frame = new Frame();
                global::Briririx.Alvatec.Dtm.Alvatec dtm = new global::Briririx.Alvatec.Dtm.Alvatec();
                List<string> shown = new List<string>();
                // The timer ticks on the UI thread about every 100 ms. Each tick closes every
                // visible form not tagged "gui" and appends its title to shown. Message boxes
                // opened by commands are therefore dismissed without a Yes.
                using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    closer.Tick += delegate
                    {
                        // ToArray copies the forms first, because closing one changes
                        // Application.OpenForms during the loop.
                        foreach (Form window in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Tag as string != "gui").ToArray())
                        {
                            shown.Add(window.Text);
                            window.Close();
                        }
                    };
                    closer.Start();
                    try
                    {
                        // Environment and InitNew must run before any function call on the DTM.
                        Assert.True(dtm.Environment("Tests_1", frame));
                        Assert.True(dtm.InitNew("ALVATECCommMain.GenericFDTMain"));
                        // The invoke id "GetPorts" is the key Frame stores when the function ends,
                        // which is what the next wait looks for.
                        Assert.True(dtm.InvokeFunctionRequest("GetPorts", "<FDT><FunctionCall functionId=\"GetPorts\" /></FDT>"));
                        Assert.True(AlvatecTestSetup.WaitFor(() => frame.Finished.ContainsKey("GetPorts"), 60000), "GetPorts never ends");
                        // Tagged "gui" so the closer leaves the host window open.
                        using (Form window = new Form { Size = new Size(1000, 900), Tag = "gui" })
                        using (global::Briririx.Alvatec.Dtm.AlvatecGui gui = new global::Briririx.Alvatec.Dtm.AlvatecGui { Dock = DockStyle.Fill })
                        {
                            Assert.True(gui.Init(dtm, "<FDT><FunctionCall functionId=\"" + functionId + "\" /></FDT>"));
                            window.Controls.Add(gui);
                            window.Show();
                            // The function's control is the GUI's first child. The
                            // DeviceApplication is read from DTMTransparentProxyBase's private
                            // _application field, since only it gives access to the modules and
                            // ports.
                            run(gui.Controls[0], (DeviceApplication)typeof(DTMTransparentProxyBase)
                                .GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dtm), shown);
                            Assert.True(gui.PrepareToRelease());
                        }
                    }
                    finally
                    {
                        // Runs even after a failed assertion. DeleteSubKeyTree with false does not
                        // throw when the key is already missing.
                        Assert.True(dtm.ReleaseDtm());
                        Registry.CurrentUser.DeleteSubKeyTree(AlvatecConst.Registry.REGISTRY_SETTINGS_PATH, false);
                    }
                }
            }
        }


        /// <summary>
        /// The topology tree shows the diagnostic gateway port; selected, it shows the gateway panel,
        /// whose Add button adds an IP address as access point and refuses another text.
        /// </summary>
        [Fact]
        public void AddAccessPointTakesAnIpAddressAndRefusesAnotherText()
        {
            WithGui("OfflineGui", (offline, application, shown) =>
            {
                // The OfflineGui port's private _session holds the diagnostic gateway commands.
                // The device model's main port holds the dataset those commands change.
                AlvatecOfflineSession session = AlvatecTestSetup.Field<AlvatecOfflineSession>(application.GetModule("DeviceModel").GetPort("OfflineGui"), "_session");
                StaticMainPort deviceModel = (StaticMainPort)application.GetModule("DeviceModel").MainPort;
                // Switches the offline control to its topology tab before waiting for the tree.
                AlvatecTestSetup.Field<PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl>(offline, "extendedTabControlALVATEC").SelectedTabPage = AlvatecTestSetup.Field<PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage>(offline, "extendedTabPageALVATECTopology");
                TreeView view = AlvatecTestSetup.Field<TreeView>(AlvatecTestSetup.Field<Control>(offline, "alvatecTopologyTreeview"), "treeViewTopology");
                CommandButton add = AlvatecTestSetup.Field<CommandButton>(offline, "commandButtonAddAccessPoint");
                // Waits for a single root node that has a child tagged with a
                // TEDiagnosticGatewayPort. The Add button stays hidden until that node is
                // selected.
                Assert.True(AlvatecTestSetup.WaitFor(() => view.Nodes.Count == 1 && view.Nodes[0].Nodes.Cast<TreeNode>().Any(n => n.Tag is TEDiagnosticGatewayPort), 20000), "the tree never shows the diagnostic gateway port");
                Assert.False(add.Visible);
                view.SelectedNode = view.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Tag is TEDiagnosticGatewayPort);
                Assert.True(AlvatecTestSetup.WaitFor(() => add.Visible, 20000), "the gateway panel never shows");
                AlvatecTestSetup.Field<Control>(offline, "stringTextboxAddAccessPointIPAddress").Text = "127.0.1.1";
                add.PerformClick();
                // An added address must show up twice: first in the dataset's access point list,
                // then in the session's gateway list that the GUI shows.
                Assert.True(AlvatecTestSetup.WaitFor(() => deviceModel.AlvatecDataset.DiagnosticGatewayProperties.AccessPointList.Value.Contains("127.0.1.1"), 20000), "the access point never reaches the dataset");
                Assert.True(AlvatecTestSetup.WaitFor(() => session.DiagnosticGatewayProperties.DiagnosticGatewayList.Value.Any(g => g.AccessPoint == "127.0.1.1"), 20000), "the access point never reaches the GUI's list");

                // the GUI's Add button refuses another text
                AlvatecTestSetup.Field<Control>(offline, "stringTextboxAddAccessPointIPAddress").Text = "127.0.1";
                add.PerformClick();
                // The refusal is seen only through the title of the dialog the closer dismissed.
                // On failure, every title recorded so far is listed.
                Assert.True(AlvatecTestSetup.WaitFor(() => shown.Contains("IP address invalid/empty"), 20000), "no word of the wrong address: " + string.Join(", ", shown));
                // The dataset still holds only the first address, so the refused text never
                // reached it.
                Assert.Equal(new[] { "127.0.1.1" }, deviceModel.AlvatecDataset.DiagnosticGatewayProperties.AccessPointList.Value);
            });
        }

        [Fact]
        public void UpdateListsTheServersGatewaysAndRemoveDropsAnAccessPoint()
        {
            WithGui("OfflineGui", (offline, application, shown) =>
            {
                AlvatecOfflineSession session = AlvatecTestSetup.Field<AlvatecOfflineSession>(application.GetModule("DeviceModel").GetPort("OfflineGui"), "_session");
                StaticMainPort deviceModel = (StaticMainPort)application.GetModule("DeviceModel").MainPort;
                // Commands are started on the session directly, skipping the buttons, and each is
                // awaited through its state.
                session.DiagnosticGatewayProperties.AddAccessPointCommand.StartCommand("127.0.1.1");
                Assert.True(AlvatecTestSetup.WaitFor(() => session.DiagnosticGatewayProperties.AddAccessPointCommand.State == ECommandState.Success, 20000), "the access point is never added");
                session.DiagnosticGatewayProperties.UpdateGatewayListCommand.StartCommand();
                // Only gateways with a non-empty tag are counted, and the configuration has two of
                // them. The failure message lists each entry as tag@address together with the
                // dialog titles.
                Assert.True(AlvatecTestSetup.WaitFor(() => session.DiagnosticGatewayProperties.DiagnosticGatewayList.Value.Count(g => g.Tag.Length > 0) == 2, 30000),
                    "the server's gateways never reach the list: " + string.Join(", ", session.DiagnosticGatewayProperties.DiagnosticGatewayList.Value.Select(g => g.Tag + "@" + g.AccessPoint)) + "; shown: " + string.Join(", ", shown));
                Assert.Equal("127.0.1.1", session.DiagnosticGatewayProperties.DiagnosticGatewayList.Value.Single(g => g.Tag == "DGW-REMOTE").AccessPoint);
                Assert.True(session.DiagnosticGatewayProperties.DiagnosticGatewayList.Value.Single(g => g.Tag == "DGW-LOCAL").IsLocal);

                session.DiagnosticGatewayProperties.RemoveAccessPointCommand.StartCommand("127.0.1.1");
                // Removing the only access point leaves the dataset's list with no entries.
                Assert.True(AlvatecTestSetup.WaitFor(() => deviceModel.AlvatecDataset.DiagnosticGatewayProperties.AccessPointList.Value.Length == 0, 20000), "the access point is never removed");
            });
        }

        [Fact]
        public void LocateFlashesTheSelectedGatewaysWhileItsDialogIsOpen()
        {
            WithGui("OfflineGui", (offline, application, shown) =>
            {
                AlvatecOfflineSession session = AlvatecTestSetup.Field<AlvatecOfflineSession>(application.GetModule("DeviceModel").GetPort("OfflineGui"), "_session");
                StaticMainPort deviceModel = (StaticMainPort)application.GetModule("DeviceModel").MainPort;
                // Only the locally configured gateway's address is chosen for locating.
                session.DiagnosticGatewayProperties.LocateGatewayList.Value = new[] { "127.0.0.9" };
                session.DiagnosticGatewayProperties.LocateGatewayCommand.StartCommand();
                Assert.True(AlvatecTestSetup.WaitFor(() => session.DiagnosticGatewayProperties.LocateGatewayCommand.State == ECommandState.Success, 30000),
                    "Locate never ends: " + session.DiagnosticGatewayProperties.LocateGatewayCommand.State + "; shown: " + string.Join(", ", shown));
                // The progress dialog's title was recorded by the closer while the command ran.
                Assert.Contains("Locating Diagnostic Gateways", shown);
                // the server found the gateway (host-not-found for another address)
                Assert.Equal(new uint[] { 0 }, deviceModel.AlvatecDataset.OnlineCommands.Parameters.LOCATE_DIAG_GATEWAYS.Value);
            });
        }
    

        /// <summary>
        /// The topology wizard's gateway source (079 on the TopologyGui port): the session's update
        /// lists the server's gateways; with none selected the wizard asks before it goes on; one
        /// selected is scanned and becomes a port of the wizard's topology.
        /// </summary>
        [Fact]
        public void TheWizardScansASelectedGateway()
        {
            WithGui("TopologyGui", (wizard, application, shown) =>
            {
                // The TopologyGui port has a session of its own with the same gateway properties,
                // filled by its own update command.
                TopologySession session = AlvatecTestSetup.Field<TopologySession>(application.GetModule("DeviceModel").GetPort("TopologyGui"), "_session");
                session.DiagnosticGatewayProperties.UpdateGatewayListCommand.StartCommand();
                Assert.True(AlvatecTestSetup.WaitFor(() => session.DiagnosticGatewayProperties.DiagnosticGatewayList.Value.Any(g => g.Tag == "DGW-LOCAL"), 30000), "the gateways never reach the wizard; shown: " + string.Join(", ", shown));
                // none selected: the wizard asks, and not answered Yes it does not go on
                session.DiagnosticGatewayProperties.ShowErrorWhenNoGatewaySelectedCommand.StartCommand();
                Assert.True(AlvatecTestSetup.WaitFor(() => session.DiagnosticGatewayProperties.ShowErrorWhenNoGatewaySelectedCommand.IsReady, 20000), "the question is never answered");
                // The closer dismissed the question without Yes, so the command ends in Error.
                Assert.Equal(ECommandState.Error, session.DiagnosticGatewayProperties.ShowErrorWhenNoGatewaySelectedCommand.State);
                Assert.Contains("No Gateway selected", shown);
                // The selection is changed on the array and the array is then assigned back to
                // Value, so the property receives the change.
                global::Briririx.DataTypes.DiagnosticGatewayDeviceItem[] gateways = session.DiagnosticGatewayProperties.DiagnosticGatewayList.Value;
                gateways.Single(g => g.Tag == "DGW-LOCAL").Selected = true;
                session.DiagnosticGatewayProperties.DiagnosticGatewayList.Value = gateways;
                session.DiagnosticGatewayProperties.ShowErrorWhenNoGatewaySelectedCommand.StartCommand();
                // Checked right after StartCommand without waiting, so with a gateway selected the
                // Success state is expected at once.
                Assert.Equal(ECommandState.Success, session.DiagnosticGatewayProperties.ShowErrorWhenNoGatewaySelectedCommand.State);
                session.ScanDiagGatewayPortProgressContainer.Start.StartCommand();
                Assert.True(AlvatecTestSetup.WaitFor(() => session.ScanDiagGatewayPortProgressContainer.Start.IsReady, 30000), "the scan never ends");
                // The scan of the selected gateway leaves the wizard's topology with exactly one
                // port, at 127.0.0.9.
                Assert.Equal("127.0.0.9", session.Topology.Tree.Value.Ports.Single().Address.Address);
            });
        }

        /// <summary>
        /// The wizard's Set topology (SetTopologyCommandContainer in step form): the wizard's topology
        /// (the project's: no ports) goes to the server, and the result says so.
        /// </summary>
        [Fact]
        public void TheWizardSetsItsTopologyToTheServer()
        {
            WithGui("TopologyGui", (wizard, application, shown) =>
            {
                TopologySession session = AlvatecTestSetup.Field<TopologySession>(application.GetModule("DeviceModel").GetPort("TopologyGui"), "_session");
                // The wizard's topology holds no ports here, so setting it replaces the server's
                // configuration with one that no longer names 127.0.0.9.
                session.SetTopologyContainer.Start.StartCommand();
                Assert.True(AlvatecTestSetup.WaitFor(() => session.SetTopologyContainer.Start.IsReady, 30000), "Set topology never ends; shown: " + string.Join(", ", shown));
                Assert.Equal(ECommandState.Success, session.SetTopologyContainer.Start.State);
                // The result text is compared word for word with the wizard's description.
                Assert.Equal("Successfully set Topology to ALVATEC server", session.WizardResultDescription.Value.ToString());
                Assert.DoesNotContain("127.0.0.9", File.ReadAllText(Path.Combine(Path.GetTempPath(), "ALVATECService.config.xml")));
            });
        }
    }
}
