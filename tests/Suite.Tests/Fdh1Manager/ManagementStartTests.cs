using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Briririx.Fdh1.Gui.Online;
using Briririx.Fdh1.Shared;
using Briririx.Fdh1.Gui.Management;
using Briririx.Fdh1.Shared.Database;
using Xunit;

namespace Suite.Tests.Fdh1Manager
{
    /// <summary>
    /// The FDH-1 Manager's Management GUI (064) from the program: connected to the FDH-1 of the USB
    /// stand-in, the host opens the GUI on the online host, and its Start downloads the segments the
    /// project keeps for the FDH-1 (none here): a segment the FDH-1 holds in its flash is removed. The
    /// online GUI's menu item opens it only for a premium (licensed) FDH-1.
    /// </summary>
    public class ManagementStartTests : IDisposable
    {
        private readonly string _stateDir = Path.Combine(Path.GetTempPath(), "fdh1-mgmt-" + Guid.NewGuid().ToString("N"));

        public ManagementStartTests()
        {
            Directory.CreateDirectory(_stateDir);
            Environment.SetEnvironmentVariable("WIN32_STANDIN_DIR", _stateDir);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("WIN32_STANDIN_DIR", null);
            Directory.Delete(_stateDir, true);
        }

        [Fact]
        public void TheManagementGuisStartDownloadsTheSegmentsAndRemovesOneTheProjectHasNot()
        {
            File.WriteAllText(Path.Combine(_stateDir, "fdh1-usb"), "F0004733\tTANK-3\t2.14\n");
            // an operational segment (section type 3) in the FDH-1's flash (storage type 3), section 0
            File.WriteAllText(Path.Combine(_stateDir, "fdh1-nv"), "F0004733\t3\t0\t3\t0\t33221100554477668899AABBCCDDEEFF\tPUMP-7\t0102\n");
            string file = Path.Combine(_stateDir, "plant.fdh1");
            SqlDatabase database = SqlDatabase.CreateNew(file);
            database.Open();
            database.SetProjectSettings("FieldbusType", "1");
            database.Close();
            // the host finds its device application beside the program (see DeviceGuiTests)
            AppDomain domain = AppDomain.CreateDomain("Fdh1ManagementGui", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ALVATEC.UacHelper.exe"), new string[0]);
                domain.SetData("project", file);
                domain.DoCallBack(StartDownload);
                Assert.Equal("connected, Download segment records (Premium only)... shut, PUMP-7 listed, Download completed successfully., PUMP-7 gone", domain.GetData("gui"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static Control Find(Control parent, Func<Control, bool> match)
        {
            if (match(parent))
                return parent;
            return parent.Controls.Cast<Control>().Select(c => Find(c, match)).FirstOrDefault(c => c != null);
        }

        private static void Wait(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < end)
                Application.DoEvents();
        }

        /// <summary>
        /// The tags of the segments the GUI lists for the FDH-1.
        /// </summary>
        private static string Rows(Control gui)
        {
            Xceed.Grid.GridControl grid = (Xceed.Grid.GridControl)typeof(ManagementGui).GetField("gridDeviceSegments", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(gui);
            return string.Join(", ", grid.DataRows.Cast<Xceed.Grid.DataRow>().Select(r => r.Cells[0].Value));
        }

        private static void StartDownload()
        {
            using (SingleControlHostForm form = new SingleControlHostForm(new[] { (string)AppDomain.CurrentDomain.GetData("project") }))
            {
                form.Show();
                // the project opens as the window is first activated (by the window manager); the host connects to the FDH-1
                typeof(SingleControlHostForm).GetMethod("SingleControlHostFormActivated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
                FieldInfo connected = typeof(SingleControlHostForm).GetField("_isConnected", BindingFlags.Instance | BindingFlags.NonPublic);
                Wait(() => (bool)connected.GetValue(form));
                string shown = (bool)connected.GetValue(form) ? "connected" : "not connected";
                // All Functions > Management... of the online GUI is for premium FDH-1s: with no licence it stays shut
                Control identification = null;
                Wait(() => (identification = Find(form, c => c is IdentificationArea)) != null);
                ToolStripMenuItem management = (ToolStripMenuItem)typeof(IdentificationArea).GetField("menuitemOpenManagement", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(identification);
                Wait(() => management.Text.Contains("(Premium only)"));
                management.PerformClick();
                FieldInfo dialogField = typeof(SingleControlHostForm).GetField("_modalDialog", BindingFlags.Instance | BindingFlags.NonPublic);
                shown += dialogField.GetValue(form) == null ? ", " + management.Text + " shut" : ", Management opened";
                ((HostManager)typeof(SingleControlHostForm).GetField("_hostManager", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).ExecuteOnlineFunction("ManagementGui");
                Func<Control> dialog = () => (Form)dialogField.GetValue(form);
                Func<string, Control> text = t => dialog() == null ? null : Find(dialog(), c => c.Text == t && c.Visible);
                Func<Control> gui = () => dialog() == null ? null : Find(dialog(), c => c is ManagementGui);
                Wait(() => gui() != null && Rows(gui()).Contains("PUMP-7"));
                shown += gui() != null && Rows(gui()).Contains("PUMP-7") ? ", PUMP-7 listed" : ", PUMP-7 not listed";
                // the user clears the segments the project does not know and starts the download
                if (gui() != null)
                    ((ToolStripButton)typeof(ManagementGui).GetField("toolbuttonClearUnknownSegments", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(gui())).PerformClick();
                Button start = null;
                Wait(() => (start = (Button)(dialog() == null ? null : Find(dialog(), c => c is Button && c.Text == "Start" && c.Enabled))) != null);
                if (start != null)
                    start.PerformClick();
                Wait(() => text("Download completed successfully.") != null);
                shown += text("Download completed successfully.") != null ? ", Download completed successfully." : ", not completed";
                shown += gui() != null && Rows(gui()).Contains("PUMP-7") ? ", PUMP-7 kept" : ", PUMP-7 gone";
                AppDomain.CurrentDomain.SetData("gui", shown);
            }
        }
    }
}
