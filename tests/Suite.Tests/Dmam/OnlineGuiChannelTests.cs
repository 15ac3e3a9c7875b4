using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using Jigfdt.Fdt100;
using PrireLin.Frameworks.BaseModules;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.Dmam
{
    /// <summary>
    /// The DM-AM below the ALVATEC in the frame (the USB stand-in's DM-AM on the ALVATEC's direct
    /// port): its online GUI (055) opens on the device model's online GUI port, the device model
    /// goes online through the ALVATEC's channel (identification, online services) and the GUI
    /// shows the device's values.
    /// </summary>
    [Collection("Alvatec")]
    public class OnlineGuiChannelTests
    {
        [Fact]
        public void TheOnlineGuiBelowTheAlvatecShowsTheDmamsSerialNumber()
        {
            string state = Path.Combine(Path.GetTempPath(), "dmam-usb-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(state);
            File.WriteAllText(Path.Combine(state, "fdh1-usb"), "DMAM0042\tDM-AM-1\t1.00\tDM-AM\n");
            Environment.SetEnvironmentVariable("WIN32_STANDIN_DIR", state);
            FdtFrame.Frame frame = new FdtFrame.Frame();
            try
            {
                Assert.True(frame.AddNode("FdtFrame_1", frame.CreateDtm("ALVATECCommMain.GenericFDTMain"), null, "ALVATECCommMain.GenericFDTMain"));
                Assert.True(frame.AddChild("FdtFrame_1", "DM_AMMain.GenericFDTMain", "FdtFrame_2"));
                IDtm dmam = (IDtm)frame.GetDtmForSystemTag("FdtFrame_2");
                using (global::Briririx.Dmam.Dtm.DmamGui gui = new global::Briririx.Dmam.Dtm.DmamGui())
                {
                    Assert.True(gui.Init(dmam, "<FDT><FunctionCall functionId=\"OnlineGui\" /></FDT>"));
                    DeviceApplication application = (DeviceApplication)typeof(DTMTransparentProxyBase).GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dmam);
                    DataAccessServerOnlinePortBase port = (DataAccessServerOnlinePortBase)application.GetModule("DeviceModel").GetPort("OnlineGui");
                    Control label = gui.Controls.Find("labelSerialNo", true).Single();
                    port.MainPort.Sequence_WaitOnline(new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext(port.MainPort.SequenceDomain));
                    Assert.True(AlvatecTestSetup.WaitFor(() => label.Controls.Cast<Control>().Any(text => text.Text.Trim() == "DMAM0042"), 60000), "no serial number shown");
                    Assert.True(gui.PrepareToRelease());
                }
            }
            finally
            {
                System.Threading.Thread release = new System.Threading.Thread(frame.ReleaseAll) { IsBackground = true };
                release.Start();
                release.Join(20000);
                Environment.SetEnvironmentVariable("WIN32_STANDIN_DIR", null);
                Directory.Delete(state, true);
            }
        }
    }
}
