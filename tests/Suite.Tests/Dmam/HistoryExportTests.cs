using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using Briririx.DataTypes;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using Jigfdt.Fdt100;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.Dmam
{
    /// <summary>
    /// History Export (022) on the DM-AM below the ALVATEC (the USB stand-in's DM-AM on the
    /// ALVATEC's direct port): once the device model is online, Start and Next read the DM-AM's
    /// history (007's READ_HISTORYDATA, answered by the DM-AM stand-in from its registers) and
    /// write the semicolon CSV.
    /// </summary>
    [Collection("Alvatec")]
    public class HistoryExportTests
    {
        private static T Field<T>(object gui, string name)
        {
            return (T)gui.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(gui);
        }

        /// <summary>
        /// The DM-AM below the ALVATEC in the frame, the USB stand-in's DM-AM attached, the DM-AM's
        /// GUI of the function opened on it; the job gets the GUI's form, the port it works on (its
        /// alias the function's, unless named) and the stand-in's state folder.
        /// </summary>
        internal static void WithDmamGui<TPort>(string functionId, Action<Control, TPort, string> job, string port = null)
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
                DeviceApplication application = (DeviceApplication)typeof(DTMTransparentProxyBase).GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dmam);
                using (global::Briririx.Dmam.Dtm.DmamGui host = new global::Briririx.Dmam.Dtm.DmamGui())
                {
                    Assert.True(host.Init(dmam, "<FDT><FunctionCall functionId=\"" + functionId + "\" /></FDT>"));
                    job(host.Controls.Cast<Control>().Single(), (TPort)(object)application.GetModule("DeviceModel").GetPort(port ?? functionId), state);
                    Assert.True(host.PrepareToRelease());
                }
            }
            finally
            {
                frame.ReleaseAll();
                Environment.SetEnvironmentVariable("WIN32_STANDIN_DIR", null);
                Directory.Delete(state, true);
            }
        }

        [Fact]
        public void TheDmamsHistoryIsExportedToCsv()
        {
            WithDmamGui<DataAccessServerOnlinePortBase>("HistoryExport", (gui, port, state) =>
            {
                Control start = Field<Control>(gui, "buttonStartSegment1");
                Wizard wizard = Field<Wizard>(gui, "exportWizard");
                port.MainPort.Sequence_WaitOnline(new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext(port.MainPort.SequenceDomain));
                Assert.True(AlvatecTestSetup.WaitFor(() => start.Enabled, 60000), "the start button stays disabled");
                string file = Path.Combine(state, "history.csv");
                ((Button)start).PerformClick();
                RadioButtonGroup group = Field<RadioButtonGroup>(Field<EnumRadioGroup>(gui, "enumRadioGroup1"), "radioGroupValue");
                Assert.True(AlvatecTestSetup.WaitFor(() => group.Items.Count > (int)HistoryExportTypeEnum.CSV, 20000), "no export types");
                group.Items.Cast<RadioButtonGroupItem>().Single(i => ((PrireLin.DataTypes.EnumerationListEntry)i.Tag).Value.Value == (int)HistoryExportTypeEnum.CSV).Checked = true;
                Field<StringTextbox>(gui, "stringTextboxExportFileName").Value = file;
                WizardPage select = wizard.CurrentPage;
                Assert.True(AlvatecTestSetup.WaitFor(() => { wizard.PerformNext(); return wizard.CurrentPage != select; }, 20000), "Next does not start the export");
                Assert.True(AlvatecTestSetup.WaitFor(() => wizard.CurrentPage == Field<WizardPage>(gui, "defaultWizardPageFinished"), 60000), "the export does not finish");
                Assert.True(File.Exists(file), "no CSV written");
                // the DM-AM's serial number, and its one entry (index 0, the reboot flag set) from its history answer
                string[] csv = File.ReadAllLines(file);
                Assert.Contains("Serial Number;'DMAM0042'", csv);
                Assert.Contains(csv, line => line.StartsWith("0;1;"));
            });
        }
    }
}
