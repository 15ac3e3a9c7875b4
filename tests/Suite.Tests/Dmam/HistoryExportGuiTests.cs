using System.Linq;
using System.Windows.Forms;
using Jigfdt.Fdt100;
using Xunit;

namespace Suite.Tests.Dmam
{
    /// <summary>
    /// The frame opens the DM-AM's History Export function: the ADM's history export GUI (022) on
    /// the DM-AM device model's history export port (051), whose online session locks the data set
    /// while the GUI is open and unlocks it as the GUI is released.
    /// </summary>
    public class HistoryExportGuiTests
    {
        private sealed class Frame : IFdtContainer, IDtmEvents
        {
            public void OnErrorMessage(string systemTag, string errorMessage) { }
            public void OnUploadFinished(string systemTag, string invokeId, bool success) { }
            public void OnDownloadFinished(string systemTag, string invokeId, bool success) { }
            public void OnInvokedFunctionFinished(string systemTag, string invokeId, bool success) { }
        }

        [Fact]
        public void TheFrameOpensTheHistoryExportOnTheDeviceModel()
        {
            global::Briririx.Dmam.Dtm.Dmam dtm = new global::Briririx.Dmam.Dtm.Dmam();
            Assert.True(dtm.Environment("Tests_HE", new Frame()));
            Assert.True(dtm.InitNew("DM_AMMain.GenericFDTMain"));
            try
            {
                using (global::Briririx.Dmam.Dtm.DmamGui gui = new global::Briririx.Dmam.Dtm.DmamGui())
                {
                    Assert.True(gui.Init(dtm, "<FDT><FunctionCall functionId=\"HistoryExport\" /></FDT>"));
                    Assert.Single(gui.Controls.OfType<global::Briririx.Adm.Gui.HistoryExport.HistoryExportGui>());
                    for (int i = 0; i < 25; i++)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }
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
