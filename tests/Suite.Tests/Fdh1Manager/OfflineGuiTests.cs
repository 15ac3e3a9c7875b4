using System;
using System.IO;
using System.Linq;
using System.Reflection;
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
    /// The FDH-1 Manager edits a segment of its project offline (the database view's Edit): the host
    /// form hands the segment's base snapshot to an offline host, whose device model's offline GUI
    /// port starts on it as the GUI connects, and the GUI shows the segment's topology and its
    /// commissioning types (without a commissioning report the Commissioned one says so).
    /// </summary>
    public class OfflineGuiTests : IDisposable
    {
        private readonly string _stateDir = Path.Combine(Path.GetTempPath(), "fdh1-offline-" + Guid.NewGuid().ToString("N"));

        public OfflineGuiTests()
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
        public void TheOfflineGuiOpensOnTheSegmentsBaseSnapshot()
        {
            Assert.Equal("OfflineGui: trunk length 350, Commissioned (No commissioning test record available), closed, stored", RunWithProject(EditSegment, "gui"));
        }

        /// <summary>
        /// The user picks another measure position in the segment's offline GUI and closes it with the
        /// window's X: opened again, the GUI shows the position picked.
        /// </summary>
        [Fact]
        public void TheMeasurePositionPickedIsThereWhenTheSegmentIsOpenedAgain()
        {
            Assert.Equal("Middle, Undefined", RunWithProject(PickMeasurePosition, "positions"));
        }

        /// <summary>
        /// Two field devices added in the segment's offline GUI (Add Device: addresses 1 and 2): the
        /// device information shows the address of the device picked in the list.
        /// </summary>
        [Fact]
        public void TheDeviceInformationShowsTheDevicePickedInTheList()
        {
            Assert.Equal("2, 1", RunWithProject(PickDevice, "address"));
        }

        /// <summary>
        /// The fieldbus type of the segment edited offline sets the address range of its devices:
        /// PROFIBUS PA ends at 126, FOUNDATION fieldbus at 255.
        /// </summary>
        [Fact]
        public void TheDeviceAddressesEndAt126OnPaAndAt255OnFf()
        {
            global::Briririx.Fdh1.DeviceModel.Offline.Fdh1SystemOfflineSession session = new global::Briririx.Fdh1.DeviceModel.Offline.Fdh1SystemOfflineSession();
            session.Decorate(string.Empty, false, null, true);
            string ranges = "";
            foreach (FieldbusTypeEnum type in new[] { FieldbusTypeEnum.PA, FieldbusTypeEnum.FF })
            {
                session.Management.C_FIELDBUS_TYPE.Value = type;
                ranges += type + " " + session.Limits.FieldDevice[0].DeviceSetAddress.Max + "; ";
            }
            Assert.Equal("PA 126; FF 255; ", ranges);
        }

        private static void PickDevice()
        {
            using (SingleControlHostForm form = new SingleControlHostForm(new[] { (string)AppDomain.CurrentDomain.GetData("project") }))
            {
                MeasurePosition(form, OpenProjectWithSegment(form));
                Control gui = Find((Form)typeof(SingleControlHostForm).GetField("_modalDialog", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form), c => c.GetType().Name == "OfflineGui");
                Func<string, object> field = name => gui.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(gui);
                PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid grid = (PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid)field("gridFieldDevices");
                Control address = (Control)typeof(PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel).GetField("_label", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(field("universalLabelDeviceSetAddress"));
                ToolStripButton add = (ToolStripButton)field("toolbuttonAddFieldDevice");
                for (int devices = 1; devices <= 2; devices++)
                {
                    add.PerformClick();
                    DateTime end = DateTime.Now.AddSeconds(10);
                    while (DateTime.Now < end && grid.InnerGridControl.DataRows.Cast<Xceed.Grid.DataRow>().Count(r => r.Visible) < devices)
                        Application.DoEvents();
                }
                string shown = address.Text;
                // the user picks the first device of the list
                grid.InnerGridControl.SelectedRows.Clear();
                grid.InnerGridControl.SelectedRows.Add(grid.InnerGridControl.DataRows.Cast<Xceed.Grid.DataRow>().First(r => r.Visible));
                DateTime until = DateTime.Now.AddSeconds(5);
                while (DateTime.Now < until && address.Text == shown)
                    Application.DoEvents();
                AppDomain.CurrentDomain.SetData("address", shown + ", " + address.Text);
                CloseDialog(form);
            }
        }

        /// <summary>
        /// A device added in the Field Devices tab (Add Device; the new device is the one picked): its
        /// Signal Level Limits show below the device information, a row each with the device's values.
        /// </summary>
        [Fact]
        public void TheSignalLevelLimitsShowThePickedDevicesValues()
        {
            Assert.Equal("Out of spec. low 200 True; Maintenance low 400 False; Maintenance high 1200 False; Out of spec. high 1200 True; Hysteresis 50",
                RunWithProject(ShowSignalLevels, "limits"));
        }

        /// <summary>
        /// The Segment Limits tab: every row label and value can be read whole, and the page scrolls to
        /// the grid's last column.
        /// </summary>
        [Fact]
        public void TheSegmentLimitsCanBeReadWhole()
        {
            Assert.Equal("", RunWithProject(ReadSegmentLimits, "cut"));
        }

        private static void ShowSignalLevels()
        {
            using (SingleControlHostForm form = new SingleControlHostForm(new[] { (string)AppDomain.CurrentDomain.GetData("project") }))
            {
                MeasurePosition(form, OpenProjectWithSegment(form));
                Func<string, object> field = OfflineGuiField(form);
                ((PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl)field("advancedTabControl")).SelectedTabPage =
                    (PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage)field("pageDevices");
                ((ToolStripButton)field("toolbuttonAddFieldDevice")).PerformClick();
                PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid grid = (PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid)field("gridFDSignalLevel");
                string shown = "";
                DateTime end = DateTime.Now.AddSeconds(10);
                while (DateTime.Now < end && !shown.StartsWith("Out of spec. low 2"))
                {
                    Application.DoEvents();
                    // the rows the grid painted within its bounds, as they read
                    shown = string.Join("; ", grid.InnerGridControl.DataRows.Cast<Xceed.Grid.DataRow>()
                        .Where(r => r.Cells.Cast<Xceed.Grid.Cell>().All(c => !c.DisplayRectangle.IsEmpty && c.DisplayRectangle.Bottom <= grid.InnerGridControl.ClientSize.Height))
                        .Select(r => string.Join(" ", r.Cells.Cast<Xceed.Grid.Cell>().Skip(1).Select(c => c.Value)).Trim()));
                }
                AppDomain.CurrentDomain.SetData("limits", shown);
                CloseDialog(form);
            }
        }

        private static void ReadSegmentLimits()
        {
            using (SingleControlHostForm form = new SingleControlHostForm(new[] { (string)AppDomain.CurrentDomain.GetData("project") }))
            {
                MeasurePosition(form, OpenProjectWithSegment(form));
                Func<string, object> field = OfflineGuiField(form);
                Panel page = (Panel)field("pageLimits");
                ((PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl)field("advancedTabControl")).SelectedTabPage =
                    (PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage)page;
                PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid grid = (PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid)field("segmentConf");
                DateTime end = DateTime.Now.AddSeconds(5);
                while (DateTime.Now < end)
                    Application.DoEvents();
                // a text is cut where its cell is narrower than it, or lies beyond the grid's edge or the page's scrolling
                Control inner = grid.InnerGridControl;
                AppDomain.CurrentDomain.SetData("cut", string.Join(", ", grid.InnerGridControl.DataRows.Cast<Xceed.Grid.DataRow>().Where(r => r.Visible)
                    .SelectMany(r => r.Cells.Cast<Xceed.Grid.Cell>()).Where(c => c.Value is string)
                    .Where(c => TextRenderer.MeasureText((string)c.Value, inner.Font).Width > c.DisplayRectangle.Width + 4
                        || c.DisplayRectangle.Right > inner.ClientSize.Width || grid.Right > page.DisplayRectangle.Right)
                    .Select(c => (string)c.Value)));
                CloseDialog(form);
            }
        }

        /// <summary>A field of the offline GUI in the form's dialog, by name.</summary>
        private static Func<string, object> OfflineGuiField(SingleControlHostForm form)
        {
            Control gui = Find((Form)typeof(SingleControlHostForm).GetField("_modalDialog", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form), c => c.GetType().Name == "OfflineGui");
            return name => gui.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(gui);
        }

        /// <summary>Runs the job in a domain of its own with a new project, and gives what it stored under the key.</summary>
        private object RunWithProject(CrossAppDomainDelegate job, string key)
        {
            string file = Path.Combine(_stateDir, "plant.fdh1");
            SqlDatabase database = SqlDatabase.CreateNew(file);
            database.Open();
            database.SetProjectSettings("FieldbusType", "1");
            database.Close();
            // the host finds its device application beside the program (see DeviceGuiTests)
            AppDomain domain = AppDomain.CreateDomain("Fdh1OfflineGui", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ALVATEC.UacHelper.exe"), new string[0]);
                domain.SetData("project", file);
                domain.DoCallBack(job);
                return domain.GetData(key);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void PickMeasurePosition()
        {
            using (SingleControlHostForm form = new SingleControlHostForm(new[] { (string)AppDomain.CurrentDomain.GetData("project") }))
            {
                Segment segment = OpenProjectWithSegment(form);
                ComboBox position = MeasurePosition(form, segment);
                string shown = position.Text;
                position.SelectedIndex = position.Items.Cast<object>().Select(i => i.ToString()).ToList().IndexOf("Undefined");
                CloseDialog(form);
                AppDomain.CurrentDomain.SetData("positions", shown + ", " + MeasurePosition(form, segment).Text);
                CloseDialog(form);
            }
        }

        private static ComboBox MeasurePosition(SingleControlHostForm form, Segment segment)
        {
            form.EditSegment(segment.Uuid);
            FieldInfo dialogField = typeof(SingleControlHostForm).GetField("_modalDialog", BindingFlags.Instance | BindingFlags.NonPublic);
            ComboBox position = null;
            DateTime end = DateTime.Now.AddSeconds(30);
            while (DateTime.Now < end && (position == null || position.Text == ""))
            {
                Application.DoEvents();
                Form dialog = (Form)dialogField.GetValue(form);
                Control control = dialog == null ? null : Find(dialog, c => c.Name == "enumComboboxMeasurePosition");
                position = control == null ? null : All(control).OfType<ComboBox>().Single();
            }
            return position;
        }

        private static void CloseDialog(SingleControlHostForm form)
        {
            FieldInfo dialogField = typeof(SingleControlHostForm).GetField("_modalDialog", BindingFlags.Instance | BindingFlags.NonPublic);
            FieldInfo editField = typeof(SingleControlHostForm).GetField("_offlineEditArgs", BindingFlags.Instance | BindingFlags.NonPublic);
            HostManager hosts = (HostManager)typeof(SingleControlHostForm).GetField("_hostManager", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            ((Form)dialogField.GetValue(form)).Close();
            // the offline host ends after the dialog, unawaited (SingleControlHostForm.Sequence_CloseGui); an
            // edit started before it ended ran on the ending host and its GUI never opened
            DateTime end = DateTime.Now.AddSeconds(30);
            while ((dialogField.GetValue(form) != null || editField.GetValue(form) != null || hosts.GetOfflineHost() != null) && DateTime.Now < end)
                Application.DoEvents();
        }

        /// <summary>The project opened as the window is first activated, with a new segment in its plant folder.</summary>
        private static Segment OpenProjectWithSegment(SingleControlHostForm form)
        {
            form.Show();
            typeof(SingleControlHostForm).GetMethod("SingleControlHostFormActivated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
            FieldInfo projectField = typeof(SingleControlHostForm).GetField("_projectFile", BindingFlags.Instance | BindingFlags.NonPublic);
            DateTime end = DateTime.Now.AddSeconds(30);
            while (projectField.GetValue(form) == null && DateTime.Now < end)
                Application.DoEvents();
            DataBaseManagement view = (DataBaseManagement)typeof(SingleControlHostForm).GetField("dataBaseManagement", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            Folder plant = ((SqlDatabase)projectField.GetValue(form)).GetRoot().GetSubFolders().Single();
            typeof(DataBaseManagement).GetMethod("CreateSegment", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { plant, null });
            Segment segment = plant.GetSegments().Single();
            view.SetSegmentBaseSnapshot(segment.Uuid, Fdh1SnapshotHelper.SerializeSnapshotStore(Fdh1SnapshotHelper.CreateEmptyDatastore(FieldbusTypeEnum.PA, segment.Label, segment.Uuid)));
            return segment;
        }

        private static Control Find(Control parent, Func<Control, bool> match)
        {
            if (match(parent))
                return parent;
            return parent.Controls.Cast<Control>().Select(c => Find(c, match)).FirstOrDefault(c => c != null);
        }

        private static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            return new[] { parent }.Concat(parent.Controls.Cast<Control>().SelectMany(All));
        }

        private static void EditSegment()
        {
            using (SingleControlHostForm form = new SingleControlHostForm(new[] { (string)AppDomain.CurrentDomain.GetData("project") }))
            {
                form.Show();
                // the project opens as the window is first activated (by the window manager)
                typeof(SingleControlHostForm).GetMethod("SingleControlHostFormActivated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
                FieldInfo projectField = typeof(SingleControlHostForm).GetField("_projectFile", BindingFlags.Instance | BindingFlags.NonPublic);
                DateTime end = DateTime.Now.AddSeconds(30);
                while (projectField.GetValue(form) == null && DateTime.Now < end)
                    Application.DoEvents();
                // a new segment in the plant folder as the database view's New Segment makes it, its base
                // snapshot a commissioning's (a trunk of 350 m)
                DataBaseManagement view = (DataBaseManagement)typeof(SingleControlHostForm).GetField("dataBaseManagement", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                Folder plant = ((SqlDatabase)projectField.GetValue(form)).GetRoot().GetSubFolders().Single();
                typeof(DataBaseManagement).GetMethod("CreateSegment", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { plant, null });
                Segment segment = plant.GetSegments().Single();
                SnapshotDataStore snapshot = Fdh1SnapshotHelper.CreateEmptyDatastore(FieldbusTypeEnum.PA, segment.Label, segment.Uuid);
                snapshot.TopologyInfo.TrunkLengthMeters = 350;
                view.SetSegmentBaseSnapshot(segment.Uuid, Fdh1SnapshotHelper.SerializeSnapshotStore(snapshot));

                form.EditSegment(segment.Uuid);
                FieldInfo dialogField = typeof(SingleControlHostForm).GetField("_modalDialog", BindingFlags.Instance | BindingFlags.NonPublic);
                string shown = "nothing";
                end = DateTime.Now.AddSeconds(30);
                while (DateTime.Now < end && !shown.EndsWith("350"))
                {
                    Application.DoEvents();
                    Form dialog = (Form)dialogField.GetValue(form);
                    Control gui = dialog == null ? null : Find(dialog, c => c.GetType().Name == "OfflineGui");
                    if (gui != null)
                    {
                        Control label = All(gui).First(c => c.Text == "Trunk Length:");
                        shown = "OfflineGui: trunk length " + All(label.Parent).OfType<TextBox>().Single().Text;
                    }
                }
                Control commissioning = Find((Form)dialogField.GetValue(form), c => c.Name == "enumRadioGroupCommissioning");
                shown += ", " + All(commissioning).OfType<RadioButton>().Select(r => r.Text).FirstOrDefault(t => t.StartsWith("Commissioned"));
                // the user closes the dialog: the host ends the offline function and stores the segment's
                // data (its offline edit then ends)
                ((Form)dialogField.GetValue(form)).Close();
                end = DateTime.Now.AddSeconds(30);
                while (dialogField.GetValue(form) != null && DateTime.Now < end)
                    Application.DoEvents();
                AppDomain.CurrentDomain.SetData("gui", shown + (dialogField.GetValue(form) == null ? ", closed" : ", open")
                    + (typeof(SingleControlHostForm).GetField("_offlineEditArgs", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form) == null ? ", stored" : ", not stored"));
            }
        }
    }
}
