using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Jigfdt.Fdt100;
using Xunit;

namespace Suite.Tests.AlvatecPort
{
    /// <summary>The AlvatecPort DTM (087) opens its online GUI (091) on the device model's (085) OnlineGui port.</summary>
    public class OnlineGuiTests
    {
        private sealed class Frame : IFdtContainer
        {
        }

        [Fact]
        public void TheFrameOpensTheOnlineGuiWithThePortsIoBoardView()
        {
            global::Briririx.AlvatecPort.Dtm.AlvatecPort dtm = new global::Briririx.AlvatecPort.Dtm.AlvatecPort();
            Assert.True(dtm.Environment("Tests_3", new Frame()));
            Assert.True(dtm.InitNew("ALVATECPortMain.GenericFDTMain"));
            // the GUI takes the device model online, which fails without the ALVATEC server: its message is closed
            Timer closer = new Timer { Interval = 100 };
            closer.Tick += delegate { foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToArray()) box.Close(); };
            closer.Start();
            try
            {
                using (global::Briririx.AlvatecPort.Dtm.AlvatecPortGui gui = new global::Briririx.AlvatecPort.Dtm.AlvatecPortGui())
                {
                    Assert.True(gui.Init(dtm, "<FDT><FunctionCall functionId=\"AlvatecPortOnlineGui\" /></FDT>"));
                    Control online = gui.Controls.OfType<global::Briririx.AlvatecPort.Gui.Online.OnlineGui>().Single();
                    // no board type reported yet: the IO board view keeps all its pages
                    global::Briririx.ZenraFen.Controls.AlvatecPort.AlvatecPortIO io = online.Controls.Find("tbio", true).OfType<global::Briririx.ZenraFen.Controls.AlvatecPort.AlvatecPortIO>().Single();
                    Assert.Contains("tabInputConfig", io.tabControl.TabPages.Cast<Control>().Select(p => p.Name));

                    // the device's write lock makes the GUI's parameters read only (its tabs stay usable); the header's Remove Writelock command stays usable
                    BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
                    TextBox alertKey = (TextBox)typeof(PrireLin.Frameworks.GUIBase.StandardControls.NumericTextboxBase).GetField("_textBox", own).GetValue(io.Controls.Find("integerAlertKey", true).Single());
                    online.GetType().GetField("writeLock", own).SetValue(online, 2);
                    online.GetType().GetMethod("UpdateVisibility", own).Invoke(online, null);
                    Assert.True(alertKey.ReadOnly);
                    Assert.True(io.tabControl.Enabled);
                    Assert.True(online.Controls.Find("headerMessageArea", true).Single().Enabled);
                    online.GetType().GetField("writeLock", own).SetValue(online, 0);
                    // (and a device not in mode 2, which the device model not yet online holds by default)
                    online.GetType().GetField("admMode", own).SetValue(online, 0);
                    online.GetType().GetMethod("UpdateVisibility", own).Invoke(online, null);
                    Assert.False(alertKey.ReadOnly);
                    Assert.True(gui.PrepareToRelease());
                }
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
                closer.Dispose();
            }
        }
    }
}
