using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Briririx.Fdh1.Gui.Online;
using Briririx.Fdh1.Shared;
using Briririx.Fdh1.Shared.Database;
using PrireLin.Components.GUI.NativeControls.AdvancedTabControl;
using Xunit;

namespace Suite.Tests.Fdh1Manager
{
    /// <summary>
    /// The FDH-1 Manager's oscilloscope: online on the FDH-1 on USB, the online GUI's Oscilloscope tab
    /// offers Start Recording, whose recording becomes a document of the FDH-1's segment; recording is
    /// premium only, and the stand-in's FDH-1 holds no licence (the licensing server refuses), so the
    /// start button says so and stays disabled: a click records nothing.
    /// </summary>
    public class OscilloscopeTests : IDisposable
    {
        private readonly string _stateDir = Path.Combine(Path.GetTempPath(), "fdh1-osci-" + Guid.NewGuid().ToString("N"));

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
        public void TheStartButtonOfAnUnlicensedFdh1RecordsNothing()
        {
            Assert.Equal("Start Recording (Premium only), disabled, 0 recordings", Run(Record));
        }

        /// <summary>
        /// Change Record Settings... opens the record settings: the amplitude offers the ranges its
        /// data object's type lists, the recording length the lengths its rule gives a user without
        /// service mode (1, 2 and 4 records of the data size), each trigger event check box is named
        /// by its data object's label. The tab and the dialog name the recording mode by the
        /// data object's false string (not "False").
        /// </summary>
        [Fact]
        public void TheRecordSettingsListTheAmplitudesAndNameTheTriggerEvents()
        {
            Assert.Equal("Record data with module, Record data with module checked, +/- 0.625; +/- 1.250, 32.768; 65.536; 131.072, 0 of 19 trigger events unnamed, Framing Error, Immediately open recording(s)", Run(ShowSettings));
        }

        /// <summary>OK applies the amplitude picked; closing the dialog by X drops the one picked then (the tab shows the applied one).</summary>
        [Fact]
        public void OkAppliesTheRecordSettings()
        {
            Assert.Equal("+/- 1.250 applied, +/- 1.250 after X", Run(ApplySettings));
        }

        /// <summary>
        /// A record count of 0, below its data object's minimum, is refused: OK leaves the dialog
        /// open; Cancel then returns the values changed in the dialog (the record count is 1 again).
        /// </summary>
        [Fact]
        public void ZeroRecordingsAreRefusedAndCancelReturnsTheChangedValues()
        {
            Assert.Equal("0: dialog open after OK, 1 (Immediately open recording(s)) after 5 and Cancel", Run(RefuseAndCancel));
        }

        private static void RefuseAndCancel()
        {
            using (SingleControlHostForm form = DeviceGuiTests.OpenProject())
            using (Timer look = new Timer { Interval = 200 })
            {
                string result = "no online GUI";
                OnlineGui gui = OscilloscopeTab(form);
                if (gui != null)
                {
                    Control shown = Field<Control>(Field<Control>(Field<Control>(gui, "oscilloscopeRecordSettingsInfo"), "labelRecordCount"), "_label");
                    Button change = Field<Button>(gui, "buttonOsciSettings");
                    int step = 0;
                    DateTime wait = DateTime.MinValue;
                    result = "no settings dialog";
                    // the user types 0 recordings and clicks OK; then types 5 and clicks Cancel
                    look.Tick += delegate
                    {
                        OsciSettingsDialog settings = Application.OpenForms.Cast<Form>().Select(f => (OsciSettingsDialog)DeviceGuiTests.Find(f, c => c is OsciSettingsDialog)).FirstOrDefault(d => d != null && d.Visible);
                        TextBox count = settings == null ? null : (TextBox)DeviceGuiTests.Find(Field<Control>(Field<Control>(settings, "oscilloscopeRecordSettingsGeneral"), "textboxRecordCount"), c => c is TextBox);
                        if (DateTime.Now < wait || (step == 0 && (count == null || count.Text != "1")))
                            return;
                        wait = DateTime.Now.AddSeconds(2);
                        if (step == 0 || step == 2)
                        {
                            if (count == null)
                            {
                                result = "0: dialog closed after OK, " + shown.Text;
                                step = 5;
                                return;
                            }
                            if (step == 2)
                                result = "0: dialog open after OK";
                            count.Text = step == 0 ? "0" : "5";
                            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(count, new object[] { new KeyEventArgs(Keys.Enter) });
                        }
                        else if (step == 1 || step == 3)
                            Field<Button>(settings, step == 1 ? "buttonOk" : "buttonCancel").PerformClick();
                        else
                            result += ", " + shown.Text + " after 5 and Cancel";
                        step++;
                    };
                    look.Start();
                    Fdh1UploadTests.Until(() => change.CanSelect, 30);
                    change.PerformClick();
                    Fdh1UploadTests.Until(() => step == 5, 30);
                }
                AppDomain.CurrentDomain.SetData("result", result + DeviceGuiTests.CrashBox());
                Fdh1UploadTests.Until(() => false, 5);
            }
        }

        private static void ApplySettings()
        {
            using (SingleControlHostForm form = DeviceGuiTests.OpenProject())
            using (Timer look = new Timer { Interval = 200 })
            {
                string result = "no online GUI";
                OnlineGui gui = OscilloscopeTab(form);
                if (gui != null)
                {
                    Control shown = Field<Control>(Field<Control>(Field<Control>(gui, "oscilloscopeRecordSettingsInfo"), "labelAmplitude"), "_label");
                    Button change = Field<Button>(gui, "buttonOsciSettings");
                    int step = 0;
                    DateTime wait = DateTime.MaxValue;
                    result = "no settings dialog";
                    // the user picks an amplitude and clicks OK; then picks the other one and closes the dialog by X
                    look.Tick += delegate
                    {
                        OsciSettingsDialog settings = Application.OpenForms.Cast<Form>().Select(f => (OsciSettingsDialog)DeviceGuiTests.Find(f, c => c is OsciSettingsDialog)).FirstOrDefault(d => d != null && d.Visible);
                        ComboBox amplitude = settings == null ? null : (ComboBox)DeviceGuiTests.Find(Field<Control>(Field<Control>(settings, "oscilloscopeRecordSettingsGeneral"), "comboboxRecordAmplitude"), c => c is ComboBox);
                        if (DateTime.Now < wait && step % 3 != 0)
                            return;
                        if (step % 3 == 0 && amplitude != null && amplitude.Items.Count == 2)
                        {
                            amplitude.SelectedIndex = step == 0 ? 1 : 0;
                            wait = DateTime.Now.AddSeconds(2);
                            step++;
                        }
                        else if (step == 1 || step == 4)
                        {
                            if (step == 1)
                                Field<Button>(settings, "buttonOk").PerformClick();
                            else
                                settings.FindForm().Close();
                            wait = DateTime.Now.AddSeconds(2);
                            step++;
                        }
                        else if (step == 2 || step == 5)
                        {
                            result = step == 2 ? shown.Text + " applied" : result + ", " + shown.Text + " after X";
                            step++;
                            if (step == 3) // (clicked after the tick: a modal dialog opened in it would hold the timer)
                                gui.BeginInvoke(new MethodInvoker(change.PerformClick));
                            else
                                look.Stop();
                        }
                    };
                    look.Start();
                    Fdh1UploadTests.Until(() => change.CanSelect, 30);
                    change.PerformClick();
                    Fdh1UploadTests.Until(() => step == 6, 60);
                }
                AppDomain.CurrentDomain.SetData("result", result + DeviceGuiTests.CrashBox());
                Fdh1UploadTests.Until(() => false, 5);
            }
        }

        private static string Run(CrossAppDomainDelegate job)
        {
            // the host finds its device application beside the program (see DeviceGuiTests)
            AppDomain domain = AppDomain.CreateDomain("Fdh1Oscilloscope", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ALVATEC.UacHelper.exe"), new string[0]);
                domain.DoCallBack(job);
                return (string)domain.GetData("result");
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>The online GUI with its Oscilloscope tab selected, as the user selects it.</summary>
        private static OnlineGui OscilloscopeTab(SingleControlHostForm form)
        {
            OnlineGui gui = (OnlineGui)DeviceGuiTests.Find(form, c => c is OnlineGui);
            if (gui != null)
                Field<AdvancedTabControl>(gui, "tabcontrolOnlineParam").SelectedTabPage = Field<AdvancedTabPage>(gui, "tabpageOscilloscope");
            return gui;
        }

        private static void Record()
        {
            using (SingleControlHostForm form = DeviceGuiTests.OpenProject())
            {
                string result = "no online GUI";
                OnlineGui gui = OscilloscopeTab(form);
                if (gui != null)
                {
                    // the user clicks the tab's start button
                    Button start = Field<Button>(gui, "buttonStartOsciRecording");
                    // the online session applies the FDH-1's premium state as it activates
                    Fdh1UploadTests.Until(() => start.Visible && start.Text.EndsWith(")"), 30);
                    result = start.Text + (start.Enabled ? ", enabled" : ", disabled");
                    start.PerformClick();
                    SqlDatabase project = Field<SqlDatabase>(form, "_projectFile");
                    Func<int> recordings = () => project.GetSegments().Sum(s => s.GetDocuments(SqlDatabaseDef.Documents.Type_Values.Oscilloscope).Count());
                    Fdh1UploadTests.Until(() => recordings() > 0, 5);
                    result += ", " + recordings() + " recordings";
                }
                AppDomain.CurrentDomain.SetData("result", result + DeviceGuiTests.CrashBox());
                Fdh1UploadTests.Until(() => false, 5);
            }
        }

        private static void ShowSettings()
        {
            using (SingleControlHostForm form = DeviceGuiTests.OpenProject())
            using (Timer look = new Timer { Interval = 200 })
            {
                string result = "no online GUI";
                OnlineGui gui = OscilloscopeTab(form);
                if (gui != null)
                {
                    result = "no settings dialog";
                    // the dialog is modal: a look at it once its values have come
                    DateTime shown = DateTime.MaxValue;
                    look.Tick += delegate
                    {
                        OsciSettingsDialog settings = Application.OpenForms.Cast<Form>().Select(f => (OsciSettingsDialog)DeviceGuiTests.Find(f, c => c is OsciSettingsDialog)).FirstOrDefault(d => d != null && d.Visible);
                        if (settings == null)
                            return;
                        if (shown == DateTime.MaxValue)
                            shown = DateTime.Now.AddSeconds(3);
                        if (DateTime.Now < shown)
                            return;
                        look.Stop();
                        ComboBox amplitude = (ComboBox)DeviceGuiTests.Find(Field<Control>(Field<Control>(settings, "oscilloscopeRecordSettingsGeneral"), "comboboxRecordAmplitude"), c => c is ComboBox);
                        ComboBox length = (ComboBox)DeviceGuiTests.Find(Field<Control>(Field<Control>(settings, "oscilloscopeRecordSettingsGeneral"), "comboboxRecordLength"), c => c is ComboBox);
                        CheckBox[] events = Field<Control>(settings, "oscilloscopeRecordSettingsTriggerEvents").Controls.Cast<Control>()
                            .SelectMany(section => section.Controls.Cast<Control>()).Select(c => (CheckBox)DeviceGuiTests.Find(c, b => b is CheckBox)).Where(b => b != null).ToArray();
                        result = Field<Control>(Field<Control>(Field<Control>(gui, "oscilloscopeRecordSettingsInfo"), "labelExternalRecording"), "_label").Text + ", "
                            + DeviceGuiTests.Find(Field<Control>(settings, "radiogroupExternalTrigger"), c => c is RadioButton && ((RadioButton)c).Checked)?.Text + " checked, "
                            + string.Join("; ", amplitude.Items.Cast<object>().Select(amplitude.GetItemText)) + ", " + string.Join("; ", length.Items.Cast<object>().Select(length.GetItemText)) + ", " + events.Count(b => b.Text == "") + " of " + events.Length
                            + " trigger events unnamed, " + events.Select(b => b.Text).FirstOrDefault()
                            + ", " + DeviceGuiTests.Find(Field<Control>(Field<Control>(settings, "oscilloscopeRecordSettingsGeneral"), "checkboxOpenRecordsInTabs"), c => c is CheckBox).Text;
                        settings.FindForm().Close();
                    };
                    look.Start();
                    // the user clicks it once the tab shows it
                    Button change = Field<Button>(gui, "buttonOsciSettings");
                    Fdh1UploadTests.Until(() => change.CanSelect, 30);
                    change.PerformClick();
                }
                AppDomain.CurrentDomain.SetData("result", result + DeviceGuiTests.CrashBox());
                Fdh1UploadTests.Until(() => false, 5);
            }
        }
    }
}
