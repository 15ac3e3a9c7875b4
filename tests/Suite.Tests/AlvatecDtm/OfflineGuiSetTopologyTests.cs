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
        private sealed class Frame : IFdtContainer
        {
        }

        [Fact]
        public void SetTopologySetsTheProjectsTopologyToTheServerAndEnds()
        {
            using (new AlvatecTestSetup())
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AlvatecConst.Registry.REGISTRY_SETTINGS_PATH))
                {
                    key.SetValue("IpPort", AlvatecTestSetup.Port.ToString());
                }
                string configFile = Path.Combine(Path.GetTempPath(), "ALVATECService.config.xml");
                File.WriteAllText(configFile, "<config><tagALVATEC>PLANT-S</tagALVATEC><nConfigRevision>1</nConfigRevision><pArrConfig><item><portHandle><name>COM4</name><tag>P-NORTH</tag></portHandle><dmaHandle><dmaAddress>7</dmaAddress></dmaHandle></item></pArrConfig></config>");
                new AlvatecServiceCtrl().Start();
                Assert.True(AlvatecTestSetup.WaitForServer());
                global::Briririx.Alvatec.Dtm.Alvatec dtm = new global::Briririx.Alvatec.Dtm.Alvatec();
                try
                {
                    Assert.True(dtm.Environment("Tests_1", new Frame()));
                    Assert.True(dtm.InitNew("ALVATECCommMain.GenericFDTMain"));
                    using (global::Briririx.Alvatec.Dtm.AlvatecGui gui = new global::Briririx.Alvatec.Dtm.AlvatecGui())
                    {
                        Assert.True(gui.Init(dtm, "<FDT><FunctionCall functionId=\"OfflineGui\" /></FDT>"));
                        global::Briririx.Alvatec.OfflineGui.AlvatecOfflineGui offline = gui.Controls.OfType<global::Briririx.Alvatec.OfflineGui.AlvatecOfflineGui>().Single();
                        DeviceApplication application = (DeviceApplication)typeof(DTMTransparentProxyBase)
                            .GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dtm);
                        AlvatecOfflineSession session = AlvatecTestSetup.Field<AlvatecOfflineSession>(application.GetModule("DeviceModel").GetPort("OfflineGui"), "_session");
                        ToolStripButton setTopology = AlvatecTestSetup.Field<ToolStripButton>(offline, "toolbuttonSetTopology");
                        Assert.True(AlvatecTestSetup.WaitFor(() => setTopology.Enabled, 20000), "Set Topology never becomes usable");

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
                            setTopology.PerformClick();
                            Assert.True(AlvatecTestSetup.WaitFor(() => session.OnlineCommands.SetTopologyCommand.State != ECommandState.Inactive, 20000), "the click starts no command");
                            Assert.True(AlvatecTestSetup.WaitFor(() => session.OnlineCommands.SetTopologyCommand.IsReady, 60000),
                                "the session's command stays " + session.OnlineCommands.SetTopologyCommand.State + "; shown: " + string.Join(", ", shown));
                        }
                        Assert.Equal(ECommandState.Success, session.OnlineCommands.SetTopologyCommand.State);
                        // the new project's topology (no ports) is now the server's
                        Assert.DoesNotContain("COM4", File.ReadAllText(configFile));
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
    }
}
