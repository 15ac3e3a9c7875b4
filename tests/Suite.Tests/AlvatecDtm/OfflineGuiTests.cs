/*
 * Drives the DTM through the calls a frame makes, in a fixed order: Environment, InitNew, GUI Init
 * with an OfflineGui function call, PrepareToRelease, then ReleaseDtm. Between Init and
 * PrepareToRelease it polls the hosted offline control until both the Initialized and
 * DataAccessStarted session flags are set. The DTM must be initialised before the GUI binds to it,
 * and the GUI is released before the DTM.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Jigfdt.Fdt100;
using Xunit;

namespace Suite.Tests.AlvatecDtm
{
    /// <summary>
    /// The ALVATEC DTM (074) opens its offline GUI (077) as an FDT frame asks for it: on the device
    /// model's OfflineGui port, to whose data access the GUI connects.
    /// </summary>
    public class OfflineGuiTests
    {
        /// <summary>
        /// Has no members; Environment only needs some IFdtContainer to hold.
        /// </summary>
        private sealed class Frame : IFdtContainer
        {
        }

        [Fact]
        public void TheFrameOpensTheOfflineGuiOnTheDeviceModel()
        {
            global::Briririx.Alvatec.Dtm.Alvatec dtm = new global::Briririx.Alvatec.Dtm.Alvatec();
            Assert.True(dtm.Environment("Tests_1", new Frame()));
            Assert.True(dtm.InitNew("ALVATECCommMain.GenericFDTMain"));
            try
            {
                using (global::Briririx.Alvatec.Dtm.AlvatecGui gui = new global::Briririx.Alvatec.Dtm.AlvatecGui())
                {
                    Assert.True(gui.Init(dtm, "<FDT><FunctionCall functionId=\"OfflineGui\" /></FDT>"));
                    global::Briririx.Alvatec.OfflineGui.AlvatecOfflineGui offline = gui.Controls.OfType<global::Briririx.Alvatec.OfflineGui.AlvatecOfflineGui>().Single();
                    global::PrireLin.Frameworks.GUIBase.SessionState started = global::PrireLin.Frameworks.GUIBase.SessionState.Initialized | global::PrireLin.Frameworks.GUIBase.SessionState.DataAccessStarted;
                    DateTime end = DateTime.Now.AddSeconds(20);
                    // Both flags must be present at once: with Initialized alone, the masked value
                    // equals Initialized, not started, and the loop goes on.
                    while ((offline.GuiManager.SessionState & started) != started)
                    {
                        Assert.True(DateTime.Now < end, "the offline GUI never connects to the device model");
                        // Pumps this thread's message loop, so any work the GUI queues there can
                        // run while the test waits.
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }
                    Assert.True(gui.PrepareToRelease());
                }
            }
            finally
            {
                // Sits in finally, so the DTM is released even after a failed assertion.
                Assert.True(dtm.ReleaseDtm());
            }
        }
    }
}
