/*
 * Runs the history export function on a device DTM placed under a communication DTM in a real
 * frame tree. The device's identity is served from a temporary state folder named by
 * WIN32_STANDIN_DIR. WithDmamGui builds that setup and opens the requested function in a GUI host.
 * It hands the job the single hosted control, the device model's port and the folder, and tears
 * everything down in finally. The tests drive the wizard through non-public fields: they wait for
 * the start button to enable, click it, fill in the file name, then step on or cancel. One test
 * runs on its own STA thread, so that a WinForms timer there can answer the modal fieldbus-type
 * question the online GUI raises.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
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
        /// <summary>
        /// The field must be declared on gui's runtime type itself, because private fields of base
        /// classes are not found. A wrong T throws InvalidCastException.
        /// </summary>
        private static T Field<T>(object gui, string name)
        {
            return (T)gui.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(gui);
        }

        /// <summary>
        /// The DM-AM below the ALVATEC in the frame, the USB stand-in's DM-AM attached, the DM-AM's
        /// GUI of the function opened on it; the job gets the GUI's form, the port it works on (its
        /// alias the function's, unless named) and the stand-in's state folder; before (if any) has
        /// the DM-AM first.
        /// </summary>
        internal static void WithDmamGui<TPort>(string functionId, Action<Control, TPort, string> job, string port = null, Action<IDtm> before = null)
        {
            // Each call gets its own GUID-named folder, so runs never share the identity file or a
            // written CSV.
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
                // before runs on the DTM ahead of the port lookup and the GUI host, e.g. to bring
                // the device online first.
                if (before != null)
                    before(dmam);
                DeviceApplication application = (DeviceApplication)typeof(DTMTransparentProxyBase).GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dmam);
                using (global::Briririx.Dmam.Dtm.DmamGui host = new global::Briririx.Dmam.Dtm.DmamGui())
                {
                    Assert.True(host.Init(dmam, "<FDT><FunctionCall functionId=\"" + functionId + "\" /></FDT>"));
                    // Single demands exactly one control in the host. The port is looked up on the
                    // DeviceModel module under port, or under functionId when port is null, e.g.
                    // "HistoryExport". The cast through object lets any TPort be asked for, and it
                    // throws if the port is not of that type.
                    job(host.Controls.Cast<Control>().Single(), (TPort)(object)application.GetModule("DeviceModel").GetPort(port ?? functionId), state);
                    Assert.True(host.PrepareToRelease());
                }
            }
            finally
            {
                // Releases the frame tree before the folder is deleted and the variable cleared.
                frame.ReleaseAll();
                Environment.SetEnvironmentVariable("WIN32_STANDIN_DIR", null);
                Directory.Delete(state, true);
            }
        }

        /// <summary>
        /// The online GUI opened a second time once the DM-AM is online (its monitoring cannot
        /// begin: no PFSegPlan.DAT) opens, and sits with the processor idle; the history export
        /// after it takes the file name typed, and its Cancel gives the page back.
        /// </summary>
        [Fact]
        public void TheOnlineGuiOpensTwiceAndTheHistoryExportAfterItTakesTextAndCancels()
        {
            // An exception thrown on the worker thread would not fail this test by itself. It is
            // stored here and asserted after Join.
            Exception failed = null;
            Thread frame = new Thread(() =>
            {
                try
                {
                    // The timer is created on the worker thread, so its ticks run on that thread's
                    // message processing, during the waits below.
                    using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 })
                    {
                        // the fieldbus type question: the user clicks a type
                        closer.Tick += delegate
                        {
                            // Clicks the first FOUNDATION fieldbus H1 button in each visible modal
                            // form. First throws if a modal form has no such button.
                            foreach (Form window in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToArray())
                                OnlineGuiTests.ControlsOf(window).OfType<Button>().First(b => b.Text == "FOUNDATION fieldbus H1").PerformClick();
                        };
                        closer.Start();
                        WithDmamGui<DataAccessServerOnlinePortBase>("HistoryExport", (gui, port, state) =>
                        {
                            Control start = Field<Control>(gui, "buttonStartSegment1");
                            Wizard wizard = Field<Wizard>(gui, "exportWizard");
                            Assert.True(AlvatecTestSetup.WaitFor(() => start.Enabled, 60000), "the start button stays disabled");
                            ((Button)start).PerformClick();
                            // The file name box is a TextBox held inside the StringTextbox
                            // control.
                            TextBox text = Field<TextBox>(Field<StringTextbox>(gui, "stringTextboxExportFileName"), "_textBox");
                            text.Text = Path.Combine(state, "history.csv");
                            // OnKeyDown is protected on Control, so it is invoked by reflection to
                            // send Enter. The test expects Enter to commit the typed name and
                            // enable Next.
                            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(text, new object[] { new KeyEventArgs(Keys.Enter) });
                            Button next = Field<Button>(wizard, "_buttonNext"), cancel = Field<Button>(wizard, "_buttonCancel");
                            Assert.True(AlvatecTestSetup.WaitFor(() => next.Enabled, 20000), "the file name typed is not taken");
                            cancel.PerformClick();
                            // Cancel disables itself while the export is cancelling. Its becoming
                            // enabled again marks that the page is back.
                            Assert.True(AlvatecTestSetup.WaitFor(() => cancel.Enabled, 20000), "Cancel stays at Executing...");
                        }, before: dmam =>
                        {
                            DeviceModelStaticMainPortBase model = (DeviceModelStaticMainPortBase)((DeviceApplication)typeof(DTMTransparentProxyBase).GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dmam)).GetModule("DeviceModel").MainPort;
                            // Opens and releases the online GUI twice. Each time it waits for
                            // Connected, lets 1 s pass, then measures processor time over the next
                            // 3 s. The process may use less than 1000 ms of CPU in that 3000 ms
                            // window. WaitFor with a condition that is never true serves as a
                            // plain delay.
                            for (int open = 0; open < 2; open++)
                                using (global::Briririx.Dmam.Dtm.DmamGui online = new global::Briririx.Dmam.Dtm.DmamGui())
                                {
                                    Assert.True(online.Init(dmam, "<FDT><FunctionCall functionId=\"OnlineGui\" /></FDT>"));
                                    Assert.True(AlvatecTestSetup.WaitFor(() => ((global::Briririx.Dmam.DeviceModel.SystemOnlineDeviceModel)model.OnlineDeviceModel).CommunicationInformation.ConnectionState.Value == PrireLin.DataTypes.EConnectionState.Connected, 60000), "the DM-AM does not go online");
                                    AlvatecTestSetup.WaitFor(() => false, 1000);
                                    TimeSpan used = System.Diagnostics.Process.GetCurrentProcess().TotalProcessorTime;
                                    AlvatecTestSetup.WaitFor(() => false, 3000);
                                    Assert.True((System.Diagnostics.Process.GetCurrentProcess().TotalProcessorTime - used).TotalMilliseconds < 1000, "the idle online GUI keeps the processor busy");
                                    Assert.True(online.PrepareToRelease());
                                }
                        });
                    }
                }
                catch (Exception exception)
                {
                    failed = exception;
                }
            });
            // WinForms controls need an STA thread. IsBackground keeps a hung thread from holding
            // the process open, and Join gives the whole run 120000 ms.
            frame.SetApartmentState(ApartmentState.STA);
            frame.IsBackground = true;
            frame.Start();
            Assert.True(frame.Join(120000), "the second online GUI does not open");
            Assert.Null(failed);
        }

        [Fact]
        public void TheDmamsHistoryIsExportedToCsv()
        {
            WithDmamGui<DataAccessServerOnlinePortBase>("HistoryExport", (gui, port, state) =>
            {
                Control start = Field<Control>(gui, "buttonStartSegment1");
                Wizard wizard = Field<Wizard>(gui, "exportWizard");
                // Starts the port's wait for the online state with a fresh sequence context. The
                // test then waits for the start button rather than for that context.
                port.MainPort.Sequence_WaitOnline(new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext(port.MainPort.SequenceDomain));
                Assert.True(AlvatecTestSetup.WaitFor(() => start.Enabled, 60000), "the start button stays disabled");
                string file = Path.Combine(state, "history.csv");
                ((Button)start).PerformClick();
                RadioButtonGroup group = Field<RadioButtonGroup>(Field<EnumRadioGroup>(gui, "enumRadioGroup1"), "radioGroupValue");
                // The radio items fill in asynchronously. Once there are more items than CSV's
                // integer value, the CSV item is picked by the enumeration value stored in its
                // Tag.
                Assert.True(AlvatecTestSetup.WaitFor(() => group.Items.Count > (int)HistoryExportTypeEnum.CSV, 20000), "no export types");
                group.Items.Cast<RadioButtonGroupItem>().Single(i => ((PrireLin.DataTypes.EnumerationListEntry)i.Tag).Value.Value == (int)HistoryExportTypeEnum.CSV).Checked = true;
                Field<StringTextbox>(gui, "stringTextboxExportFileName").Value = file;
                WizardPage select = wizard.CurrentPage;
                // Next is pressed on every poll until the current page is no longer the selection
                // page.
                Assert.True(AlvatecTestSetup.WaitFor(() => { wizard.PerformNext(); return wizard.CurrentPage != select; }, 20000), "Next does not start the export");
                // The export counts as done only when the wizard shows the finished page. The CSV
                // is read only after that.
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
