/*
 * Checks that the ADM DTM, asked for the History Export function, puts a HistoryExportGui into its
 * GUI and locks the frame's data set exactly once. The test frame counts lock and unlock calls,
 * and the test polls that count until a lock arrives or the wait ends.
 */
using System.Linq;
using System.Windows.Forms;
using Jigfdt.Fdt100;
using Xunit;

namespace Suite.Tests.AdmGui
{
    /// <summary>
    /// The frame opens the ADM's History Export function: 022 on the ADM device model's history
    /// export port, whose online session locks the data set while the GUI is open.
    /// </summary>
    public class HistoryExportGuiTests
    {
        /// <summary>
        /// Locked goes up by one on each LockDataSet and down by one on each UnlockDataSet, so 1
        /// means exactly one lock is still held.
        /// </summary>
        private sealed class Frame : IFdtContainer, IDtmEvents, IFdtContainerDataSet
        {
            public int Locked;
            public void OnErrorMessage(string systemTag, string errorMessage) { }
            public void OnUploadFinished(string systemTag, string invokeId, bool success) { }
            public void OnDownloadFinished(string systemTag, string invokeId, bool success) { }
            public void OnInvokedFunctionFinished(string systemTag, string invokeId, bool success) { }
            public bool LockDataSet(string systemTag) { Locked++; return true; }
            public bool UnlockDataSet(string systemTag) { Locked--; return true; }
        }

        [Fact]
        public void TheFrameOpensTheHistoryExportOnTheAdm()
        {
            Frame frame = new Frame();
            global::Briririx.Adm.Dtm.Adm dtm = new global::Briririx.Adm.Dtm.Adm();
            // The frame is handed in here, and it is what later receives the data set lock calls.
            Assert.True(dtm.Environment("Tests_AHE", frame));
            Assert.True(dtm.InitNew("DMEMain.GenericFDTMain"));
            try
            {
                using (global::Briririx.Adm.Dtm.AdmGui gui = new global::Briririx.Adm.Dtm.AdmGui())
                {
                    Assert.True(gui.Init(dtm, "<FDT><FunctionCall functionId=\"HistoryExport\" /></FDT>"));
                    Assert.Single(gui.Controls.OfType<global::Briririx.Adm.Gui.HistoryExport.HistoryExportGui>());
                    // Polls at most 50 times with a 20 ms sleep, which is roughly one second. It
                    // stops as soon as a lock is counted, and DoEvents lets queued UI work run in
                    // the meantime.
                    for (int i = 0; i < 50 && frame.Locked == 0; i++)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }
                    // Exactly one lock must be held while the GUI is still open.
                    Assert.Equal(1, frame.Locked);
                    Assert.True(gui.PrepareToRelease());
                }
            }
            finally
            {
                // Runs in finally, so the DTM is released even when an assertion above fails.
                Assert.True(dtm.ReleaseDtm());
            }
        }
    }
}
