using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Briririx.Fdh1.Gui.Online;
using Briririx.Fdh1.Gui.Upload;
using Briririx.Fdh1.Shared;
using Briririx.Fdh1.Shared.Database;
using Briririx.Services;
using PrireLin.Components.StandAloneHost.StandAloneBusinessObject;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using Xunit;

namespace Suite.Tests.Fdh1Manager
{
    /// <summary>
    /// The upload from the FDH-1 Manager: online on the FDH-1 on USB, the upload GUI (067) lists the
    /// records of the FDH-1's FRAM by their type, and Next uploads them into the project, a record of
    /// a segment the project does not know into its unspecific segment; its Close button closes it.
    /// </summary>
    public class Fdh1UploadTests : IDisposable
    {
        private readonly string _stateDir = Path.Combine(Path.GetTempPath(), "fdh1-upload-" + Guid.NewGuid().ToString("N"));

        public Fdh1UploadTests()
        {
            Directory.CreateDirectory(_stateDir);
            Environment.SetEnvironmentVariable("WIN32_STANDIN_DIR", _stateDir);
            File.WriteAllText(Path.Combine(_stateDir, "fdh1-usb"), "F0004711\tTANK-3\n");
            // two oscilloscope recordings (section type 0x0d) in FRAM (storage type 0) sections 1 and 2,
            // records 7 and 8: a header (55 bytes, all 0) and 20 samples each
            File.WriteAllText(Path.Combine(_stateDir, "fdh1-nv"), string.Concat(new[] { 7, 8 }.Select(id => "F0004711\t0\t" + (id - 6) + "\t13\t" + id + "\t"
                + new string('0', 32) + "\tTANK-3\t" + new string('0', 110) + string.Concat(Enumerable.Range(1, 20).Select(i => i.ToString("X2"))) + "\n")));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("WIN32_STANDIN_DIR", null);
            Directory.Delete(_stateDir, true);
        }

        [Fact]
        public void TheUploadAddsTheFdh1sOscilloscopeRecordingToTheProject()
        {
            // each record once, named by its record id
            Assert.Equal("2 listed, Mark item to be deleted from device (no upload)., summary of 2 lines as wide as its place and as high as its lines, uploaded: Oscilloscope #7; Oscilloscope #8, closed", Run(false));
        }

        /// <summary>Upload opened again after an upload that deleted the records it uploaded: it lists none of them, and Cancel closes it.</summary>
        [Fact]
        public void UploadOpenedAgainListsNoDeletedRecord()
        {
            Assert.EndsWith("uploaded: Oscilloscope #7; Oscilloscope #8, closed, again 0 listed, closed", Run(false, true));
        }

        /// <summary>A record that fails (a snapshot record needs the absent PFSegPlan.DAT) ends the upload; the summary shows its message whole.</summary>
        [Fact]
        public void TheSummaryShowsTheFailureWhole()
        {
            File.WriteAllText(Path.Combine(_stateDir, "fdh1-nv"), "F0004711\t0\t3\t12\t31\t" + new string('0', 32) + "\tTANK-3\t" + new string('0', 110) + "\n");
            Assert.Equal("1 listed, Mark item to be deleted from device (no upload)., summary of 1 lines as wide as its place and as high as its lines, uploaded: , closed", Run(false));
        }

        /// <summary>Cancel on the upload's first page closes it.</summary>
        [Fact]
        public void CancelClosesTheUpload()
        {
            Assert.Equal("2 listed, Mark item to be deleted from device (no upload)., closed", Run(true));
        }

        /// <summary>With no records in the FDH-1, Next stays disabled (067 disables it for an empty list) and Cancel ends the upload.</summary>
        [Fact]
        public void AnUploadWithNoRecordsEnds()
        {
            File.WriteAllText(Path.Combine(_stateDir, "fdh1-nv"), "");
            Assert.Equal("0 listed, closed", Run(true));
        }

        private string Run(bool cancel, bool again = false)
        {
            string file = Path.Combine(_stateDir, "plant.fdh1");
            SqlDatabase database = SqlDatabase.CreateNew(file);
            database.Open();
            database.SetProjectSettings("FieldbusType", "1");
            database.Close();
            // the host finds its device application beside the program (see DeviceGuiTests)
            AppDomain domain = AppDomain.CreateDomain("Fdh1Upload", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ALVATEC.UacHelper.exe"), new string[0]);
                domain.SetData("project", file);
                domain.SetData("cancel", cancel);
                domain.SetData("again", again);
                domain.DoCallBack(Upload);
                return (string)domain.GetData("result");
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static T Field<T>(object owner, string name)
        {
            Type type = owner.GetType();
            FieldInfo field = null;
            while (field == null && type != null)
            {
                field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                type = type.BaseType;
            }
            return (T)field.GetValue(owner);
        }

        internal static bool Until(Func<bool> done, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return done();
        }

        private static IEnumerable<Control> All(Control parent)
        {
            return new[] { parent }.Concat(parent.Controls.Cast<Control>().SelectMany(All));
        }

        private static void Upload()
        {
            string result = "no GUI";
            using (SingleControlHostForm form = new SingleControlHostForm(new[] { (string)AppDomain.CurrentDomain.GetData("project") }))
            {
                form.Show();
                typeof(SingleControlHostForm).GetMethod("SingleControlHostFormActivated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
                Until(() => Field<SqlDatabase>(form, "_projectFile") != null, 30);
                // the program goes online on the attached FDH-1 (the online GUI docks); All Functions > Upload test records... of the online GUI
                Control identification = null;
                Until(() => (identification = All(Field<Control>(form, "tabpageFdh1")).FirstOrDefault(c => c is IdentificationArea)) != null, 20);
                Field<ToolStripMenuItem>(identification, "menuitemOpenUpload").PerformClick();
                UploadGui gui = null;
                Func<bool> opened = () => (gui = Field<Form>(form, "_modalDialog") == null ? null : All(Field<Form>(form, "_modalDialog")).OfType<UploadGui>().SingleOrDefault()) != null;
                if (Until(opened, 20))
                {
                    Xceed.Grid.GridControl grid = Field<Xceed.Grid.GridControl>(gui, "gridDeviceData");
                    Until(() => grid.DataRows.Count > 0, 20);
                    result = grid.DataRows.Count + " listed";
                    // the mouse over a row's delete toggle tells what it does
                    Xceed.Grid.Cell delete = grid.DataRows.Count == 0 ? null : grid.DataRows[0].Cells[Field<Xceed.Grid.Column>(gui, "columnActionDelete").Index];
                    if (delete != null)
                    {
                        Until(() => !delete.DisplayRectangle.IsEmpty, 5);
                        typeof(Control).GetMethod("OnMouseMove", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.None, 0, delete.DisplayRectangle.X + 2, delete.DisplayRectangle.Y + 2, 0) });
                        result += ", " + ((ToolTip)typeof(PrireLin.Components.GUI.Xceed.Grid.CellAdapters.ButtonCellAdapter).GetField("CellTooltip", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).GetToolTip(grid);
                    }
                    Button next = All(gui).OfType<Button>().FirstOrDefault(b => b.Text == "Next >" && b.Visible && b.Enabled);
                    if (next != null && (grid.DataRows.Count == 0 || !(bool)AppDomain.CurrentDomain.GetData("cancel")))
                    {
                        next.PerformClick();
                        Wizard wizard = Field<Wizard>(gui, "wizard");
                        if (!Until(() => wizard.SelectedPage.Name == "wizardpageFinal", 20))
                            result += ", on " + wizard.SelectedPage.Name + ": " + string.Join(" ", All(wizard.SelectedPage).Select(c => c.Text).Where(t => t != ""));
                        // the summary label, docked at the top beside the result image, is as wide as its place and as high as its lines
                        Label summary = Field<Label>(gui, "labelSummary");
                        int lines = summary.Text.Split('\n').Length;
                        Until(() => false, 1);
                        result += ", summary of " + lines + " lines " + (summary.Width == summary.Parent.DisplayRectangle.Width - summary.Margin.Horizontal ? "as wide as its place" : summary.Width + " wide")
                            + (summary.Height >= lines * summary.Font.Height ? " and as high as its lines" : ", " + summary.Height + " high");
                        Segment unspecific = Field<SqlDatabase>(form, "_projectFile").GetSegment(Fdh1Const.UnspecificSegmentUuid);
                        result += ", uploaded: " + string.Join("; ", unspecific.GetDocuments().Select(d => d.Type + " " + d.Label.Split(' ')[2]).OrderBy(d => d));
                    }
                }
                // the user closes the upload by its Close button (or cancels it on its first page)
                string button = (bool)AppDomain.CurrentDomain.GetData("cancel") ? "Cancel" : "Close";
                Button close = gui == null ? null : All(gui).OfType<Button>().FirstOrDefault(b => b.Text == button && b.Visible);
                if (close != null)
                    close.PerformClick();
                result += Until(() => Field<Form>(form, "_modalDialog") == null, 20) ? ", closed" : ", open";
                if ((bool)AppDomain.CurrentDomain.GetData("again"))
                {
                    // All Functions > Upload test records... once more lists what the FDH-1 still holds; Cancel closes it
                    // (a crash box is told and confirmed, the program kept)
                    form.ExceptionsHandler.ExitOnError = false;
                    Timer crash = new Timer { Interval = 200, Enabled = true };
                    crash.Tick += delegate { Form box = Application.OpenForms.OfType<CustomMessageBox>().FirstOrDefault(f => f.Visible); if (box != null) { result += ", crash box"; box.Close(); } };
                    Field<ToolStripMenuItem>(identification, "menuitemOpenUpload").PerformClick();
                    if (Until(opened, 20))
                    {
                        // an empty list disables Next (067)
                        Button next = All(gui).OfType<Button>().First(b => b.Text == "Next >" && b.Visible);
                        Until(() => !next.Enabled, 10);
                        result += ", again " + Field<Xceed.Grid.GridControl>(gui, "gridDeviceData").DataRows.Count + " listed" + (next.Enabled ? ", Next enabled" : "");
                        All(gui).OfType<Button>().First(b => b.Text == "Cancel" && b.Visible).PerformClick();
                    }
                    result += Until(() => Field<Form>(form, "_modalDialog") == null, 20) ? ", closed" : ", open";
                }
                AppDomain.CurrentDomain.SetData("result", result);
                Until(() => false, 5);
            }
        }
    }
}
