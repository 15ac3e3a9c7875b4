using System.Linq;
using System.Windows.Forms;
using Jigfdt.Fdt100;
using Xunit;

namespace Suite.Tests.Dmam
{
    /// <summary>
    /// The frame opens the DM-AM's Online Parameterization: the online GUI (055) on the device
    /// model's online GUI port (051, on 010's monitoring port), whose session starts its monitoring
    /// loop; releasing the GUI stops the loop and deactivates the port.
    /// </summary>
    public class OnlineGuiTests
    {
        private sealed class Frame : IFdtContainer, IDtmEvents
        {
            public void OnErrorMessage(string systemTag, string errorMessage) { }
            public void OnUploadFinished(string systemTag, string invokeId, bool success) { }
            public void OnDownloadFinished(string systemTag, string invokeId, bool success) { }
            public void OnInvokedFunctionFinished(string systemTag, string invokeId, bool success) { }
        }

        [Fact]
        public void TheFrameOpensTheOnlineGuiOnTheDeviceModel()
        {
            global::Briririx.Dmam.Dtm.Dmam dtm = new global::Briririx.Dmam.Dtm.Dmam();
            Assert.True(dtm.Environment("Tests_HE", new Frame()));
            Assert.True(dtm.InitNew("DM_AMMain.GenericFDTMain"));
            try
            {
                using (global::Briririx.Dmam.Dtm.DmamGui gui = new global::Briririx.Dmam.Dtm.DmamGui())
                {
                    Assert.True(gui.Init(dtm, "<FDT><FunctionCall functionId=\"OnlineGui\" /></FDT>"));
                    Assert.Single(gui.Controls.OfType<global::Briririx.Dmam.Gui.Online.OnlineGui>());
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
