using System.Windows.Forms;
using ALVATEC.NorleRix;
using Xunit;

namespace Suite.Tests.Alvatec
{
    [Collection("Alvatec")]
    public class AboutAndExitTests
    {
        [Fact]
        public void AboutShowsCopyrightAndVersion()
        {
            // the About box is internal to the control center
            System.Type aboutType = typeof(ControlCenter).Assembly.GetType("ALVATEC.NorleRix.About");
            using (Form about = (Form)System.Activator.CreateInstance(aboutType, AlvatecTestSetup.Resources()))
            {
                Assert.StartsWith("Copyright", AlvatecTestSetup.Field<Label>(about, "labelCopyright").Text);
                Assert.EndsWith(" " + AlvatecOpcVersion.Version + ".", AlvatecTestSetup.Field<Label>(about, "labelProductInfo").Text);
            }
        }

        [Fact]
        public void ClosingHidesTheControlCenterTheTrayOpensItAndExitEndsIt()
        {
            using (new AlvatecTestSetup())
            {
                // wired as Entry.Start wires it
                DeviceModel model = new DeviceModel(AlvatecTestSetup.Resources());
                ControlCenter window = new ControlCenter(AlvatecTestSetup.Resources(), model, model, model, model, model);
                model.MsgBox = window;
                model.SettingsProvider = window;
                model.ChangeNotificationTarget = window;
                model.Start();
                try
                {
                    window.Show();
                    ToolStripStatusLabel status = AlvatecTestSetup.Field<ToolStripStatusLabel>(window, "statusPanelText");
                    Assert.True(AlvatecTestSetup.WaitFor(() => status.Text == "ALVATEC is not running", 10000));

                    window.Close();
                    Assert.False(window.Visible);
                    Assert.False(window.IsDisposed);

                    // the tray menu's "Open" brings it back
                    AlvatecTestSetup.Field<ToolStripMenuItem>(window, "menuItemOpen").PerformClick();
                    Assert.True(window.Visible);

                    // in the window's message loop, as Entry.Start runs it: Application.Exit ends that loop
                    // (outside one, Mono queues its WM_QUIT on the thread owning the foster parent window,
                    // where it ends a later test's modal dialog at once)
                    window.BeginInvoke(new MethodInvoker(AlvatecTestSetup.Field<Button>(window, "buttonExit").PerformClick));
                    Application.Run(window);
                    Assert.True(AlvatecTestSetup.WaitFor(() => window.IsDisposed, 5000));
                }
                finally
                {
                    model.Stop();
                }
            }
        }
    }
}
