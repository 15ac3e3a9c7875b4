using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ALVATEC;
using BrinoLin.BasicDataTypes;
using Briririx.DataTypes;
using Briririx.Services;
using Jigfdt.Fdt100;
using Microsoft.Win32;
using PrireLin.Components.GUI.NativeControls.MessageArea;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.AlvatecDtm
{
    /// <summary>
    /// The ALVATEC DTM (074) opens its diagnostics GUI (073) as an FDT frame asks for it, on the
    /// device model's DiagnosticsGui port: the port's session goes online with the GUI (the
    /// configuration question closed: the server keeps its configuration), polls the server's
    /// alarms and lists each segment of the configured ADM the server does not reach; the hint
    /// tells that the server's configuration differs from the project's. Closing the GUI ends the
    /// polling, so the DTM is released.
    /// </summary>
    [Collection("Alvatec")]
    public class DiagnosticsGuiTests
    {
        private sealed class Frame : IFdtContainer
        {
        }

        [Fact]
        public void TheDiagnosticsGuiListsTheServersAlarmsAndTheConfigurationDifference()
        {
            using (new AlvatecTestSetup())
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AlvatecConst.Registry.REGISTRY_SETTINGS_PATH))
                {
                    key.SetValue("IpPort", AlvatecTestSetup.Port.ToString());
                }
                File.WriteAllText(Path.Combine(Path.GetTempPath(), "ALVATECService.config.xml"),
                    "<config><tagALVATEC>PLANT-D</tagALVATEC><nConfigRevision>2</nConfigRevision><pArrConfig><item><portHandle><name>COM4</name><tag>P-NORTH</tag></portHandle>" +
                    "<dmaHandle><dmaAddress>7</dmaAddress><tag>ADM-7</tag><tagSeg1>S1</tagSeg1><tagSeg2>S2</tagSeg2><tagSeg3>S3</tagSeg3><tagSeg4>S4</tagSeg4></dmaHandle></item></pArrConfig></config>");
                new AlvatecServiceCtrl().Start();
                Assert.True(AlvatecTestSetup.WaitForServer());
                global::Briririx.Alvatec.Dtm.Alvatec dtm = new global::Briririx.Alvatec.Dtm.Alvatec();
                Assert.True(dtm.Environment("Tests_1", new Frame()));
                Assert.True(dtm.InitNew("ALVATECCommMain.GenericFDTMain"));
                try
                {
                    using (global::Briririx.Alvatec.Dtm.AlvatecGui gui = new global::Briririx.Alvatec.Dtm.AlvatecGui())
                    using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 })
                    {
                        // the configuration question: closed (its modal loop runs this timer)
                        closer.Tick += delegate
                        {
                            foreach (Form window in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Text == "Configuration is different").ToArray())
                                window.Close();
                        };
                        closer.Start();
                        Assert.True(gui.Init(dtm, "<FDT><FunctionCall functionId=\"Diagnostics\" /></FDT>"));
                        global::Briririx.Alvatec.DiagnosticsGui.DiagnosticsGui diagnostics = gui.Controls.OfType<global::Briririx.Alvatec.DiagnosticsGui.DiagnosticsGui>().Single();
                        global::Briririx.Alvatec.Controls.AlarmDiagnosticsListControl list = AlvatecTestSetup.Field<global::Briririx.Alvatec.Controls.AlarmDiagnosticsListControl>(diagnostics, "alarmDiagnosticsListControl");
                        Func<AlvatecAlarmsAndWarningsItem[]> listed = () =>
                        {
                            GenericListValue<AlvatecAlarmsAndWarningsItem> alarms = AlvatecTestSetup.Field<GenericListValue<AlvatecAlarmsAndWarningsItem>>(list, "_currentalarms");
                            return alarms == null ? new AlvatecAlarmsAndWarningsItem[0] : alarms.Value;
                        };
                        Func<MessageTemplate> hint = () => AlvatecTestSetup.Field<MessageTemplate>(diagnostics, "alvatecConfigNotInSyncTemplate");
                        DateTime end = DateTime.Now.AddSeconds(30);
                        while (listed().Length == 0 || hint() == null || !hint().Visible)
                        {
                            Assert.True(DateTime.Now < end, "the GUI never shows the server's alarms and the configuration difference");
                            Application.DoEvents();
                            Thread.Sleep(20);
                        }
                        // errors are listed whatever the filter: one a segment of the ADM not reached
                        Assert.Equal(new[] { "S1", "S2", "S3", "S4" }, listed().Select(a => a.SegmentTag));
                        Assert.All(listed(), a => Assert.Equal("ADM not available", a.StatusText.ToString()));
                        Assert.All(listed(), a => Assert.Equal("P-NORTH", a.PortTag));
                        Assert.StartsWith("The configuration of ALVATEC server is different", hint().Text);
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
