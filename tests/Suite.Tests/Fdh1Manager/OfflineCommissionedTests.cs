/*
 * Checks that in a segment's offline GUI, checking Commissioned switches the shown trunk length to
 * the one in the commissioning report. Each case writes a new project database, runs
 * CheckCommissioned in a separate AppDomain, and reads back one summary string. The project path
 * and the report flag go into that domain, and the summary comes out, through SetData and GetData.
 * CheckCommissioned opens the project in the host form and creates a segment whose base snapshot
 * has a 350 m trunk. If asked, it also adds a 500 m commissioning report. It then reads the trunk
 * length before and after clicking Commissioned, pumping messages until the expected value shows
 * or a timeout passes.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Briririx.Fdh1.Shared;
using Briririx.DataTypes;
using Briririx.DataTypes.Snapshot.DataStore;
using Briririx.Fdh1.Shared.Controls;
using Briririx.Fdh1.Shared.Database;
using Briririx.Services;
using Briririx.Services.Snapshot;
using Xunit;

namespace Suite.Tests.Fdh1Manager
{
    /// <summary>
    /// The offline GUI of a segment (the database view's Edit): with a commissioning report, checking
    /// Commissioned shows the report's topology (the session switches to the latest commissioning);
    /// without one the Commissioned entry is not selectable, so it cannot be checked.
    /// </summary>
    public class OfflineCommissionedTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test case, so each case gets its own directory.
        /// </summary>
        private readonly string _stateDir = Path.Combine(Path.GetTempPath(), "fdh1-commissioned-" + Guid.NewGuid().ToString("N"));

        public OfflineCommissionedTests()
        {
            Directory.CreateDirectory(_stateDir);
            // Points the variable at this case's directory; Dispose clears it again before
            // deleting the directory.
            Environment.SetEnvironmentVariable("WIN32_STANDIN_DIR", _stateDir);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("WIN32_STANDIN_DIR", null);
            // Recursive, so the project file written into the directory goes with it.
            Directory.Delete(_stateDir, true);
        }

        /// <summary>
        /// Each expected string reads as the button text, its Enabled value, then the trunk length
        /// before and after the click. Without a report, the button is disabled and the length
        /// stays at 350.
        /// </summary>
        [Theory]
        [InlineData(true, "Commissioned (Commissioning) True: 350, then 500")]
        [InlineData(false, "Commissioned (No commissioning test record available) False: 350, then 350")]
        public void CheckingCommissionedShowsTheLatestCommissioning(bool withReport, string expected)
        {
            string file = Path.Combine(_stateDir, "plant.fdh1");
            SqlDatabase database = SqlDatabase.CreateNew(file);
            database.Open();
            database.SetProjectSettings("FieldbusType", "1");
            database.Close();
            // The new domain reuses this domain's setup, so it loads the same assemblies; it is
            // unloaded in finally even when an assertion fails.
            AppDomain domain = AppDomain.CreateDomain("Fdh1OfflineCommissioned", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // The helper executable beside the tests is run inside the new domain before any
                // data is handed to it.
                domain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ALVATEC.UacHelper.exe"), new string[0]);
                domain.SetData("project", file);
                domain.SetData("report", withReport);
                // DoCallBack takes a static method with no arguments, which is why the inputs
                // travel through SetData.
                domain.DoCallBack(CheckCommissioned);
                Assert.Equal(expected, domain.GetData("gui"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            // Yields the parent first, then every descendant depth-first, so later searches also
            // reach controls nested in panels.
            return new[] { parent }.Concat(parent.Controls.Cast<Control>().SelectMany(All));
        }

        private static string TrunkLength(SingleControlHostForm form, FieldInfo dialogField)
        {
            Form dialog = (Form)dialogField.GetValue(form);
            // Each step yields null until the dialog, its OfflineGui and the label exist, so the
            // method returns null while the GUI is still loading.
            Control gui = dialog == null ? null : All(dialog).FirstOrDefault(c => c.GetType().Name == "OfflineGui");
            Control label = gui == null ? null : All(gui).FirstOrDefault(c => c.Text == "Trunk Length:");
            // Single throws if the label's parent holds no text box or more than one, nested ones
            // included.
            return label == null ? null : All(label.Parent).OfType<TextBox>().Single().Text;
        }

        private static string WaitFor(SingleControlHostForm form, FieldInfo dialogField, string length)
        {
            string shown = null;
            // Returns the last value seen even when it never matched, so a timeout shows up as a
            // readable mismatch in the asserted string.
            DateTime end = DateTime.Now.AddSeconds(30);
            while (DateTime.Now < end && shown != length)
            {
                Application.DoEvents();
                shown = TrunkLength(form, dialogField);
            }
            return shown;
        }

        private static void CheckCommissioned()
        {
            using (SingleControlHostForm form = new SingleControlHostForm(new[] { (string)AppDomain.CurrentDomain.GetData("project") }))
            {
                form.Show();
                // The project opens when the window is first activated, so the private activation
                // handler is invoked directly.
                typeof(SingleControlHostForm).GetMethod("SingleControlHostFormActivated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
                FieldInfo projectField = typeof(SingleControlHostForm).GetField("_projectFile", BindingFlags.Instance | BindingFlags.NonPublic);
                DateTime end = DateTime.Now.AddSeconds(30);
                while (projectField.GetValue(form) == null && DateTime.Now < end)
                    Application.DoEvents();
                // a segment whose base snapshot has a trunk of 350 m, and (if asked) a commissioning report (500 m)
                DataBaseManagement view = (DataBaseManagement)typeof(SingleControlHostForm).GetField("dataBaseManagement", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                // Single assumes the new project has exactly one folder under the root and throws
                // otherwise.
                Folder plant = ((SqlDatabase)projectField.GetValue(form)).GetRoot().GetSubFolders().Single();
                typeof(DataBaseManagement).GetMethod("CreateSegment", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { plant, null });
                Segment segment = plant.GetSegments().Single();
                SnapshotDataStore snapshot = Fdh1SnapshotHelper.CreateEmptyDatastore(FieldbusTypeEnum.PA, segment.Label, segment.Uuid);
                snapshot.TopologyInfo.TrunkLengthMeters = 350;
                view.SetSegmentBaseSnapshot(segment.Uuid, Fdh1SnapshotHelper.SerializeSnapshotStore(snapshot));
                SnapshotDataStore report = Fdh1SnapshotHelper.CreateEmptyDatastore(FieldbusTypeEnum.PA, segment.Label, segment.Uuid);
                report.TopologyInfo.TrunkLengthMeters = 500;
                report.IsCommissioningRun = true;
                // The 500 m report is stored as a commissioning wizard document only in the case
                // with a report.
                if ((bool)AppDomain.CurrentDomain.GetData("report"))
                    view.AddDocument(segment.Uuid, "Commissioning", SqlDatabaseDef.Documents.Type_Values.CommissioningWizardReport,
                        Encoding.UTF8.GetBytes(Fdh1SnapshotHelper.SerializeSnapshotStore(report)), DateTime.Now, segment.Label);

                form.EditSegment(segment.Uuid);
                FieldInfo dialogField = typeof(SingleControlHostForm).GetField("_modalDialog", BindingFlags.Instance | BindingFlags.NonPublic);
                string before = WaitFor(form, dialogField, "350");
                // Throws unless exactly one radio button text starts with "Commissioned".
                RadioButton commissioned = All((Form)dialogField.GetValue(form)).OfType<RadioButton>().Single(r => r.Text.StartsWith("Commissioned"));
                commissioned.PerformClick();
                // Pumps messages for three seconds so any change caused by the click can show.
                // Without this pause, in the case without a report, WaitFor for "350" would return
                // at once because the old value already matches.
                for (DateTime settled = DateTime.Now.AddSeconds(3); DateTime.Now < settled; )
                    Application.DoEvents();
                string after = WaitFor(form, dialogField, (bool)AppDomain.CurrentDomain.GetData("report") ? "500" : "350");
                // With a report this gives "Commissioned (Commissioning) True: 350, then 500".
                AppDomain.CurrentDomain.SetData("gui", commissioned.Text + " " + commissioned.Enabled + ": " + before + ", then " + after);
            }
        }
    }
}
