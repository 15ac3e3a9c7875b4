/*
 * Starts the ALVATEC service and the DTM in the same way as the gateway tests, opens the offline
 * GUI control, and reaches the offline session's check command through reflection on the
 * DeviceModel module's OfflineGui port. It first waits for the opening check to end in a refused
 * connection while the settings are untouched. It then types the test port into the port textbox,
 * commits it, clicks Apply and waits for the check to succeed. Each wait polls for up to 30
 * seconds; the GUI is prepared for release inside its using block, and the DTM is released in the
 * finally block.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using ALVATEC;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using Briririx.Alvatec.DeviceModel.Structure.Containers;
using Briririx.Services.Communication.AlvatecCommunicationService;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using Jigfdt.Fdt100;
using PrireLin.Frameworks.GUIBase.StandardControls;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.AlvatecForPrm
{
    /// <summary>
    /// The AlvatecForPrm DTM's offline GUI (084 on 080's OfflineGui port) checks the ALVATEC server
    /// of its communication settings when it opens (TCP, then the server's revision), and again when
    /// settings typed in are applied.
    /// </summary>
    [Collection("Alvatec")]
    public class OfflineGuiCheckTests
    {
        /// <summary>
        /// An empty frame is enough; the check result is read from the session, not from frame
        /// callbacks.
        /// </summary>
        private sealed class Frame : IFdtContainer
        {
        }

        [Fact]
        public void TheOfflineGuiChecksTheServerOfTheCommunicationSettingsApplied()
        {
            using (new AlvatecTestSetup())
            {
                File.Delete(Path.Combine(Path.GetTempPath(), "ALVATECService.config.xml"));
                new AlvatecServiceCtrl().Start();
                Assert.True(AlvatecTestSetup.WaitForServer());
                global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrm dtm = new global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrm();
                Assert.True(dtm.Environment("Tests_C", new Frame()));
                Assert.True(dtm.InitNew("ZalraTix.AlvatecForPrm"));
                try
                {
                    // _application is private to DTMTransparentProxyBase, so it is read through
                    // that type rather than through the DTM's runtime type.
                    DeviceApplication application = (DeviceApplication)typeof(DTMTransparentProxyBase)
                        .GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dtm);
                    using (global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrmGui gui = new global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrmGui())
                    {
                        Assert.True(gui.Init(dtm, "<FDT><FunctionCall functionId=\"OfflineGui\" /></FDT>"));
                        // The check command comes from the private _session field of the
                        // OfflineGui port, so the asserts follow the session's check result and
                        // not what the GUI displays.
                        AlvatecCheckCommandContainer check = AlvatecTestSetup.Field<global::Briririx.AlvatecForPrm.DeviceModel.AlvatecForPrmOfflineSession>(
                            application.GetModule("DeviceModel").GetPort("OfflineGui"), "_session").CheckAlvatecCommand;
                        // opening: nothing answers at the default port
                        Assert.True(AlvatecTestSetup.WaitFor(() => check.CheckResult.Value == enumCheckAlvatec.FailedConnectionRefused, 30000), "no check on opening: " + check.CheckResult.Value);
                        object offline = gui.Controls.OfType<global::Briririx.AlvatecForPrm.OfflineGui.OfflineGui>().Single();
                        IntegerTextbox port = AlvatecTestSetup.Field<IntegerTextbox>(offline, "numTextboxIpPort");
                        // The port control's inner TextBox is a private field of
                        // NumericTextboxBase; setting its Text is what mimics typing.
                        TextBox typed = (TextBox)typeof(NumericTextboxBase).GetField("_textBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(port);
                        typed.Text = AlvatecTestSetup.Port.ToString();
                        // The private Commit is invoked on the port control after the text is set
                        // and before Apply is clicked.
                        typeof(NumericTextboxBase).GetMethod("Commit", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(port, null);
                        // The Apply button is found through two private fields: the offline GUI's
                        // actionArea, then that area's _buttonApply.
                        AlvatecTestSetup.Field<Button>(AlvatecTestSetup.Field<ActionArea>(offline, "actionArea"), "_buttonApply").PerformClick();
                        // Success is expected only once the applied settings point at the running
                        // server's port.
                        Assert.True(AlvatecTestSetup.WaitFor(() => check.CheckResult.Value == enumCheckAlvatec.Success, 30000), "the applied settings are not checked: " + check.CheckResult.Value);
                        Assert.True(gui.PrepareToRelease());
                    }
                }
                finally
                {
                    Assert.True(dtm.ReleaseDtm());
                }
            }
        }
    }
}
