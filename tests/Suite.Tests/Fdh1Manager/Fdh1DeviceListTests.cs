using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using Briririx.Fdh1.Shared;
using Xunit;

namespace Suite.Tests.Fdh1Manager
{
    /// <summary>
    /// The FDH-1 device menu of the host form: the USB devices the USBXpress driver finds (the
    /// FDH-1 stand-in of stubs/SiUSBXp), each named by what it answers to the MEI request.
    /// </summary>
    public class Fdh1DeviceListTests : IDisposable
    {
        private readonly string _stateDir = Path.Combine(Path.GetTempPath(), "fdh1-usb-" + Guid.NewGuid().ToString("N"));

        public Fdh1DeviceListTests()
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
        public void TheDeviceMenuListsTheAttachedFdh1sByTheRevisionEachAnswers()
        {
            File.WriteAllText(Path.Combine(_stateDir, "fdh1-usb"), "F0001234\tFW 2.10\nF0005678\tFW 1.3\n");
            // The device list looks for the USB driver beside the program (the entry assembly),
            // which a test run has not: a domain of its own gets one from a program of the suite
            // that does nothing without arguments.
            AppDomain domain = AppDomain.CreateDomain("Fdh1DeviceList", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ALVATEC.UacHelper.exe"), new string[0]);
                domain.DoCallBack(ListDevices);
                Assert.Equal("F0001234=FW 2.10|F0005678=FW 1.3", domain.GetData("devices"));
                Assert.Contains("FW 2.10 (FDH-1 - #F0001234)", (string)domain.GetData("menu"));
                Assert.Equal("USB_VID=10C4_PID=8862_SERNR=F0005678", domain.GetData("current"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void ListDevices()
        {
            CodiaResourceManager.RegisterDeviceType("Suite.Tests.Fdh1", "1");
            IResourceManager resources = CodiaResourceManager.GetResourceManager("Suite.Tests.Fdh1", "1");
            using (Form form = new Form())
            {
                ToolStripMenuItem deviceMenu = new ToolStripMenuItem("FDH-1");
                form.Show();
                using (Fdh1DeviceList list = new Fdh1DeviceList(form, deviceMenu, resources))
                {
                    AppDomain.CurrentDomain.SetData("devices", string.Join("|", list.Devices.Select(d => d.Serial + "=" + d.Tag)));
                    AppDomain.CurrentDomain.SetData("menu", string.Join("|", deviceMenu.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text)));
                    list.CurrentDevice = list["F0005678"];
                    AppDomain.CurrentDomain.SetData("current", list.CurrentDevice.Port);
                }
            }
        }
    }
}
