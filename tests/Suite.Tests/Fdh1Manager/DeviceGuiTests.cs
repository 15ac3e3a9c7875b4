using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Briririx.Fdh1.Gui.Licensing;
using Briririx.Fdh1.Gui.Online;
using Briririx.Fdh1.Shared;
using Briririx.Fdh1.Shared.Controls;
using Briririx.Fdh1.Shared.Database;
using PrireLin.Components.StandAloneHost.StandAloneBusinessObject;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Components.GUI.NativeControls.AdvancedTabControl;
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

        /// <summary>The licensing GUI shows its values and command buttons with their data objects' labels; without a time-limited licence no evaluation end.</summary>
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
                Assert.Equal("Licensing: Free licenses 0; Add License Key..., Associate License to Device; evaluation end shown False", domain.GetData("gui"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// The project opens on the attached FDH-1 and the online GUI docks in the FDH-1 tab; the
        /// GUIs its All Functions menu opens show as dialogs, and the wizards' first Next starts their job: Check
        /// Segment reads the segment (its progress page), the commissioning wizard, started on the
        /// FDH-1's segment, sets the topology and goes on to its field device tagging page, the failure
        /// margin test lists the segment's devices to pick from.
        /// </summary>
        [Theory]
        [InlineData(null, "OnlineGui")]
        [InlineData("menuitemOpenSegmentCheck", "ProgressWizardPage")]
        [InlineData("menuitemOpenFailureMarginTest", "DeviceList")]
        [InlineData("menuitemOpenCommissioningWizard", "FieldDeviceTagging")]
        public void TheManagerOpensTheDeviceGuiAndStartsItsJob(string menuItem, string shown)
        {
            AppDomain domain = AppDomain.CreateDomain("Fdh1DeviceGui", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ALVATEC.UacHelper.exe"), new string[0]);
                domain.SetData("menuItem", menuItem);
                domain.SetData("shown", shown);
                domain.DoCallBack(OpenGuiAndGoOn);
                Assert.Equal(shown, domain.GetData("gui"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// The commissioning wizard records no snapshot on the stand-in (the FDH-1's snapshot state has no
        /// device transaction): the commissioning is canceled and the wizard ends on its result page,
        /// whose Restart starts it anew on the segment, so that Next goes on to the tagging page again.
        /// </summary>
        [Fact]
        public void TheCommissioningWizardEndsOnItsResultPageAndRestarts()
        {
            AppDomain domain = AppDomain.CreateDomain("Fdh1DeviceGui", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ALVATEC.UacHelper.exe"), new string[0]);
                domain.DoCallBack(CommissionAndRestart);
                Assert.Equal("Restart, FieldDeviceTagging", domain.GetData("gui"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void CommissionAndRestart()
        {
            using (SingleControlHostForm form = OpenProject())
            {
                Field<ToolStripMenuItem>(Find(form, c => c is IdentificationArea), "menuitemOpenCommissioningWizard").PerformClick();
                FieldInfo dialogField = typeof(SingleControlHostForm).GetField("_modalDialog", BindingFlags.Instance | BindingFlags.NonPublic);
                string shown = "";
                DateTime end = DateTime.Now.AddSeconds(60);
                while (DateTime.Now < end && !shown.EndsWith("FieldDeviceTagging"))
                {
                    Application.DoEvents();
                    Form dialog = (Form)dialogField.GetValue(form);
                    if (dialog == null)
                        continue;
                    Control restart = Find(dialog, c => c is Button && c.Text == "Restart" && c.Visible && c.Enabled);
                    Control next = Find(dialog, c => c is Button && c.Text == "Next >" && c.Enabled);
                    if (restart != null)
                    {
                        ((Button)restart).PerformClick();
                        shown = "Restart";
                    }
                    else if (shown == "Restart" && Find(dialog, c => c.GetType().Name == "FieldDeviceTagging") != null)
                        shown += ", FieldDeviceTagging";
                    else if (next != null)
                        ((Button)next).PerformClick();
                }
                AppDomain.CurrentDomain.SetData("gui", shown + CrashBox());
                Settle();
            }
        }

        /// <summary>
        /// The online GUI's Segment Diagnostics show each column title whole: a column is painted at
        /// least as wide as its title (the Identifier column's 48 px cut "Identifier" at both ends).
        /// </summary>
        [Fact]
        public void TheSegmentDiagnosticsShowTheirColumnTitlesWhole()
        {
            AppDomain domain = AppDomain.CreateDomain("Fdh1DeviceGui", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ALVATEC.UacHelper.exe"), new string[0]);
                domain.DoCallBack(ShowDiagnostics);
                Assert.Equal("Identifier, Quality, Description", domain.GetData("gui"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void ShowDiagnostics()
        {
            using (SingleControlHostForm form = OpenProject())
            {
                Xceed.Grid.GridControl grid = (Xceed.Grid.GridControl)Find(form, c => c.Name == "gridDiagnosticMessages");
                MethodInfo painted = typeof(Xceed.Grid.GridControl).GetMethod("GetColumnWidth", BindingFlags.Instance | BindingFlags.NonPublic);
                System.Collections.Generic.List<Xceed.Grid.Column> columns = grid.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
                AppDomain.CurrentDomain.SetData("gui", string.Join(", ", columns.Where(c => (int)painted.Invoke(grid, new object[] { c, columns }) - 4 >= TextRenderer.MeasureText(c.Title, grid.Font).Width)
                    .Select(c => c.Title)) + CrashBox());
                Settle();
            }
        }

        /// <summary>
        /// Communication Info (057's DumpMonitoredParameters on its CommDebugSupportPort, which the
        /// device model communication serves) is started on the FDH-1's device application: the
        /// host holds the running function's handle.
        /// </summary>
        [Fact]
        public void TheManagerRunsCommunicationInfo()
        {
            AppDomain domain = AppDomain.CreateDomain("Fdh1DeviceGui", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ALVATEC.UacHelper.exe"), new string[0]);
                domain.DoCallBack(RunCommunicationInfo);
                Assert.Equal("True", domain.GetData("ran"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void RunCommunicationInfo()
        {
            using (SingleControlHostForm form = OpenProject())
            {
                HostManager hostManager = (HostManager)typeof(SingleControlHostForm).GetField("_hostManager", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                hostManager.ExecuteOnlineFunction("DumpMonitoredParameters");
                FieldInfo hostField = typeof(HostManager).GetField("_onlineHost", BindingFlags.Instance | BindingFlags.NonPublic);
                FieldInfo running = typeof(PrireLin.Components.StandAloneHost.HostBase).GetField("_runningFunctions", BindingFlags.Instance | BindingFlags.NonPublic);
                bool ran = false;
                DateTime end = DateTime.Now.AddSeconds(30);
                while (DateTime.Now < end && !ran)
                {
                    Application.DoEvents();
                    object host = hostField.GetValue(hostManager);
                    ran = host != null && ((System.Collections.IDictionary)running.GetValue(host)).Count > 0;
                }
                AppDomain.CurrentDomain.SetData("ran", ran + CrashBox());
                Settle();
            }
        }

        /// <summary>
        /// Help > About shows the program's about box; a double click on its logo asks for the
        /// service mode password, which the box checks as it closes: a wrong one leaves service
        /// mode off.
        /// </summary>
        [Fact]
        public void TheAboutBoxAsksForTheServiceModePasswordAndRefusesAWrongOne()
        {
            AppDomain domain = AppDomain.CreateDomain("Fdh1DeviceGui", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ALVATEC.UacHelper.exe"), new string[0]);
                domain.DoCallBack(AskForServiceMode);
                Assert.Equal("Please enter password for service mode:, service mode False", domain.GetData("about"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void AskForServiceMode()
        {
            using (SingleControlHostForm form = new SingleControlHostForm(new string[0]))
            using (Timer answer = new Timer { Interval = 200 })
            {
                form.Show();
                string shown = "no about box";
                answer.Tick += delegate
                {
                    PrireLin.Components.StandAloneHost.AboutBox about = Application.OpenForms.OfType<PrireLin.Components.StandAloneHost.AboutBox>().FirstOrDefault();
                    if (about == null)
                        return;
                    answer.Stop();
                    typeof(PrireLin.Components.StandAloneHost.AboutBox).GetMethod("PictureBoxPfLogo_DoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(about, new object[] { null, EventArgs.Empty });
                    ((Control)typeof(PrireLin.Components.StandAloneHost.AboutBox).GetField("textboxPassword", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(about)).Text = "service";
                    string prompt = ((Control)typeof(PrireLin.Components.StandAloneHost.AboutBox).GetField("labelApplication", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(about)).Text;
                    about.Close();
                    shown = prompt + ", service mode " + about.ServiceModeActivated;
                };
                answer.Start();
                ((ToolStripMenuItem)typeof(SingleControlHostForm).GetField("menuitemAbout", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).PerformClick();
                AppDomain.CurrentDomain.SetData("about", shown);
                Settle();
            }
        }

        /// <summary>
        /// The program runs the FDH-1's functions with a project open on an attached FDH-1 (the stand-in's
        /// fdh1-usb): it has started the online host with the project's fieldbus type and the FDH-1's port
        /// (SingleControlHostForm.CreateInitArguments).
        /// </summary>
        internal static SingleControlHostForm OpenProject(string devices = "F0004711\tTANK-3\n")
        {
            string dir = Environment.GetEnvironmentVariable("WIN32_STANDIN_DIR");
            File.WriteAllText(Path.Combine(dir, "fdh1-usb"), devices);
            string file = Path.Combine(dir, "plant.fdh1");
            SqlDatabase database = SqlDatabase.CreateNew(file);
            database.Open();
            database.SetProjectSettings("FieldbusType", "1");
            database.Close();
            SingleControlHostForm form = new SingleControlHostForm(new[] { file });
            Timer crashBox = new Timer { Interval = 200 };
            crashBox.Tick += ConfirmCrashBox;
            // with two FDH-1s attached the user works with the first
            crashBox.Tick += delegate
            {
                Control select = Application.OpenForms.Cast<Form>().Select(f => Find(f, c => c is SelectFdh1Dialog && c.Visible)).FirstOrDefault(c => c != null);
                if (select == null)
                    return;
                Field<ListBox>(select, "listboxDevices").SelectedIndex = 0;
                Field<Button>(select, "buttonOk").PerformClick();
            };
            crashBox.Start();
            form.Disposed += delegate { crashBox.Dispose(); };
            form.Show();
            typeof(SingleControlHostForm).GetMethod("SingleControlHostFormActivated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
            FieldInfo project = typeof(SingleControlHostForm).GetField("_projectFile", BindingFlags.Instance | BindingFlags.NonPublic);
            DateTime end = DateTime.Now.AddSeconds(30);
            // the project opens on the attached FDH-1: the program goes online, its online GUI docks
            Control tab = (Control)typeof(SingleControlHostForm).GetField("tabpageFdh1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            while ((project.GetValue(form) == null || Find(tab, c => c.GetType().Name == "IdentificationArea") == null) && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return form;
        }

        /// <summary>
        /// The program's crash box that showed while the form was open (its first line), confirmed
        /// as the user does, so that a fault ends the test with its message instead of holding it.
        /// </summary>
        internal static string CrashBox()
        {
            return (string)AppDomain.CurrentDomain.GetData("crash");
        }

        private static void ConfirmCrashBox(object sender, EventArgs e)
        {
            CustomMessageBox box = Application.OpenForms.OfType<CustomMessageBox>().FirstOrDefault(f => f.Visible);
            if (box == null)
                return;
            AppDomain.CurrentDomain.SetData("crash", CrashBox() + ", crash box: " + Field<TextBox>(box, "textBoxMessage").Lines.FirstOrDefault());
            Field<Button>(box, "button1").PerformClick();
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// The host's start work still running when the form is disposed holds the domain's unload
        /// for a minute under Mono; a few seconds more of the form let it end.
        /// </summary>
        private static void Settle()
        {
            DateTime end = DateTime.Now.AddSeconds(5);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        internal static Control Find(Control parent, Func<Control, bool> match)
        {
            if (match(parent))
                return parent;
            return parent.Controls.Cast<Control>().Select(c => Find(c, match)).FirstOrDefault(c => c != null);
        }

        private static void OpenGuiAndGoOn()
        {
            string menuItem = (string)AppDomain.CurrentDomain.GetData("menuItem");
            string shown = (string)AppDomain.CurrentDomain.GetData("shown");
            using (SingleControlHostForm form = OpenProject())
            {
                // All Functions > ... of the online GUI
                if (menuItem != null)
                    Field<ToolStripMenuItem>(Find(form, c => c is IdentificationArea), menuItem).PerformClick();
                FieldInfo dialogField = typeof(SingleControlHostForm).GetField("_modalDialog", BindingFlags.Instance | BindingFlags.NonPublic);
                Control tab = (Control)typeof(SingleControlHostForm).GetField("tabpageFdh1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                Control found = null;
                bool next = false;
                DateTime end = DateTime.Now.AddSeconds(30);
                while (DateTime.Now < end && found == null)
                {
                    Application.DoEvents();
                    Form dialog = (Form)dialogField.GetValue(form);
                    Control gui = dialog ?? tab;
                    Button nextButton = (Button)Find(gui, c => c is Button && c.Text == "Next >" && c.Enabled);
                    if (!next && nextButton != null)
                    {
                        next = true;
                        nextButton.PerformClick();
                    }
                    if (next || dialog == null)
                        found = Find(gui, c => c.GetType().Name == shown);
                }
                AppDomain.CurrentDomain.SetData("gui", (found == null ? "nothing" : found.GetType().Name) + CrashBox());
                Settle();
            }
        }

        /// <summary>All Functions > Edit FDH-1 Tag... opens with the FDH-1's tag; its Cancel closes it.</summary>
        [Fact]
        public void TheTagDialogShowsTheFdh1sTag()
        {
            AppDomain domain = AppDomain.CreateDomain("Fdh1DeviceGui", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ALVATEC.UacHelper.exe"), new string[0]);
                domain.DoCallBack(EditTag);
                Assert.Equal("TANK-3, closed", domain.GetData("gui"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>A tag typed in the tag dialog and taken with OK names the FDH-1 in the FDH-1 menu.</summary>
        [Fact]
        public void TheTagTakenWithOkNamesTheFdh1InTheMenu()
        {
            AppDomain domain = AppDomain.CreateDomain("Fdh1DeviceGui", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ALVATEC.UacHelper.exe"), new string[0]);
                domain.SetData("tag", "PUMP_C17");
                domain.DoCallBack(EditTag);
                Assert.Equal("TANK-3, closed, PUMP_C17 (FDH-1 - #F0004711)", domain.GetData("gui"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void EditTag()
        {
            string newTag = (string)AppDomain.CurrentDomain.GetData("tag");
            using (SingleControlHostForm form = OpenProject(newTag == null ? "F0004711\tTANK-3\n" : "F0004711\tTANK-3\nF0004712\tPUMP-4\n"))
            using (Timer look = new Timer { Interval = 200 })
            {
                string shown = "no dialog";
                DateTime end = DateTime.Now.AddSeconds(10);
                // the dialog is modal: a look at it once its value has come, then Cancel
                look.Tick += delegate
                {
                    EditDeviceTagDialog dialog = Application.OpenForms.Cast<Form>().Select(f => (EditDeviceTagDialog)Find(f, c => c is EditDeviceTagDialog)).FirstOrDefault(d => d != null && d.Visible);
                    TextBox tag = dialog == null ? null : Field<TextBox>(Field<StringTextbox>(dialog, "textboxDeviceTag"), "_textBox");
                    if (tag == null || (tag.Text == "" && DateTime.Now < end))
                        return;
                    look.Stop();
                    shown = tag.Text;
                    if (newTag != null)
                        Field<StringTextbox>(dialog, "textboxDeviceTag").Value = newTag;
                    Field<SessionControlButton>(dialog, newTag == null ? "buttonCancel" : "buttonOk").PerformClick();
                };
                look.Start();
                Field<ToolStripMenuItem>(Find(form, c => c is IdentificationArea), "menuitemChangeDeviceTag").PerformClick();
                Fdh1UploadTests.Until(() => !look.Enabled, 20);
                shown += Fdh1UploadTests.Until(() => Application.OpenForms.Cast<Form>().All(f => Find(f, c => c is EditDeviceTagDialog) == null || !f.Visible), 10) ? ", closed" : ", open";
                ToolStripMenuItem menu = Field<ToolStripMenuItem>(form, "menuFdh1");
                if (newTag != null)
                {
                    Fdh1UploadTests.Until(() => menu.DropDownItems[0].Text.StartsWith(newTag), 10);
                    shown += ", " + menu.DropDownItems[0].Text;
                }
                AppDomain.CurrentDomain.SetData("gui", shown + CrashBox());
                Settle();
            }
        }

        /// <summary>
        /// File > Exit with the FDH-1 connected: the program ends its hosts (their subscriptions
        /// taken back first) and closes.
        /// </summary>
        [Fact]
        public void FileExitWithTheFdh1ConnectedEndsTheProgram()
        {
            AppDomain domain = AppDomain.CreateDomain("Fdh1DeviceGui", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ALVATEC.UacHelper.exe"), new string[0]);
                domain.DoCallBack(ExitConnected);
                Assert.Equal("closed", domain.GetData("gui"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void ExitConnected()
        {
            SingleControlHostForm form = OpenProject();
            Field<ToolStripMenuItem>(form, "menuitemExit").PerformClick();
            DateTime end = DateTime.Now.AddSeconds(30);
            while (DateTime.Now < end && !form.IsDisposed)
                Application.DoEvents();
            AppDomain.CurrentDomain.SetData("gui", (form.IsDisposed ? "closed" : "open") + CrashBox());
        }

        /// <summary>
        /// Two FDH-1s attached, the project open on the first: picking the other from the FDH-1 menu
        /// makes it the program's FDH-1 (the host writes its port to the online device model, which
        /// connects it: the FDH-1 tab shows its tag) without the crash box.
        /// </summary>
        [Fact]
        public void PickingTheOtherFdh1FromTheMenuTakesIt()
        {
            AppDomain domain = AppDomain.CreateDomain("Fdh1DeviceGui", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ALVATEC.UacHelper.exe"), new string[0]);
                domain.DoCallBack(SwitchFdh1);
                Assert.Equal("F0004712 PUMP-4", domain.GetData("gui"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void SwitchFdh1()
        {
            using (SingleControlHostForm form = OpenProject("F0004711\tTANK-3\nF0004712\tPUMP-4\n"))
            {
                Field<ToolStripMenuItem>(form, "menuFdh1").DropDownItems[1].PerformClick();
                Settle();
                Settle();
                AppDomain.CurrentDomain.SetData("gui", Field<Fdh1DeviceList>(form, "_fdh1DeviceList").CurrentDevice.Serial + " " + Field<AdvancedVerticalTabPage>(form, "tabpageFdh1").AdditionalTabText + CrashBox());
            }
        }

        private static void OpenLicensingGui()
        {
            using (SingleControlHostForm form = OpenProject())
            {
                HostManager hostManager = (HostManager)typeof(SingleControlHostForm).GetField("_hostManager", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                Field<ToolStripMenuItem>(Find(form, c => c is IdentificationArea), "menuItemLicensing").PerformClick();
                FieldInfo dialogField = typeof(SingleControlHostForm).GetField("_modalDialog", BindingFlags.Instance | BindingFlags.NonPublic);
                LicensingGui gui = null;
                UniversalLabel label = null;
                Control freeLicences = null;
                DateTime end = DateTime.Now.AddSeconds(30);
                while (DateTime.Now < end && (freeLicences == null || freeLicences.Text != "0" || label.Caption == ""))
                {
                    Application.DoEvents();
                    Form dialog = (Form)dialogField.GetValue(form);
                    gui = dialog == null ? null : dialog.Controls.OfType<LicensingGui>().SingleOrDefault();
                    if (gui != null)
                    {
                        label = Field<UniversalLabel>(gui, "universalLabelFreeLic");
                        freeLicences = Field<Control>(label, "_label");
                    }
                }
                string shown = gui == null ? "no GUI" : "Licensing: " + label.Caption + " " + freeLicences.Text + "; "
                    + string.Join(", ", new[] { "commandButtonAddLicense", "commandButtonAssociateLicense", "commandButtonDeassociateLicense" }.Select(b => Find(Field<Control>(gui, b), c => c is Button)).Where(b => b.Visible).Select(b => b.Text))
                    + "; evaluation end shown " + Field<Control>(gui, "parameterSectionSuperLicense").Visible;
                AppDomain.CurrentDomain.SetData("gui", shown + CrashBox());
                Settle();
            }
        }
    }
}
