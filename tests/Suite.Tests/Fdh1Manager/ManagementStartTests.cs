using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Briririx.Fdh1.Gui.Online;
using Briririx.Fdh1.Shared;
using Briririx.Fdh1.Shared.Database;
using Xunit;

namespace Suite.Tests.Fdh1Manager
{
    /// <summary>
    /// The FDH-1 Manager's Management GUI (064), which downloads the project's segments to the FDH-1,
    /// opens from the online GUI's menu only for a premium (licensed) FDH-1: connected to the FDH-1 of
    /// the USB stand-in, which has no licence, its menu item stays shut and the FDH-1 keeps its segment.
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
        public void WithoutAPremiumLicenceTheDownloadOfSegmentsStaysShut()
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
                Assert.Equal("connected, Download segment records (Premium only)... shut", domain.GetData("gui"));
                Assert.Contains("PUMP-7", File.ReadAllText(Path.Combine(_stateDir, "fdh1-nv")));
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
                // All Functions > Download segment records... of the online GUI is for premium FDH-1s: with no licence it stays shut
                Control identification = null;
                Wait(() => (identification = Find(form, c => c is IdentificationArea)) != null);
                ToolStripMenuItem management = (ToolStripMenuItem)typeof(IdentificationArea).GetField("menuitemOpenManagement", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(identification);
                Wait(() => management.Text.Contains("(Premium only)"));
                management.PerformClick();
                FieldInfo dialogField = typeof(SingleControlHostForm).GetField("_modalDialog", BindingFlags.Instance | BindingFlags.NonPublic);
                DateTime end = DateTime.Now.AddSeconds(3);
                while (DateTime.Now < end && dialogField.GetValue(form) == null)
                    Application.DoEvents();
                shown += dialogField.GetValue(form) == null ? ", " + management.Text + " shut" : ", Management opened";
                AppDomain.CurrentDomain.SetData("gui", shown);
            }
        }
    }
}
