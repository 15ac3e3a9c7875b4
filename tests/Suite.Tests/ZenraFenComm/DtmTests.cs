using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Briririx.ZenraFenComm.Dtm;
using Briririx.ZenraFenComm.Gui.OfflineGui;
using Jigfdt.Fdt100;
using Xunit;

namespace Suite.Tests.ZenraFenComm
{
    /// <summary>
    /// The ZenraFenComm DTM as an FDT frame uses it: it starts its device application, lists the
    /// function manager's functions, and its user interface opens the offline GUI module on the
    /// device model's offline GUI port.
    /// </summary>
    [Collection("PfdcpUdp")]
    public class DtmTests
    {
        private sealed class Frame : IFdtContainer
        {
        }

        [Fact]
        public void TheDtmListsItsFunctionsAndOpensTheOfflineGui()
        {
            const string offlineGui = "<FDT><FunctionCall functionId=\"OfflineGui\" /></FDT>";
            global::Briririx.ZenraFenComm.Dtm.ZenraFenComm dtm = new global::Briririx.ZenraFenComm.Dtm.ZenraFenComm();
            Assert.True(dtm.Environment("Tests_1", new Frame()));
            Assert.True(dtm.InitNew("DTM_ZENRAFEN_COMM.DTMMain"));
            try
            {
                Assert.Contains("functionId=\"OfflineGui\"", dtm.GetFunctions("offline"));
                Assert.Equal("DTM_ZENRAFEN_COMM.Gui", dtm.GetActiveXProgId(offlineGui));

                using (ZenraFenCommGui gui = new ZenraFenCommGui())
                {
                    Assert.True(gui.Init(dtm, offlineGui));
                    OfflineGui shown = gui.Controls.OfType<OfflineGui>().Single();
                    Control addresses = (Control)typeof(OfflineGui).GetField("comboboxIpAddress", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(shown);
                    Assert.Contains("AutoDetect", addresses.Controls.OfType<ComboBox>().Single().Text);
                    Assert.True(gui.PrepareToRelease());
                    Assert.True(shown.IsDisposed);
                }
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
            }
        }
    }
}
