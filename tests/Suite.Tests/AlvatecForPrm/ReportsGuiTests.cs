/*
 * Opens the DTM's Reports function as a frame would and waits until the reports GUI has started
 * data access. The test writes a server configuration file, starts the server and waits for it. It
 * then creates the DTM on defaults and points the device model's IP port at the test server. A
 * WinForms timer closes the modal dialogs that going online raises, until the DTM is released.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using ALVATEC;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using Jigfdt.Fdt100;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.AlvatecForPrm
{
    /// <summary>
    /// The AlvatecForPrm DTM opens Reports (078's GUI, named by its function manager 083) as a frame
    /// asks for it, on 071's reports GUI port of its device model, which takes the device model
    /// online to the ALVATEC server of its communication settings.
    /// </summary>
    [Collection("Alvatec")]
    public class ReportsGuiTests
    {
        /// <summary>
        /// Container handed to Environment; it adds no members of its own.
        /// </summary>
        private sealed class Frame : IFdtContainer
        {
        }

        [Fact]
        public void TheFrameOpensReportsOnTheDeviceModel()
        {
            using (new AlvatecTestSetup())
            {
                // Writes the configuration file before the server starts: plant tag PLANT-P,
                // revision 1, one port COM4 tagged P-NORTH with a DMA at address 7.
                File.WriteAllText(Path.Combine(Path.GetTempPath(), "ALVATECService.config.xml"),
                    "<config><tagALVATEC>PLANT-P</tagALVATEC><nConfigRevision>1</nConfigRevision><pArrConfig><item><portHandle><name>COM4</name><tag>P-NORTH</tag></portHandle>" +
                    "<dmaHandle><dmaAddress>7</dmaAddress></dmaHandle></item></pArrConfig></config>");
                new AlvatecServiceCtrl().Start();
                // The server must be up before the GUI opens, since opening it takes the device
                // model online.
                Assert.True(AlvatecTestSetup.WaitForServer());
                global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrm dtm = new global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrm();
                Assert.True(dtm.Environment("Tests_1", new Frame()));
                Assert.True(dtm.InitNew("ZalraTix.AlvatecForPrm"));
                // (the dialogs of going online, which opening the GUI starts, are closed until the DTM is released)
                System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
                // Snapshots the visible modal forms with ToArray before closing any, because
                // closing a form changes OpenForms while it is being enumerated.
                closer.Tick += delegate
                {
                    foreach (System.Windows.Forms.Form window in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Visible && f.Modal).ToArray())
                        window.Close();
                };
                closer.Start();
                try
                {
                    DeviceApplication application = (DeviceApplication)typeof(DTMTransparentProxyBase).GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dtm);
                    ((global::Briririx.AlvatecForPrm.DeviceModel.StaticMainPort)application.GetModule("DeviceModel").MainPort).AlvatecDatasetPrm.CommSettings.IpPort.Value = AlvatecTestSetup.Port;
                    using (global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrmGui gui = new global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrmGui())
                    {
                        // The function call XML names Reports as the function id, and Init builds
                        // the matching GUI inside the control.
                        Assert.True(gui.Init(dtm, "<FDT><FunctionCall functionId=\"Reports\" /></FDT>"));
                        global::Briririx.Alvatec.ReportsGui.AlvatecReportsGui reports = gui.Controls.OfType<global::Briririx.Alvatec.ReportsGui.AlvatecReportsGui>().Single();
                        // The GUI counts as connected once its session state has the
                        // DataAccessStarted flag; the test waits up to 20 seconds for it.
                        Assert.True(AlvatecTestSetup.WaitFor(() => reports.GuiManager.SessionState.HasFlag(global::PrireLin.Frameworks.GUIBase.SessionState.DataAccessStarted), 20000), "the reports GUI never connects");
                        Assert.True(gui.PrepareToRelease());
                    }
                }
                finally
                {
                    Assert.True(dtm.ReleaseDtm());
                    // The timer is disposed only after ReleaseDtm, so dialogs raised during
                    // release still get closed.
                    closer.Dispose();
                }
            }
        }
    }
}
