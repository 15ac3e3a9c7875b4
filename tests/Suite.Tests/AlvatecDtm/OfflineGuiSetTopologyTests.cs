using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ALVATEC;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using Briririx.Alvatec.DeviceModel.Structure;
using Briririx.Services;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using Jigfdt.Fdt100;
using Microsoft.Win32;
using PrireLin.DataTypes;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.AlvatecDtm
{
    /// <summary>
    /// The offline GUI's Set Topology (077 on 071's OfflineGui port): the session's command is
    /// carried out by the dataset's command (the port hands a session's device model commands on
    /// to its master tree), which sets the project's topology to the server and ends the session's.
    /// </summary>
    [Collection("Alvatec")]
    public class OfflineGuiSetTopologyTests
    {
        private sealed class Frame : IFdtContainer, IDtmEvents
        {
            public volatile bool Finished;
            public void OnErrorMessage(string systemTag, string errorMessage) { }
            public void OnUploadFinished(string systemTag, string invokeId, bool success) { }
            public void OnDownloadFinished(string systemTag, string invokeId, bool success) { }
            public void OnInvokedFunctionFinished(string systemTag, string invokeId, bool success) { Finished = true; }
        }

        private const string Plant = "<config><tagALVATEC>PLANT-S</tagALVATEC><nConfigRevision>1</nConfigRevision><pArrConfig><item><portHandle><name>COM4</name><tag>P-NORTH</tag></portHandle><dmaHandle><dmaAddress>7</dmaAddress></dmaHandle></item></pArrConfig></config>";

        /// <summary>
        /// The DTM created as the frame does it, with the server stand-in holding the configuration
        /// given, and the GUI of the function opened on it; with a configuration of its own, the DTM
        /// is taken online first, as the frame does with a function (GetPorts).
        /// </summary>
        private static void WithGui(string functionId, Action<global::Briririx.Alvatec.Dtm.AlvatecGui, DeviceApplication, string> run, string onlineWith = null)
        {
            using (new AlvatecTestSetup())
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AlvatecConst.Registry.REGISTRY_SETTINGS_PATH))
                {
                    key.SetValue("IpPort", AlvatecTestSetup.Port.ToString());
                }
                string configFile = Path.Combine(Path.GetTempPath(), "ALVATECService.config.xml");
                File.WriteAllText(configFile, onlineWith ?? Plant);
                new AlvatecServiceCtrl().Start();
                Assert.True(AlvatecTestSetup.WaitForServer());
                global::Briririx.Alvatec.Dtm.Alvatec dtm = new global::Briririx.Alvatec.Dtm.Alvatec();
                try
                {
                    Frame frame = new Frame();
                    Assert.True(dtm.Environment("Tests_1", frame));
                    Assert.True(dtm.InitNew("ALVATECCommMain.GenericFDTMain"));
                    DeviceApplication application = (DeviceApplication)typeof(DTMTransparentProxyBase)
                        .GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dtm);
                    if (onlineWith != null)
                        using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 })
                        {
                            // the configuration check's question closed (not answered Yes)
                            closer.Tick += delegate { foreach (Form shown in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray()) shown.Close(); };
                            closer.Start();
                            Assert.True(dtm.InvokeFunctionRequest("GetPorts", "<FDT><FunctionCall functionId=\"GetPorts\" /></FDT>"));
                            Assert.True(AlvatecTestSetup.WaitFor(() => frame.Finished, 60000), "GetPorts never ends");
                        }
                    using (global::Briririx.Alvatec.Dtm.AlvatecGui gui = new global::Briririx.Alvatec.Dtm.AlvatecGui())
                    {
                        Assert.True(gui.Init(dtm, "<FDT><FunctionCall functionId=\"" + functionId + "\" /></FDT>"));
                        run(gui, application, configFile);
                        Assert.True(gui.PrepareToRelease());
                    }
                }
                finally
                {
                    Assert.True(dtm.ReleaseDtm());
                    Registry.CurrentUser.DeleteSubKeyTree(AlvatecConst.Registry.REGISTRY_SETTINGS_PATH, false);
                }
            }
        }

        /// <summary>
        /// Waits for the command to end; each window shown meanwhile is closed (the configuration
        /// check's question: not answered Yes).
        /// </summary>
        private static void Finish(Action start, PrireLin.Frameworks.DataObjects.CommandDataObject command)
        {
            List<string> shown = new List<string>();
            using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                closer.Tick += delegate
                {
                    foreach (Form window in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray())
                    {
                        shown.Add(window.Text);
                        window.Close();
                    }
                };
                closer.Start();
                start();
                Assert.True(AlvatecTestSetup.WaitFor(() => command.State != ECommandState.Inactive, 20000), "the command never starts");
                Assert.True(AlvatecTestSetup.WaitFor(() => command.IsReady, 60000), "the command stays " + command.State + "; shown: " + string.Join(", ", shown));
                // the command's result message comes on the GUI thread after the command is ready
                AlvatecTestSetup.WaitFor(() => false, 1000);
            }
            Assert.Equal(ECommandState.Success, command.State);
        }

        [Fact]
        public void SetTopologySetsTheProjectsTopologyToTheServerAndEnds()
        {
            WithGui("OfflineGui", (gui, application, configFile) =>
            {
                global::Briririx.Alvatec.OfflineGui.AlvatecOfflineGui offline = gui.Controls.OfType<global::Briririx.Alvatec.OfflineGui.AlvatecOfflineGui>().Single();
                AlvatecOfflineSession session = AlvatecTestSetup.Field<AlvatecOfflineSession>(application.GetModule("DeviceModel").GetPort("OfflineGui"), "_session");
                ToolStripButton setTopology = AlvatecTestSetup.Field<ToolStripButton>(offline, "toolbuttonSetTopology");
                Assert.True(AlvatecTestSetup.WaitFor(() => setTopology.Enabled, 20000), "Set Topology never becomes usable");
                Finish(setTopology.PerformClick, session.OnlineCommands.SetTopologyCommand);
                // the new project's topology (no ports) is now the server's
                Assert.DoesNotContain("COM4", File.ReadAllText(configFile));
            });
        }

        /// <summary>
        /// The topology wizard's import from the server: its session's GetTopology is carried out by
        /// the dataset's, whose configuration read the session takes as the wizard's topology.
        /// </summary>
        [Fact]
        public void TheTopologyWizardImportsTheServersConfiguration()
        {
            WithGui("TopologyGui", (gui, application, configFile) =>
            {
                TopologySession session = AlvatecTestSetup.Field<TopologySession>(application.GetModule("DeviceModel").GetPort("TopologyGui"), "_session");
                Finish(() => session.GetTopologyContainer.GetTopologyCommand.StartCommand(), session.GetTopologyContainer.GetTopologyCommand);
                Assert.Equal("P-NORTH", Assert.Single(session.Topology.Tree.Value.Ports).Tag.Trim());
            });
        }

        /// <summary>
        /// The topology wizard in a window as the frame shows it, the configuration check's question
        /// closed (not answered Yes), once its source entries are seen; run gets the wizard, its
        /// Next button and the source entries a user sees.
        /// </summary>
        private static void WithWizard(Action<global::Briririx.Alvatec.TopologyGui.TopologyGui, PrireLin.Frameworks.GUIBase.StandardControls.Wizard.Wizard, Button, RadioButton[], DeviceApplication> run, string onlineWith = null, string keep = null)
        {
            WithGui("TopologyGui", (gui, application, configFile) =>
            {
                using (Form window = new Form { Size = new System.Drawing.Size(1000, 800) })
                using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    closer.Tick += delegate
                    {
                        foreach (Form shown in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f != window && f.Text != keep).ToArray())
                            shown.Close();
                    };
                    closer.Start();
                    gui.Dock = DockStyle.Fill;
                    window.Controls.Add(gui);
                    window.Show();
                    global::Briririx.Alvatec.TopologyGui.TopologyGui topology = gui.Controls.OfType<global::Briririx.Alvatec.TopologyGui.TopologyGui>().Single();
                    PrireLin.Frameworks.GUIBase.StandardControls.EnumRadioGroup source = AlvatecTestSetup.Field<PrireLin.Frameworks.GUIBase.StandardControls.EnumRadioGroup>(topology, "enumImportSource");
                    PrireLin.Frameworks.GUIBase.StandardControls.Wizard.Wizard wizard = AlvatecTestSetup.Field<PrireLin.Frameworks.GUIBase.StandardControls.Wizard.Wizard>(topology, "wizard");
                    Func<RadioButton[]> entries = () => source.Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<RadioButton>())
                        .Where(b => b.Visible && source.ClientRectangle.Contains(source.PointToClient(b.PointToScreen(new System.Drawing.Point(b.Width / 2, b.Height / 2))))).ToArray();
                    Assert.True(AlvatecTestSetup.WaitFor(() => entries().Length == 4, 20000), "the sources seen: " + string.Join(", ", entries().Select(b => b.Text)));
                    run(topology, wizard, AlvatecTestSetup.Field<Button>(wizard, "_buttonNext"), entries(), application);
                }
            }, onlineWith);
        }

        /// <summary>
        /// The wizard offers its four sources; the server's configuration picked as a user clicks its
        /// entry, Next (the DTM online from the frame) reads it and goes on to the verification.
        /// </summary>
        [Fact]
        public void TheTopologyWizardOffersItsSourcesAndGoesOnFromTheServerSource()
        {
            WithWizard((topology, wizard, next, entries, application) =>
            {
                entries.Single(b => b.Text == "TopologyFromDtmDescription").PerformClick();
                Assert.True(AlvatecTestSetup.WaitFor(() => next.Enabled, 30000), "Next never becomes usable");
                next.PerformClick();
                Assert.True(AlvatecTestSetup.WaitFor(() => wizard.SelectedPage == AlvatecTestSetup.Field<object>(topology, "wizardVerifyTopologyPage"), 30000), "the wizard stays on " + wizard.SelectedPage.StepTitle);
            }, Plant);
        }

        /// <summary>
        /// The port scan as a user runs it: Next on the scan settings page starts the scan on its
        /// progress page, and the verification's tree shows the port found with its ADM.
        /// </summary>
        [Fact]
        public void TheTopologyWizardsPortScanShowsThePortFoundInTheVerification()
        {
            string attached = Path.Combine(Path.GetTempPath(), "AdmDevice.attached");
            File.WriteAllText(attached, "COM4:7\n");
            try
            {
                WithWizard((topology, wizard, next, entries, application) =>
                {
                    entries.Single(b => b.Text == "TopologyFromScan").PerformClick();
                    Assert.True(AlvatecTestSetup.WaitFor(() => next.Enabled, 30000), "Next never becomes usable");
                    next.PerformClick();
                    Assert.True(AlvatecTestSetup.WaitFor(() => wizard.SelectedPage == AlvatecTestSetup.Field<object>(topology, "wizardScanSettingsPage") && next.Enabled, 30000), "the scan settings never show");
                    next.PerformClick();
                    TreeView tree = AlvatecTestSetup.Field<TreeView>(AlvatecTestSetup.Field<global::Briririx.Alvatec.Controls.AlvatecTopology.AlvatecTopologyTreeview>(topology, "alvatecTopologyTreeview"), "treeViewTopology");
                    Assert.True(AlvatecTestSetup.WaitFor(() => wizard.SelectedPage == AlvatecTestSetup.Field<object>(topology, "wizardVerifyTopologyPage")
                        && tree.Nodes.Count == 1 && tree.Nodes[0].Nodes.Cast<TreeNode>().Any(n => n.Text.Contains("COM4") && n.Nodes.Count == 1), 60000), "the verification never shows the port found; on " + wizard.SelectedPage.StepTitle);
                }, Plant);
            }
            finally
            {
                File.Delete(attached);
            }
        }

        /// <summary>
        /// The gateway source as a user runs it, the DTM online from the frame: the server's
        /// gateways listed, a click on a row's tick box picks that gateway, and Next scans it on to
        /// the verification.
        /// </summary>
        [Fact]
        public void TheTopologyWizardScansTheGatewayPickedInItsList()
        {
            WithWizard((topology, wizard, next, entries, application) =>
            {
                entries.Single(b => b.Text == "GatewayTopology").PerformClick();
                Assert.True(AlvatecTestSetup.WaitFor(() => next.Enabled, 30000), "Next never becomes usable");
                next.PerformClick();
                global::PrireLin.Components.GUI.Xceed.Grid.ExtendedGridControl grid = Suite.Tests.Gui.AlvatecAlarmListTests.FindGrid(AlvatecTestSetup.Field<Control>(topology, "diagnosticGatewaysListControl1"));
                Func<Xceed.Grid.Cell> tick = () => grid.DataRows.Cast<Xceed.Grid.DataRow>().Where(r => (string)r.Cells["columnTag"].Value == "DGW-B").Select(r => r.Cells["column1"]).SingleOrDefault();
                Func<System.Drawing.Point> centre = () => new System.Drawing.Point(tick().DisplayRectangle.X + tick().DisplayRectangle.Width / 2, tick().DisplayRectangle.Y + tick().DisplayRectangle.Height / 2);
                Assert.True(AlvatecTestSetup.WaitFor(() => wizard.SelectedPage == AlvatecTestSetup.Field<object>(topology, "wizardScanDiagGatewaysPage") && tick() != null
                    && tick().DisplayRectangle.Height > 0 && topology.RectangleToScreen(topology.ClientRectangle).Contains(grid.PointToScreen(centre())), 30000), "the gateway list never shows DGW-B");
                Suite.Tests.Gui.AlvatecAlarmListTests.Call(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, centre().X, centre().Y, 0));
                // Next clicked takes the focus: the list leaves, writing the tick
                next.Focus();
                next.PerformClick();
                TreeView tree = AlvatecTestSetup.Field<TreeView>(AlvatecTestSetup.Field<global::Briririx.Alvatec.Controls.AlvatecTopology.AlvatecTopologyTreeview>(topology, "alvatecTopologyTreeview"), "treeViewTopology");
                Assert.True(AlvatecTestSetup.WaitFor(() => wizard.SelectedPage == AlvatecTestSetup.Field<object>(topology, "wizardVerifyTopologyPage")
                    && tree.Nodes.Count == 1 && tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).SequenceEqual(new[] { "<127.0.1.5,DGW-B>Port" }), 60000), "the verification never shows the gateway picked; on " + wizard.SelectedPage.StepTitle);
            }, "<config><tagALVATEC>PLANT-S</tagALVATEC><nConfigRevision>1</nConfigRevision><pArrConfig>" +
                "<item><portHandle><name>127.0.0.9</name><tag>DGW-A</tag></portHandle><dmaHandle><dmaAddress>1</dmaAddress></dmaHandle></item>" +
                "<item><portHandle><name>127.0.1.5</name><tag>DGW-B</tag></portHandle><dmaHandle><dmaAddress>2</dmaAddress></dmaHandle></item></pArrConfig></config>");
        }

        private const string Online = "<config><tagALVATEC>PLANT-S</tagALVATEC><nConfigRevision>1</nConfigRevision><pArrConfig></pArrConfig></config>";

        /// <summary>
        /// From the frame (the DTM online), the file source as the wizard first shows it, a file
        /// picked: Next imports it on to the verification; Next there sets it (its ALVATEC tag too)
        /// and the result page's Close leaves the tag as the ALVATEC's, on the offline GUI and the server.
        /// A file of the content given leads to the page named.
        /// </summary>
        private static void ImportFile(Action<global::Briririx.Alvatec.TopologyGui.TopologyGui, PrireLin.Frameworks.GUIBase.StandardControls.Wizard.Wizard, Button, DeviceApplication> run,
            string content = null, string page = "wizardVerifyTopologyPage")
        {
            WithWizard((topology, wizard, next, entries, application) =>
            {
                Assert.True(entries.Single(b => b.Text == "TopologyFromFile").Checked);
                string file = Path.Combine(Path.GetTempPath(), "import.xml");
                File.WriteAllText(file, content ?? Online.Replace("PLANT-S", "FILE-ALV"));
                AlvatecTestSetup.Field<PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox>(topology, "stringTextboxTopologyFilename").Value = file;
                Assert.True(AlvatecTestSetup.WaitFor(() => next.Enabled, 30000), "Next never becomes usable");
                next.PerformClick();
                Assert.True(AlvatecTestSetup.WaitFor(() => wizard.SelectedPage == AlvatecTestSetup.Field<object>(topology, page) && (next.Enabled || content != null), 30000), "the wizard stays on " + wizard.SelectedPage.StepTitle);
                run(topology, wizard, next, application);
            }, Online);
        }

        /// <summary>
        /// A file that is no topology file: Next does not go on to the verification; the summary
        /// shows why, and its Restart leads back to picking a file.
        /// </summary>
        [Fact]
        public void TheTopologyWizardShowsWhyAFileIsNoTopology()
        {
            ImportFile((topology, wizard, next, application) =>
            {
                PrireLin.Frameworks.GUIBase.StandardControls.UniversalListbox result = AlvatecTestSetup.Field<PrireLin.Frameworks.GUIBase.StandardControls.UniversalListbox>(topology, "listboxWizardResult");
                Assert.True(AlvatecTestSetup.WaitFor(() => ((string)result.Value).StartsWith("The given config file could not be imported or read."), 20000), "the summary reads: " + result.Value);
                AlvatecTestSetup.Field<Button>(wizard, "_buttonRestart").PerformClick();
                Assert.Same(AlvatecTestSetup.Field<object>(topology, "wizardStartPage"), wizard.SelectedPage);
            }, "some notes, no topology", "wizardResultPage");
        }

        [Fact]
        public void TheTopologyWizardGoesOnFromTheFileSourceAsFirstShown()
        {
            ImportFile((topology, wizard, next, application) => { });
        }

        [Fact]
        public void TheTagTheTopologyWizardSetsIsTheAlvatecsAfterClose()
        {
            AlvatecOfflineSession offline = null;
            ImportFile((topology, wizard, next, application) =>
            {
                offline = AlvatecTestSetup.Field<AlvatecOfflineSession>(application.GetModule("DeviceModel").GetPort("OfflineGui"), "_session");
                next.PerformClick();
                Assert.True(AlvatecTestSetup.WaitFor(() => wizard.SelectedPage == AlvatecTestSetup.Field<object>(topology, "wizardResultPage"), 60000), "the wizard stays on " + wizard.SelectedPage.StepTitle);
                AlvatecTestSetup.Field<Button>(wizard, "_buttonClose").PerformClick();
            });
            Assert.Equal("FILE-ALV", offline.AlvatecDeviceInformation.TAG.Value);
            Assert.Contains("<tagALVATEC>FILE-ALV ", File.ReadAllText(Path.Combine(Path.GetTempPath(), "ALVATECService.config.xml")));
        }

        /// <summary>
        /// The gateway source, no gateway ticked: Next asks whether to go on without one, and No
        /// keeps the gateway list.
        /// </summary>
        [Fact]
        public void NoToGoingOnWithoutAGatewayStaysOnTheGatewayList()
        {
            WithWizard((topology, wizard, next, entries, application) =>
            {
                entries.Single(b => b.Text == "GatewayTopology").PerformClick();
                Assert.True(AlvatecTestSetup.WaitFor(() => next.Enabled, 30000), "Next never becomes usable");
                next.PerformClick();
                object gateways = AlvatecTestSetup.Field<object>(topology, "wizardScanDiagGatewaysPage");
                Assert.True(AlvatecTestSetup.WaitFor(() => wizard.SelectedPage == gateways && next.Enabled, 30000), "the gateway list never shows");
                bool answered = false;
                using (System.Windows.Forms.Timer no = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    // (the question's modal loop runs the timer)
                    no.Tick += delegate
                    {
                        Form question = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text == "No Gateway selected");
                        if (question != null && (answered = true))
                            question.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).OfType<Button>().Single(b => b.Text.Replace("&", "") == "No").PerformClick();
                    };
                    no.Start();
                    next.PerformClick();
                    Assert.True(AlvatecTestSetup.WaitFor(() => answered && AlvatecTestSetup.Field<Control>(wizard, "_panelButtons").Enabled, 30000), "the question's answer never reaches the wizard");
                }
                Thread.Sleep(500);
                Application.DoEvents();
                Assert.Same(gateways, wizard.SelectedPage);
            }, Online, "No Gateway selected");
        }

        /// <summary>
        /// The wizard imports a configuration file: the file's ports.
        /// </summary>
        [Fact]
        public void TheTopologyWizardImportsAFile()
        {
            WithGui("TopologyGui", (gui, application, configFile) =>
            {
                TopologySession session = AlvatecTestSetup.Field<TopologySession>(application.GetModule("DeviceModel").GetPort("TopologyGui"), "_session");
                string file = Path.Combine(Path.GetTempPath(), "import.xml");
                File.WriteAllText(file, File.ReadAllText(configFile).Replace("COM4", "COM9").Replace("P-NORTH", "P-FILE"));
                session.TopologyFilename.Value = file;
                Finish(() => session.ImportTopologyFromFileContainer.Start.StartCommand(), session.ImportTopologyFromFileContainer.Start);
                Assert.Equal("P-FILE", Assert.Single(session.Topology.Tree.Value.Ports).Tag.Trim());
            });
        }

        /// <summary>
        /// The wizard's port scan: the server's ports listed (a configured one ticked), its ADMs
        /// attached within the scan range found as new and checked; in the verification unticking
        /// the new port unticks its ADM too.
        /// </summary>
        [Fact]
        public void TheTopologyWizardScansTheTickedPortsWithinTheRange()
        {
            WithGui("TopologyGui", (gui, application, configFile) =>
            {
                TopologySession session = AlvatecTestSetup.Field<TopologySession>(application.GetModule("DeviceModel").GetPort("TopologyGui"), "_session");
                File.WriteAllText(configFile, File.ReadAllText(configFile).Replace("</pArrConfig>",
                    "<item><portHandle><name>COM4</name><tag>P-NORTH</tag></portHandle><dmaHandle><dmaAddress>40</dmaAddress><tag>ADM-40</tag></dmaHandle></item></pArrConfig>"));
                string attached = Path.Combine(Path.GetTempPath(), "AdmDevice.attached");
                File.WriteAllText(attached, "COM4:7\nCOM4:40\n");
                try
                {
                    Finish(() => session.ScanPortProgressContainer.GetScanPortsCommand.StartCommand(), session.ScanPortProgressContainer.GetScanPortsCommand);
                    Assert.True(Assert.Single(session.ScanPortProgressContainer.ScanPorts.Value, p => p.Name == "COM4").Selected);
                    Finish(() => session.ScanPortProgressContainer.Start.StartCommand(), session.ScanPortProgressContainer.Start);
                }
                finally
                {
                    File.Delete(attached);
                }
                global::Briririx.DataTypes.ALVATECTopology.TEPort port = Assert.Single(session.Topology.Tree.Value.Ports);
                // the default range 1 to 31: the ADM at 40 is not scanned
                Assert.Equal((byte)7, Assert.Single(port.ADMs).Address);
                Assert.Equal(global::Briririx.DataTypes.ALVATECTopology.TopologyElement.CheckBoxState.Checked, port.ADMs[0].ModificationCheckBoxState);

                session.CheckedChangedTopologyElementCommand.StartCommand("ALVATEC/0");
                Assert.True(AlvatecTestSetup.WaitFor(() => session.CheckedChangedTopologyElementCommand.IsReady, 20000), "the verification never takes the click");
                port = session.Topology.Tree.Value.Ports[0];
                Assert.Equal(global::Briririx.DataTypes.ALVATECTopology.TopologyElement.CheckBoxState.Unchecked, port.ModificationCheckBoxState);
                Assert.Equal(global::Briririx.DataTypes.ALVATECTopology.TopologyElement.CheckBoxState.Unchecked, port.ADMs[0].ModificationCheckBoxState);
            });
        }

        /// <summary>
        /// Import Device Tags (the offline GUI's file dialog, then the session's command) adds the
        /// devices of the file's segments to the project's segments of the same tag.
        /// </summary>
        [Fact]
        public void ImportDeviceTagsAddsTheFilesDevicesToTheSegmentOfTheSameTag()
        {
            WithGui("OfflineGui", (gui, application, configFile) =>
            {
                global::Briririx.Alvatec.OfflineGui.AlvatecOfflineGui offline = gui.Controls.OfType<global::Briririx.Alvatec.OfflineGui.AlvatecOfflineGui>().Single();
                AlvatecOfflineSession session = AlvatecTestSetup.Field<AlvatecOfflineSession>(application.GetModule("DeviceModel").GetPort("OfflineGui"), "_session");
                session.Topology.Tree.Value = global::Briririx.Alvatec.DeviceModel.TopologyHandling.TopologyImporter.AlvatecConfig2TEAlvatec(session.Topology.Tree.Value.Revision,
                    new global::AlleLix.ALVATECConfig("PLANT", 1, global::AlleLix.ConfigType.ItemStateString, new[] { new global::AlleLix.ConfigPort(new global::AlleLix.PortHandle("COM4", "P-NORTH"), new[] { new global::AlleLix.DmaHandle(7, "ADM-7", new[] { "S1", "S2", "S3", "S4" }) }) }));
                OpenFileDialog dialog = AlvatecTestSetup.Field<OpenFileDialog>(offline, "dialogOpenAlvatecConfig");
                dialog.FileName = Path.Combine(Path.GetTempPath(), "tags.xml");
                File.WriteAllText(dialog.FileName, "<config><tagALVATEC>OTHER</tagALVATEC><pArrConfig><item><portHandle><name>COM2</name><tag>P</tag></portHandle><dmaHandle><dmaAddress>3</dmaAddress><tag>ADM-3</tag><tagSeg1>X</tagSeg1><tagSeg2>S1</tagSeg2><tagSeg3>Y</tagSeg3><tagSeg4>Z</tagSeg4><nodesSeg2><item><address>20</address><tag>FT-101</tag></item></nodesSeg2></dmaHandle></item></pArrConfig></config>");
                Finish(() => typeof(global::Briririx.Alvatec.OfflineGui.AlvatecOfflineGui).GetMethod("ImportDeviceTags", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(offline, new object[] { null, new PrireLin.Components.GUI.ShellControls.ModalDialogFramework.CommonDialogClosedEventArgs(dialog, DialogResult.OK) }), session.ImportDeviceTags);
                Assert.Equal("FT-101", Assert.Single(session.Topology.Tree.Value.Ports[0].ADMs[0].Segments[0].Nodes).Tag.Trim());
            });
        }
    }
}
