using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Briririx.Fdh1.Shared;
using Xunit;

namespace Suite.Tests.Fdh1Manager
{
    /// <summary>
    /// The FDH-1 Manager's oscilloscope function: the host opens its GUI module (the ADM's, 027)
    /// bound to the device model's online port its device application names for it.
    /// </summary>
    public class OscilloscopeTests : IDisposable
    {
        private readonly string _stateDir = Path.Combine(Path.GetTempPath(), "fdh1-fw-" + Guid.NewGuid().ToString("N"));

        public OscilloscopeTests()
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
        public void TheManagerOpensTheOscilloscopeGui()
        {
            Assert.Equal("OscilloscopeGui", Run("Oscilloscope", "OscilloscopeGui"));
        }

        private string Run(string function, string shown)
        {
            AppDomain domain = AppDomain.CreateDomain("Fdh1FirmwareGui", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ALVATEC.UacHelper.exe"), new string[0]);
                domain.SetData("function", function);
                domain.SetData("shown", shown);
                domain.DoCallBack(OpenGui);
                return (string)domain.GetData("gui");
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

        private static void OpenGui()
        {
            string function = (string)AppDomain.CurrentDomain.GetData("function");
            string shown = (string)AppDomain.CurrentDomain.GetData("shown");
            using (SingleControlHostForm form = DeviceGuiTests.OpenProject())
            {
                HostManager hostManager = (HostManager)typeof(SingleControlHostForm).GetField("_hostManager", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                hostManager.ExecuteOnlineFunction(function);
                FieldInfo dialogField = typeof(SingleControlHostForm).GetField("_modalDialog", BindingFlags.Instance | BindingFlags.NonPublic);
                Control found = null;
                DateTime end = DateTime.Now.AddSeconds(30);
                while (DateTime.Now < end && found == null)
                {
                    Application.DoEvents();
                    Form dialog = (Form)dialogField.GetValue(form);
                    if (dialog != null)
                        found = Find(dialog, c => c.GetType().Name == shown);
                }
                AppDomain.CurrentDomain.SetData("gui", found == null ? "nothing" : found.GetType().Name);
                DateTime settle = DateTime.Now.AddSeconds(5);
                while (DateTime.Now < settle)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
            }
        }
    }
}
