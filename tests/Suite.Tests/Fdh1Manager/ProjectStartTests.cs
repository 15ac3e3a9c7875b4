/*
 * Starts the program's main form in a separate AppDomain for each test, after running the helper
 * executable there, and reads back strings that the callbacks store with SetData. The callbacks
 * drive modal UI with a WinForms Timer: each tick looks for a visible dialog or message box, reads
 * it through private fields by reflection, and answers it. Meanwhile the calling code pumps
 * messages with Application.DoEvents or Form.Run until a condition holds or a deadline passes. The
 * project opens when the private activation handler runs, which the callbacks invoke by reflection
 * after Show. Unloading the domain in finally discards everything the form left behind.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Briririx.Fdh1.Shared;
using Briririx.Fdh1.Shared.Controls;
using Briririx.Fdh1.Shared.Database;
using Briririx.Services;
using PrireLin.Components.StandAloneHost.StandAloneBusinessObject;
using Xunit;

namespace Suite.Tests.Fdh1Manager
{
    /// <summary>
    /// The FDH-1 Manager started with a file that is no project: it refuses the file with its
    /// message and asks for a project to create or open.
    /// </summary>
    public class ProjectStartTests
    {
        [Fact]
        public void AFileThatIsNoProjectIsRefusedAtStartAndAProjectIsAskedFor()
        {
            // The name carries the same extension as a real project, but the content is plain
            // text, so opening it must fail.
            string file = Path.Combine(Path.GetTempPath(), "fdh1-" + Guid.NewGuid().ToString("N") + ".fdh1");
            File.WriteAllText(file, "not a project database, just some text that fills more than one page of the file header");
            // the host finds its device application beside the program (see DeviceGuiTests)
            AppDomain domain = AppDomain.CreateDomain("Fdh1ProjectStart", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ALVATEC.UacHelper.exe"), new string[0]);
                // The path reaches the other domain through SetData; Start reads it back with
                // GetData and passes it as the form's command-line argument.
                domain.SetData("project", file);
                domain.DoCallBack(Start);
                // The first window recorded must carry the refusal naming this path, and the last
                // one the create-or-open dialog; Start stops waiting once that dialog has been
                // recorded.
                Assert.StartsWith("[The selected Project file '" + file + "' cannot be opened.", (string)domain.GetData("shown"));
                Assert.EndsWith("][CreateOrOpenProjectDialog]", (string)domain.GetData("shown"));
            }
            finally
            {
                AppDomain.Unload(domain);
                File.Delete(file);
            }
        }

        /// <summary>
        /// Two FDH-1s attached: opening a project asks which one to work with; the user picks the
        /// second, the project opens on it, the device menu lists both, and the project's note shows
        /// its type's description (served text, not its resource id).
        /// </summary>
        [Fact]
        public void WithTwoFdh1sAttachedTheProjectOpensOnTheOneTheUserPicks()
        {
            string dir = Path.Combine(Path.GetTempPath(), "fdh1-two-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // One attached device per line, with the serial first and the segment label second, as
            // the expected menu text shows; the second line has an extra third field.
            File.WriteAllText(Path.Combine(dir, "fdh1-usb"), "1001\tSEG_A\n1002\tSEG_B\t2.10\n");
            string file = Path.Combine(dir, "plant.fdh1");
            SqlDatabase database = SqlDatabase.CreateNew(file);
            database.Open();
            // The project is prepared and closed before the other domain starts, because only one
            // connection can hold the file.
            database.SetProjectSettings("FieldbusType", "1");
            Note.Create(database.GetSegment(Fdh1Const.UnspecificSegmentUuid), "Site visit", "cable checked");
            database.Close();
            // Environment variables belong to the whole process, so the domain created next sees
            // this value; the finally clears it again.
            Environment.SetEnvironmentVariable("WIN32_STANDIN_DIR", dir);
            AppDomain domain = AppDomain.CreateDomain("Fdh1ProjectStart", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ALVATEC.UacHelper.exe"), new string[0]);
                domain.SetData("project", file);
                domain.DoCallBack(OpenOnThePickedFdh1);
                // "opened on 1002" confirms that the second list entry was picked, the menu lists
                // both devices by label and serial, and the note's type column reads Note.
                Assert.Equal("opened on 1002; menu SEG_A (FDH-1 - #1001)|SEG_B (FDH-1 - #1002); note: Note", domain.GetData("shown"));
            }
            finally
            {
                AppDomain.Unload(domain);
                Environment.SetEnvironmentVariable("WIN32_STANDIN_DIR", null);
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// A fault that reaches the program's handler shows the program's own crash box.
        /// </summary>
        [Fact]
        public void AFaultShowsTheProgramsCrashBox()
        {
            AppDomain domain = AppDomain.CreateDomain("Fdh1CrashBox", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ALVATEC.UacHelper.exe"), new string[0]);
                domain.DoCallBack(ShowCrashBox);
                // Expected value is the box caption, then whether its message contains the thrown
                // IOException's text.
                Assert.Equal("Dordevel+Quadalio Fatal Error: True", domain.GetData("shown"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void ShowCrashBox()
        {
            using (SingleControlHostForm form = new SingleControlHostForm(new string[0]))
            using (Timer answer = new Timer { Interval = 200 })
            {
                // Stays "no box" until the answer timer finds the box; the fault timer reads it to
                // choose between throwing and closing.
                string shown = "no box";
                // the user reads the box and confirms it
                answer.Tick += delegate
                {
                    CustomMessageBox box = Application.OpenForms.OfType<CustomMessageBox>().FirstOrDefault(f => f.Visible);
                    if (box == null)
                        return;
                    answer.Stop();
                    // The caption and whether the exception text reached the box are recorded
                    // before the box is confirmed through its button1 field.
                    shown = box.Text + ": " + Field<TextBox>(box, "textBoxMessage").Text.Contains("the disk is gone");
                    Field<Button>(box, "button1").PerformClick();
                };
                answer.Start();
                // the user stays with the program after the box (the program itself ends then)
                form.ExceptionsHandler.ExitOnError = false;
                // a fault in the work of the program's message loop; after the box the user closes the window
                using (Timer fault = new Timer { Interval = 100 })
                {
                    fault.Tick += delegate
                    {
                        fault.Stop();
                        // While shown is still "no box" a tick throws into the message loop, where
                        // the form's handler turns it into the box; once the box has been
                        // answered, the next tick closes the form and ends Run.
                        if (shown != "no box")
                            form.Close();
                        else
                            throw new IOException("the disk is gone");
                    };
                    fault.Start();
                    // The fault timer stops itself on every tick, and each answer tick restarts
                    // it; this is what brings the closing tick after the box is confirmed.
                    answer.Tick += delegate { fault.Start(); };
                    // The timers tick only while messages are pumped, which here happens inside
                    // Run.
                    form.Run();
                }
                AppDomain.CurrentDomain.SetData("shown", shown);
            }
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static void OpenOnThePickedFdh1()
        {
            using (SingleControlHostForm form = new SingleControlHostForm(new[] { (string)AppDomain.CurrentDomain.GetData("project") }))
            using (Timer answer = new Timer { Interval = 200 })
            {
                // the user picks the second FDH-1 of the selection dialog and confirms it
                answer.Tick += delegate
                {
                    // The dialog may be hosted inside another form, so every control of every open
                    // form is searched, not only the top-level forms.
                    SelectFdh1Dialog dialog = Application.OpenForms.Cast<Form>().SelectMany(All).OfType<SelectFdh1Dialog>().FirstOrDefault(d => d.Visible);
                    if (dialog == null)
                        return;
                    answer.Stop();
                    // Index 1 is the second device listed, whose serial 1002 the expected result
                    // names.
                    Field<ListBox>(dialog, "listboxDevices").SelectedIndex = 1;
                    Field<Button>(dialog, "buttonOk").PerformClick();
                };
                answer.Start();
                form.Show();
                // The project opens in the activation handler, which is called here directly by
                // reflection.
                typeof(SingleControlHostForm).GetMethod("SingleControlHostFormActivated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
                Fdh1DeviceList devices = Field<Fdh1DeviceList>(form, "_fdh1DeviceList");
                DateTime end = DateTime.Now.AddSeconds(30);
                // Pumping messages also runs the answer timer; the loop ends when both the project
                // is loaded and a device is current, or after 30 seconds. The values are read
                // either way, so a timeout shows up as "none" or as missing entries.
                while (DateTime.Now < end && (Field<SqlDatabase>(form, "_projectFile") == null || devices.CurrentDevice == null))
                    Application.DoEvents();
                // the user selects the unspecific segment in the database view
                DataBaseManagement view = Field<DataBaseManagement>(form, "dataBaseManagement");
                Fdh1Treeview tree = Field<Fdh1Treeview>(view, "treeviewMain");
                if (Field<SqlDatabase>(form, "_projectFile") != null)
                    tree.SelectedNode = tree.Find(Field<SqlDatabase>(form, "_projectFile").GetSegment(Fdh1Const.UnspecificSegmentUuid));
                ListView documents = Field<ListView>(view, "listviewDocuments");
                // SubItems[1] is the list's second column, which the test expects to hold the
                // document type's description rather than its resource id.
                AppDomain.CurrentDomain.SetData("shown", "opened on " + (devices.CurrentDevice == null ? "none" : devices.CurrentDevice.Serial)
                    + "; menu " + string.Join("|", Field<ToolStripMenuItem>(form, "menuFdh1").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text))
                    + "; note: " + string.Join("|", documents.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text)));
                // The form keeps processing messages for five more seconds after the result is
                // stored, before it is disposed.
                end = DateTime.Now.AddSeconds(5);
                while (DateTime.Now < end)
                    Application.DoEvents();
            }
        }

        /// <summary>
        /// Depth-first: the parent itself, then every descendant, recursively.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            return new[] { parent }.Concat(parent.Controls.Cast<Control>().SelectMany(All));
        }

        private static void Start()
        {
            using (SingleControlHostForm form = new SingleControlHostForm(new[] { (string)AppDomain.CurrentDomain.GetData("project") }))
            using (Timer answer = new Timer { Interval = 200 })
            {
                // Collects one bracketed entry for each window closed, in the order the ticks see
                // them.
                string shown = "";
                // the user closes each window shown over the form
                answer.Tick += delegate
                {
                    foreach (Form other in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f != form).ToArray())
                    {
                        // A message box form is recognised by its private msgbox_text field, whose
                        // text is recorded; otherwise a form containing a
                        // CreateOrOpenProjectDialog is recorded by that name, and any other form
                        // by its type name.
                        FieldInfo text = other.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        bool dialog = All(other).OfType<CreateOrOpenProjectDialog>().Any();
                        shown += "[" + (text != null ? text.GetValue(other) : dialog ? "CreateOrOpenProjectDialog" : other.GetType().Name) + "]";
                        // ToArray above copies the open forms first, because closing one changes
                        // Application.OpenForms during the loop.
                        other.Close();
                    }
                };
                answer.Start();
                form.Show();
                // the project opens as the window is first activated (by the window manager)
                typeof(SingleControlHostForm).GetMethod("SingleControlHostFormActivated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
                DateTime end = DateTime.Now.AddSeconds(30);
                // Waits up to 30 seconds for the create-or-open dialog to have been recorded; the
                // string is stored whatever happened, so a timeout fails the assertions in the
                // calling test.
                while (DateTime.Now < end && !shown.Contains("CreateOrOpenProjectDialog"))
                    Application.DoEvents();
                AppDomain.CurrentDomain.SetData("shown", shown);
            }
        }
    }
}
