using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Briririx.Fdh1.Gui.Licensing;
using Briririx.Fdh1.Shared;
using PrireLin.Frameworks.GUIBase.StandardControls;
using Xunit;

namespace Suite.Tests.Fdh1Manager
{
    /// <summary>
    /// The FDH-1 Manager opens the device GUIs of its device application (DeviceApplications/Device.Fdh1
    /// beside the program): the host form runs a function of the FDH-1 through its host manager, the
    /// function manager asks the host to open the function's GUI module, the host's device
    /// application server names the module's control and binds it to the device model's port the
    /// host configuration names for it, and the form shows it in a dialog.
    /// </summary>
    public class DeviceGuiTests : IDisposable
    {
        private readonly string _stateDir = Path.Combine(Path.GetTempPath(), "fdh1-gui-" + Guid.NewGuid().ToString("N"));

        public DeviceGuiTests()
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
        public void TheManagerOpensTheLicensingGuiBoundToTheDeviceModel()
        {
            // The host finds its device application beside the program (the entry assembly), which
            // a test run has not: a domain of its own gets one from a program of the suite that does
            // nothing without arguments.
            AppDomain domain = AppDomain.CreateDomain("Fdh1DeviceGui", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ALVATEC.UacHelper.exe"), new string[0]);
                domain.DoCallBack(OpenLicensingGui);
                Assert.Equal("Licensing: 0", domain.GetData("gui"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void OpenLicensingGui()
        {
            using (SingleControlHostForm form = new SingleControlHostForm(new string[0]))
            {
                form.Show();
                HostManager hostManager = (HostManager)typeof(SingleControlHostForm).GetField("_hostManager", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                hostManager.ExecuteOnlineFunction("LicensingGui");
                FieldInfo dialogField = typeof(SingleControlHostForm).GetField("_modalDialog", BindingFlags.Instance | BindingFlags.NonPublic);
                LicensingGui gui = null;
                Control freeLicences = null;
                DateTime end = DateTime.Now.AddSeconds(30);
                while (DateTime.Now < end && (freeLicences == null || freeLicences.Text != "0"))
                {
                    Application.DoEvents();
                    Form dialog = (Form)dialogField.GetValue(form);
                    gui = dialog == null ? null : dialog.Controls.OfType<LicensingGui>().SingleOrDefault();
                    if (gui != null)
                    {
                        UniversalLabel label = (UniversalLabel)typeof(LicensingGui).GetField("universalLabelFreeLic", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(gui);
                        freeLicences = (Control)typeof(UniversalLabel).GetField("_label", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(label);
                    }
                }
                AppDomain.CurrentDomain.SetData("gui", gui == null ? "no GUI" : "Licensing: " + (freeLicences == null ? "" : freeLicences.Text));
            }
        }
    }
}
