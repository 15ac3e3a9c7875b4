using System;
using System.IO;
using System.Linq;
using System.Threading;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.Exceptions;
using Briririx.Services.Application.Topology;
using Jigfdt.Fdt100;
using Xunit;

namespace Suite.Tests.AlvatecDtm
{
    /// <summary>
    /// Children of the ALVATEC DTM (074): its FDT adapter's topology port (075) validates a child
    /// the frame places below it, under the frame's data set lock, and asks the device model's
    /// FcdTopology port (071), which counts the ADMs against the operation licence it took from
    /// the licensing server on activation.
    /// </summary>
    public class ChildDtmTests
    {
        [Fact]
        public void TheFrameAddsAPortDtmBelowTheAlvatec()
        {
            FdtFrame.Frame frame = new FdtFrame.Frame();
            IDtm alvatec = frame.CreateDtm("ALVATECCommMain.GenericFDTMain");
            Assert.True(frame.AddNode("FdtFrame_1", alvatec, null, "ALVATECCommMain.GenericFDTMain"));
            try
            {
                Assert.True(frame.AddChild("FdtFrame_1", "ALVATECPortMain.GenericFDTMain", "FdtFrame_2"));
                Assert.Contains("FdtFrame_2", frame.GetChildNodes("FdtFrame_1"));
            }
            finally
            {
                frame.ReleaseAll();
            }
        }

        [Fact]
        public void TheFrameCannotPlaceAnAdmDirectlyBelowTheAlvatec()
        {
            FdtFrame.Frame frame = new FdtFrame.Frame();
            IDtm alvatec = frame.CreateDtm("ALVATECCommMain.GenericFDTMain");
            Assert.True(frame.AddNode("FdtFrame_1", alvatec, null, "ALVATECCommMain.GenericFDTMain"));
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            string close = Environment.GetEnvironmentVariable("FDTFRAME_CLOSE_WHEN_SHOWN");
            try
            {
                Console.SetOut(output);
                Environment.SetEnvironmentVariable("FDTFRAME_CLOSE_WHEN_SHOWN", "1");
                Assert.False(frame.AddChild("FdtFrame_1", "DMEMain.GenericFDTMain", "FdtFrame_2"));
            }
            finally
            {
                Console.SetOut(console);
                Environment.SetEnvironmentVariable("FDTFRAME_CLOSE_WHEN_SHOWN", close);
                frame.ReleaseAll();
            }
            // an ADM goes below a port: "This DTM is not supported as child DTM"
            string[] lines = output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(new[] { "FdtFrame_1: data set locked", "window ", "FdtFrame_1: data set unlocked", "FdtFrame_1: child FdtFrame_2 refused" }, lines);
            Assert.Equal("<DtmSystemTagList></DtmSystemTagList>", frame.GetChildNodes("FdtFrame_1"));
        }

        /// <summary>
        /// A port DTM goes below the ALVATEC: the adapter asks the device model's FcdTopology port,
        /// which takes it as a port (its ADMs after it).
        /// </summary>
        [Fact]
        public void TheAlvatecTakesAPortDtm()
        {
            FdtFrame.Frame frame = new FdtFrame.Frame();
            IDtm alvatec = frame.CreateDtm("ALVATECCommMain.GenericFDTMain");
            Assert.True(frame.AddNode("FdtFrame_1", alvatec, null, "ALVATECCommMain.GenericFDTMain"));
            // (a refusal's message is closed: the timer ticks in its modal loop)
            using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                closer.Tick += delegate
                {
                    foreach (System.Windows.Forms.Form window in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Visible).ToArray())
                        window.Close();
                };
                closer.Start();
                try
                {
                    Assert.True(frame.AddNode("FdtFrame_2", frame.CreateDtm("ALVATECPortMain.GenericFDTMain"), null, "ALVATECPortMain.GenericFDTMain"));
                    Assert.True(((IFdtChannelSubTopology)alvatec).ValidateAddChild("FdtFrame_2"));
                }
                finally
                {
                    frame.ReleaseAll();
                }
            }
        }

        /// <summary>
        /// The topology wizard's Set topology (079 on 071's TopologyGui port; not to the server) has
        /// the frame create a port DTM below the ALVATEC for each new port of the imported file (and
        /// the ADM DTMs below it, one only without the operation licence), and delete the DTMs of
        /// what the next file no longer has.
        /// </summary>
        [Fact]
        public void SetTopologyCreatesAndDeletesThePortDtms()
        {
            FdtFrame.Frame frame = new FdtFrame.Frame();
            IDtm alvatec = frame.CreateDtm("ALVATECCommMain.GenericFDTMain");
            Assert.True(frame.AddNode("FdtFrame_1", alvatec, null, "ALVATECCommMain.GenericFDTMain"));
            Func<string, string[]> children = tag => System.Text.RegularExpressions.Regex.Matches(frame.GetChildNodes(tag), "systemTag=\"([^\"]*)\"").Cast<System.Text.RegularExpressions.Match>().Select(m => m.Groups[1].Value).ToArray();
            // (the licence's refusal is closed: the timer ticks while the test waits)
            using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 })
            using (global::Briririx.Alvatec.Dtm.AlvatecGui gui = new global::Briririx.Alvatec.Dtm.AlvatecGui())
            {
                closer.Tick += delegate
                {
                    foreach (System.Windows.Forms.Form window in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Visible).ToArray())
                        window.Close();
                };
                closer.Start();
                try
                {
                    Assert.True(gui.Init(alvatec, "<FDT><FunctionCall functionId=\"TopologyGui\" /></FDT>"));
                    BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.DeviceApplication application = (BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.DeviceApplication)
                        typeof(CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy.DTMTransparentProxyBase).GetField("_application", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(alvatec);
                    global::Briririx.Alvatec.DeviceModel.Structure.TopologySession session = Suite.Tests.Alvatec.AlvatecTestSetup.Field<global::Briririx.Alvatec.DeviceModel.Structure.TopologySession>(application.GetModule("DeviceModel").GetPort("TopologyGui"), "_session");
                    session.SetTopologyToALVATEC.Value = false;
                    session.TopologyFilename.Value = Path.Combine(Path.GetTempPath(), "ports.xml");
                    const string adms = "<dmaHandle><dmaAddress>7</dmaAddress></dmaHandle><dmaHandle><dmaAddress>8</dmaAddress></dmaHandle>";
                    foreach (string ports in new[] { "<item><portHandle><name>COM4</name><tag>P4</tag></portHandle>" + adms + "</item><item><portHandle><name>COM5</name><tag>P5</tag></portHandle></item>",
                        "<item><portHandle><name>COM4</name><tag>P4</tag></portHandle></item>" })
                    {
                        File.WriteAllText(session.TopologyFilename.Value, "<config><tagALVATEC>PLANT</tagALVATEC><nConfigRevision>1</nConfigRevision><pArrConfig>" + ports + "</pArrConfig></config>");
                        foreach (PrireLin.Frameworks.DataObjects.CommandDataObject command in new[] { session.ImportTopologyFromFileContainer.Start, session.SetTopologyContainer.Start })
                        {
                            command.StartCommand();
                            // (the frame makes and releases port and ADM DTMs meanwhile: over a minute on a loaded machine)
                            Assert.True(Suite.Tests.Alvatec.AlvatecTestSetup.WaitFor(() => command.State != PrireLin.DataTypes.ECommandState.Inactive && command.IsReady, 180000), "the command stays " + command.State);
                        }
                        Assert.Equal(ports.Contains("COM5") ? 2 : 1, children("FdtFrame_1").Length);
                        Assert.Equal(ports.Contains("dmaHandle") ? 1 : 0, children("FdtFrame_1").Sum(port => children(port).Length));
                    }
                    Assert.True(gui.PrepareToRelease());
                }
                finally
                {
                    frame.ReleaseAll();
                }
            }
        }

        /// <summary>
        /// The topology wizard from the frame as a user runs it: a file picked whose ADM has a tag
        /// but no segment tags (015 then reads none of its tags), setting it to the server unticked,
        /// Next to the verification and Next there: the ADM DTM the frame creates is at the file's address.
        /// </summary>
        [Fact]
        public void TheTopologyWizardSetsAFilesAdmAtItsAddress()
        {
            FdtFrame.Frame frame = new FdtFrame.Frame();
            IDtm alvatec = frame.CreateDtm("ALVATECCommMain.GenericFDTMain");
            Assert.True(frame.AddNode("FdtFrame_1", alvatec, null, "ALVATECCommMain.GenericFDTMain"));
            Func<string, string> child = tag => System.Text.RegularExpressions.Regex.Match(frame.GetChildNodes(tag), "systemTag=\"([^\"]*)\"").Groups[1].Value;
            try
            {
                SetTopologyFromFile(alvatec, "<config><tagALVATEC>PLANT</tagALVATEC><pArrConfig><item><portHandle><name>COM6</name><tag>P-Q6</tag></portHandle><dmaHandle><dmaAddress>23</dmaAddress><tag>ADM-Q6</tag></dmaHandle></item></pArrConfig></config>");
                string adm = child(child("FdtFrame_1"));
                string parameters = ((IDtm)frame.GetDtmForSystemTag(adm)).GetParameters(string.Empty);
                frame.ReleaseDtmForSystemTag(adm);
                Assert.Contains("busAddress=\"023\"", parameters);
            }
            finally
            {
                frame.ReleaseAll();
            }
        }

        /// <summary>
        /// The topology wizard opened from the frame as a user runs it on a file of the content given,
        /// setting it to the server unticked: Next to the verification, Next there to the result.
        /// </summary>
        private static void SetTopologyFromFile(IDtm alvatec, string content)
        {
            using (System.Windows.Forms.Form window = new System.Windows.Forms.Form { Size = new System.Drawing.Size(1000, 800) })
            using (global::Briririx.Alvatec.Dtm.AlvatecGui gui = new global::Briririx.Alvatec.Dtm.AlvatecGui())
            {
                Assert.True(gui.Init(alvatec, "<FDT><FunctionCall functionId=\"TopologyGui\" /></FDT>"));
                gui.Dock = System.Windows.Forms.DockStyle.Fill;
                window.Controls.Add(gui);
                window.Show();
                global::Briririx.Alvatec.TopologyGui.TopologyGui topology = gui.Controls.OfType<global::Briririx.Alvatec.TopologyGui.TopologyGui>().Single();
                PrireLin.Frameworks.GUIBase.StandardControls.Wizard.Wizard wizard = Suite.Tests.Alvatec.AlvatecTestSetup.Field<PrireLin.Frameworks.GUIBase.StandardControls.Wizard.Wizard>(topology, "wizard");
                System.Windows.Forms.Button next = Suite.Tests.Alvatec.AlvatecTestSetup.Field<System.Windows.Forms.Button>(wizard, "_buttonNext");
                PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox setToServer = Suite.Tests.Alvatec.AlvatecTestSetup.Field<PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox>(topology, "checkboxSetTopology");
                Assert.True(Suite.Tests.Alvatec.AlvatecTestSetup.WaitFor(() => setToServer.Value != null, 20000), "the wizard never shows its settings");
                ((System.Windows.Forms.CheckBox)typeof(PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox).GetField("_checkBox", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(setToServer)).Checked = false;
                string file = Path.Combine(Path.GetTempPath(), "adm.xml");
                File.WriteAllText(file, content);
                Suite.Tests.Alvatec.AlvatecTestSetup.Field<PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox>(topology, "stringTextboxTopologyFilename").Value = file;
                Assert.True(Suite.Tests.Alvatec.AlvatecTestSetup.WaitFor(() => next.Enabled, 30000), "Next never becomes usable");
                next.PerformClick();
                Assert.True(Suite.Tests.Alvatec.AlvatecTestSetup.WaitFor(() => wizard.SelectedPage == Suite.Tests.Alvatec.AlvatecTestSetup.Field<object>(topology, "wizardVerifyTopologyPage") && next.Enabled, 30000), "the wizard stays on " + wizard.SelectedPage.StepTitle);
                next.PerformClick();
                // (the frame makes the port and ADM DTMs meanwhile)
                Assert.True(Suite.Tests.Alvatec.AlvatecTestSetup.WaitFor(() => wizard.SelectedPage == Suite.Tests.Alvatec.AlvatecTestSetup.Field<object>(topology, "wizardResultPage"), 180000), "the wizard stays on " + wizard.SelectedPage.StepTitle);
                Assert.True(gui.PrepareToRelease());
            }
        }

        /// <summary>
        /// The wizard run twice (the first file renames the ALVATEC, the second renames its ADM and
        /// adds a port), then the offline GUI in the same frame: its tree shows the second file's
        /// topology, also after its OK.
        /// </summary>
        [Fact]
        public void TheOfflineGuiShowsWhatTheSecondWizardRunSet()
        {
            FdtFrame.Frame frame = new FdtFrame.Frame();
            IDtm alvatec = frame.CreateDtm("ALVATECCommMain.GenericFDTMain");
            Assert.True(frame.AddNode("FdtFrame_1", alvatec, null, "ALVATECCommMain.GenericFDTMain"));
            const string crane = "<item><portHandle><name>COM6</name><tag>P-CRANE</tag></portHandle><dmaHandle><dmaAddress>22</dmaAddress><tag>ADM-CRANE22</tag><tagSeg1>CR22-1</tagSeg1><tagSeg2>CR22-2</tagSeg2><tagSeg3>CR22-3</tagSeg3><tagSeg4>CR22-4</tagSeg4></dmaHandle></item>";
            try
            {
                SetTopologyFromFile(alvatec, "<config><tagALVATEC>CRANE-3</tagALVATEC><pArrConfig>" + crane + "</pArrConfig></config>");
                SetTopologyFromFile(alvatec, "<config><tagALVATEC>CRANE-3</tagALVATEC><pArrConfig>" + crane.Replace("CR22", "CR22B").Replace("ADM-CRANE22", "ADM-CRANE22B")
                    + "<item><portHandle><name>COM7</name><tag>P-SILO</tag></portHandle></item></pArrConfig></config>");
                using (System.Windows.Forms.Form window = new System.Windows.Forms.Form { Size = new System.Drawing.Size(1000, 800) })
                using (global::Briririx.Alvatec.Dtm.AlvatecGui gui = new global::Briririx.Alvatec.Dtm.AlvatecGui { Dock = System.Windows.Forms.DockStyle.Fill })
                {
                    Assert.True(gui.Init(alvatec, "<FDT><FunctionCall functionId=\"OfflineGui\" /></FDT>"));
                    window.Controls.Add(gui);
                    window.Show();
                    global::Briririx.Alvatec.OfflineGui.AlvatecOfflineGui offline = gui.Controls.OfType<global::Briririx.Alvatec.OfflineGui.AlvatecOfflineGui>().Single();
                    Suite.Tests.Alvatec.AlvatecTestSetup.Field<PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl>(offline, "extendedTabControlALVATEC").SelectedTabPage = Suite.Tests.Alvatec.AlvatecTestSetup.Field<PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage>(offline, "extendedTabPageALVATECTopology");
                    System.Windows.Forms.TreeView view = Suite.Tests.Alvatec.AlvatecTestSetup.Field<System.Windows.Forms.TreeView>(Suite.Tests.Alvatec.AlvatecTestSetup.Field<System.Windows.Forms.Control>(offline, "alvatecTopologyTreeview"), "treeViewTopology");
                    Func<System.Windows.Forms.TreeNodeCollection, string> texts = null;
                    texts = nodes => string.Concat(nodes.Cast<System.Windows.Forms.TreeNode>().Select(n => n.Text + "\n" + texts(n.Nodes)));
                    Func<bool> shown = () => texts(view.Nodes).Contains("<022,ADM-CRANE22B>") && texts(view.Nodes).Contains("CR22B-4") && texts(view.Nodes).Contains("P-SILO") && !texts(view.Nodes).Contains("ADM-CRANE22>");
                    Assert.True(Suite.Tests.Alvatec.AlvatecTestSetup.WaitFor(shown, 20000), "the tree shows: " + texts(view.Nodes));
                    Suite.Tests.Alvatec.AlvatecTestSetup.Field<System.Windows.Forms.Button>(Suite.Tests.Alvatec.AlvatecTestSetup.Field<PrireLin.Frameworks.GUIBase.StandardControls.ActionArea>(offline, "actionArea"), "_buttonOk").PerformClick();
                    Thread.Sleep(1000);
                    Assert.True(Suite.Tests.Alvatec.AlvatecTestSetup.WaitFor(shown, 20000), "after OK the tree shows: " + texts(view.Nodes));
                    Assert.True(gui.PrepareToRelease());
                }
            }
            finally
            {
                frame.ReleaseAll();
            }
        }

        private sealed class TopologyClient : IFcdTopologyClient
        {
            public readonly AutoResetEvent Answered = new AutoResetEvent(false);
            public CoDIAException Result;
            public LocalizedString Message;
            public void CanAddChildResponse(int requestId, CoDIAException result, LocalizedString errorMessage) { Result = result; Message = errorMessage; Answered.Set(); }
            public FcdDtmParameters NewParameters;
            public void ChildAddedResponse(int requestId, CoDIAException result, FcdDtmParameters newParameters) { Result = result; NewParameters = newParameters; Answered.Set(); }
            public void ChildRemovedResponse(int requestId, CoDIAException result) { }
            public void PrivateParametersChangedResponse(int requestId, CoDIAException result) { }
            public void GetDeviceStatusResponse(int requestId, CoDIAException result, FcdDeviceStatus status) { }
            public void LoadedClearTopologyResponse(int requestId, CoDIAException result) { }
        }

        /// <summary>
        /// The licensing server holds no licence, so "NoBasicAdmLicense" is refused: a port with one
        /// ADM may be added below the ALVATEC, one with two is refused with the code's full-licence
        /// message (asked as a child DTM asks its parent, through the adapter's direct topology server).
        /// </summary>
        [Fact]
        public void WithoutTheOperationLicenceOnlyOneAdmIsAllowed()
        {
            FdtFrame.Frame frame = new FdtFrame.Frame();
            IDtm alvatec = frame.CreateDtm("ALVATECCommMain.GenericFDTMain");
            Assert.True(frame.AddNode("FdtFrame_1", alvatec, null, "ALVATECCommMain.GenericFDTMain"));
            try
            {
                // as a child DTM reaches its parent's topology (its direct server)
                TopologyClient client = new TopologyClient();
                IFcdTopologyServer topology = (IFcdTopologyServer)((CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy.DTMTransparentProxyBase)alvatec)
                    .GetDirectServer(typeof(IFcdTopologyServer), client, null);

                // a port (its description first) with one ADM
                topology.CanAddChildRequest(1, new[] { EnumFcdChildDescription.Port, EnumFcdChildDescription.Adm }, Guid.Empty);
                Assert.True(client.Answered.WaitOne(10000));
                Assert.True(client.Result.IsSuccess(), client.Result.ToString());

                topology.CanAddChildRequest(2, new[] { EnumFcdChildDescription.Port, EnumFcdChildDescription.Adm, EnumFcdChildDescription.Adm }, Guid.Empty);
                Assert.True(client.Answered.WaitOne(10000));
                Assert.False(client.Result.IsSuccess());
                Assert.Equal("CannotAddAdmNoFullLicense", client.Message.Id);
            }
            finally
            {
                frame.ReleaseAll();
            }
        }

        /// <summary>
        /// A child added without old parameters (null) takes the defaults: a port, an ADM on it.
        /// </summary>
        [Fact]
        public void AChildAddedWithoutOldParametersTakesTheDefaults()
        {
            FdtFrame.Frame frame = new FdtFrame.Frame();
            IDtm alvatec = frame.CreateDtm("ALVATECCommMain.GenericFDTMain");
            Assert.True(frame.AddNode("FdtFrame_1", alvatec, null, "ALVATECCommMain.GenericFDTMain"));
            try
            {
                TopologyClient client = new TopologyClient();
                IFcdTopologyServer topology = (IFcdTopologyServer)((CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy.DTMTransparentProxyBase)alvatec)
                    .GetDirectServer(typeof(IFcdTopologyServer), client, null);

                topology.ChildAddedRequest(1, EnumFcdChildDescription.Port, Guid.Empty, new FcdPortParameters(Guid.Empty, "P-NORTH", "COM4"));
                Assert.True(client.Answered.WaitOne(10000));
                Assert.True(client.Result.IsSuccess(), client.Result.ToString());
                Guid port = client.NewParameters.Uuid;

                topology.ChildAddedRequest(2, EnumFcdChildDescription.Adm, port, null);
                Assert.True(client.Answered.WaitOne(10000), "no answer for the ADM");
                Assert.True(client.Result.IsSuccess(), client.Result.ToString());
                Assert.Equal(1, ((FcdAdmParameters)client.NewParameters).Address);

                topology.ChildAddedRequest(3, EnumFcdChildDescription.Port, Guid.Empty, null);
                Assert.True(client.Answered.WaitOne(10000), "no answer for the port");
                Assert.True(client.Result.IsSuccess(), client.Result.ToString());
                Assert.NotEqual(port, client.NewParameters.Uuid);
            }
            finally
            {
                frame.ReleaseAll();
            }
        }
    }
}
