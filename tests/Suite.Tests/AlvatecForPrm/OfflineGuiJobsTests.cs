/*
 * Drives the offline GUI as a user would. OnOfflineGui hosts the GUI in a shown form, waits for
 * the project builder, switches to the project builder tab, reads a device path file through the
 * toolbar, and then runs a job given by each test. Modal dialogs that open in the meantime are
 * answered by an Application.Idle handler, which records each title in _titles and fills in and
 * confirms the dialogs it knows. _fileToOpen is the state that ReadDevicePathFile shares with that
 * handler, so it must be set before the toolbar click. Each test writes its own temporary files
 * and deletes them in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Briririx.AlvatecForPrm.ProjectBuilder.Controls;
using Jigfdt.Fdt100;
using PrireLin.Components.GUI.NativeControls.AdvancedTabControl;
using Xunit;

namespace Suite.Tests.AlvatecForPrm
{
    /// <summary>
    /// Jobs of the offline GUI as the frame opens it, on a project read from a device path file.
    /// </summary>
    public class OfflineGuiJobsTests
    {
        /// <summary>
        /// An empty frame is enough; the tests observe the GUI and the dialogs, not frame
        /// callbacks.
        /// </summary>
        private sealed class Frame : IFdtContainer
        {
        }

        /// <summary>
        /// Searches the runtime type and each base type in turn, because private fields of a base
        /// class are not returned by GetField on a derived type.
        /// </summary>
        private static object Field(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                if (field != null) return field.GetValue(owner);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// Returns the control and all of its descendants depth-first, each parent before its
        /// children.
        /// </summary>
        private static Control[] All(Control control)
        {
            return new[] { control }.Concat(control.Controls.Cast<Control>().SelectMany(All)).ToArray();
        }

        private static TreeNode[] Nodes(TreeNodeCollection nodes)
        {
            // Flattens the tree in pre-order, so every node at any depth appears once, after its
            // parent.
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes))).ToArray();
        }

        /// <summary>The titles of the dialog windows the user answered.</summary>
        private readonly System.Collections.Generic.List<string> _titles = new System.Collections.Generic.List<string>();

        /// <summary>The file the user types into a file dialog.</summary>
        private string _fileToOpen;

        /// <summary>
        /// Runs the job on the offline GUI the DTM opens in a frame window, on its topology tab, with
        /// the device path file read in through the toolbar; the user types the file, confirms the
        /// changes, selects every segment, imports tags from a host files folder and exports to the
        /// device path file's folder.
        /// </summary>
        private void OnOfflineGui(string devicePathFile, Action<global::Briririx.AlvatecForPrm.OfflineGui.OfflineGui> job)
        {
            global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrm dtm = new global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrm();
            Assert.True(dtm.Environment("Tests_1", new Frame()));
            Assert.True(dtm.InitNew("ZalraTix.AlvatecForPrm"));
            // For every visible modal form, the handler records its title; a file dialog,
            // recognised by its Open button, gets _fileToOpen typed in, and every other dialog is
            // filled in as needed and confirmed.
            EventHandler answer = delegate
            {
                foreach (Form window in Application.OpenForms.OfType<Form>().Where(f => f.Visible && f.Modal).ToArray())
                {
                    Control[] controls = All(window);
                    _titles.Add(window.Text);
                    // Ampersands are stripped because they mark keyboard mnemonics in button text.
                    Button open = controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Open");
                    if (open != null)
                    {
                        // The first editable combo box is taken as the file-name box; First throws
                        // if a file dialog has none.
                        controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = _fileToOpen;
                        open.PerformClick();
                        // Clicking Open closes the file dialog, so the confirm step below is
                        // skipped for it.
                        continue;
                    }
                    var source = controls.OfType<global::Briririx.AlvatecForPrm.OfflineGui.Controls.ImportTagDialog>().SingleOrDefault();
                    var select = controls.OfType<global::Briririx.AlvatecForPrm.ProjectBuilder.Devices.SelectSegment>().SingleOrDefault();
                    if (source != null)
                        source.RadioButtonFolder.Checked = true;
                    if (select != null)
                        foreach (TreeNode node in Nodes(select.TreeView.Nodes))
                            node.Checked = true;
                    var export = controls.OfType<global::Briririx.AlvatecForPrm.ProjectBuilder.ExportDialog.PRMExport>().SingleOrDefault();
                    if (export != null)
                        ((Control)Field(export, "txtBoxFolder")).Text = Path.GetDirectoryName(devicePathFile);
                    // The ?? chain picks the import dialog, else the segment selection, else the
                    // compare-projects dialog, else null.
                    Control dialog = (Control)source ?? (Control)select ?? controls.OfType<global::Briririx.Shared.Gui.ProjectBuilder.Controls.CompareProjectDialog>().SingleOrDefault();
                    // Confirms with the export dialog's btnOK, the import dialog's buttonImport,
                    // or btnOk of the segment and compare dialogs; any other dialog needs a button
                    // labelled OK, and First throws if there is none.
                    Button ok = export != null ? (Button)Field(export, "btnOK") : dialog != null ? (Button)(Field(dialog, source != null ? "buttonImport" : "btnOk"))
                        : controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "OK");
                    ok.PerformClick();
                }
            };
            Application.Idle += answer;
            try
            {
                // The window is shown with the GUI docked to fill it, because Click requires the
                // toolbar's owner to be Visible, which needs a shown window.
                using (Form window = new Form { Size = new System.Drawing.Size(800, 600) })
                using (global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrmGui gui = new global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrmGui { Dock = DockStyle.Fill })
                {
                    Assert.True(gui.Init(dtm, "<FDT><FunctionCall functionId=\"OfflineGui\" /></FDT>"));
                    window.Controls.Add(gui);
                    window.Show();
                    var offline = gui.Controls.OfType<global::Briririx.AlvatecForPrm.OfflineGui.OfflineGui>().Single();
                    PRMControl builder = (PRMControl)Field(offline, "prmProjectBuilderControl");
                    object state = Field(builder, "parameterState");
                    DateTime end = DateTime.Now.AddSeconds(20);
                    while (!(bool)state.GetType().GetProperty("IsInitialized").GetValue(state, null))
                    {
                        Assert.True(DateTime.Now < end, "the topology never reaches the project builder");
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }
                    ((AdvancedTabControl)Field(offline, "tabControl")).SelectedTabPage = (AdvancedTabPage)Field(offline, "tabProjectBuilder");
                    ReadDevicePathFile(offline, devicePathFile);
                    // Reading the file must have raised both the merge result dialog and the
                    // segment selection dialog, each answered by the handler.
                    Assert.Contains("Merge Result", _titles);
                    Assert.Contains("Select FF-H1 Segments for ADM", _titles);
                    // The job runs only after the project has been loaded from the device path
                    // file.
                    job(offline);
                    Assert.True(gui.PrepareToRelease());
                }
            }
            finally
            {
                Application.Idle -= answer;
                Assert.True(dtm.ReleaseDtm());
            }
        }

        /// <summary>The user clicks the toolbar button, shown and enabled in the GUI's user toolbar.</summary>
        private static void Click(global::Briririx.AlvatecForPrm.OfflineGui.OfflineGui offline, string button)
        {
            // Asserts that the item's toolbar is visible and that the item is available and
            // enabled, so a hidden or disabled button fails with its name instead of being clicked
            // silently.
            ToolStripItem item = (ToolStripItem)Field(offline, button);
            Assert.True(item.Owner.Visible && item.Available && item.Enabled, button + " is not shown");
            item.PerformClick();
        }

        /// <summary>Read Device Path File from the toolbar; the user types the file in the file dialog.</summary>
        private void ReadDevicePathFile(global::Briririx.AlvatecForPrm.OfflineGui.OfflineGui offline, string file)
        {
            // Set before the click, because the idle handler reads _fileToOpen when the file
            // dialog appears.
            _fileToOpen = file;
            Click(offline, "toolbuttonUpdateDevicePathFile");
        }

        private static global::Briririx.Shared.Gui.ProjectBuilder.Data.Segment[] Segments(global::Briririx.AlvatecForPrm.OfflineGui.OfflineGui offline)
        {
            // The segments are read from the project builder's private alvatec field, so the
            // checks see the model and not the tree view.
            return ((global::Briririx.Shared.Gui.ProjectBuilder.Data.ALVATEC)Field(Field(offline, "prmProjectBuilderControl"), "alvatec")).GetSegments(true);
        }

        [Fact]
        public void TagsAreImportedFromTheHostFilesFolderChosenInTheImportDialog()
        {
            string folder = Path.Combine(Path.GetTempPath(), "prm-gui-" + Guid.NewGuid().ToString("N"));
            string project = Path.Combine(folder, "hosts", "P2");
            Directory.CreateDirectory(Path.Combine(project, "HFS"));
            // Two segments on 10234, numbered 1 and 2.
            File.WriteAllText(Path.Combine(folder, "devicepath.txt"), "FCS,PRJ1,0102,10234,1,IOM=ALF111\nFCS,PRJ1,0102,10234,2,IOM=ALF111\n");
            // The host project's name, PRJ1-0102-10234-2, matches only the second segment.
            File.WriteAllText(Path.Combine(project, "p2.prj"), "[Project]\nPrjName=PRJ1-0102-10234-2\n");
            // One device at node address 0x17 tagged TT-104.
            File.WriteAllText(Path.Combine(project, "HFS", "device.hfs"),
                "[Device Structure List]\nCount=1\n[Device1]\nNodeAddress=0x17\nDeviceID=ID-1\nDeviceRevision=2\nPdTag=TT-104\nManufacturerID=417\nDeviceType=1025\n");
            try
            {
                OnOfflineGui(Path.Combine(folder, "devicepath.txt"), offline =>
                {
                    ((FolderBrowserDialog)Field(Field(offline, "prmProjectBuilderControl"), "folderBrowseDialog")).SelectedPath = Path.Combine(folder, "hosts");
                    Click(offline, "toolbuttonImportDeviceTags");
                    var segments = Segments(offline);
                    // Importing tags leaves the segment tag names unchanged.
                    Assert.Equal(new[] { "Z_0102-10234-1", "Z_0102-10234-2" }, segments.Select(s => s.TagName));
                    Assert.Empty(segments[0].DeviceTags);
                    // NodeAddress 0x17 is 23 in decimal, so the second segment gets TT-104 at
                    // address 23, while the first segment gets no tags.
                    Assert.Equal(new[] { "TT-104" }, segments[1].DeviceTags.Where(t => t.Address == 23).Select(t => t.TagName));
                });
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Export for PRM from the offline GUI's export dialog: the MIMOSA device file, the report
        /// and the ADM bitmap.
        /// </summary>
        [Fact]
        public void TheExportDialogWritesTheMimosaFileTheReportAndTheAdmBitmap()
        {
            string folder = Path.Combine(Path.GetTempPath(), "prm-export-gui-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "devicepath.txt"), "FCS,PRJ1,0102,10234,1,IOM=ALF111\n");
            try
            {
                OnOfflineGui(Path.Combine(folder, "devicepath.txt"), offline => Click(offline, "toolbuttonExport"));
                Assert.Contains("Export For PRM", _titles);
                // Ordinal order sorts by character code: "ADMBitmap" comes before "ADM_" because
                // 'B' (0x42) is below '_' (0x5F), and the capitalised names come before
                // "devicepath.txt".
                Assert.Equal(new[] { "ADMBitmap.bmp", "ADM_devices_mimosa.xml", "Report.pdf", "devicepath.txt" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Change Address on an ADM, confirmed with the address the dialog shows: the ADM keeps it.
        /// </summary>
        [Fact]
        public void ConfirmingTheAddressDialogUnchangedKeepsTheAdmsAddress()
        {
            // A single device line gives one ADM in the tree.
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "FCS,PRJ1,0102,10234,1,IOM=ALF111\n");
            try
            {
                OnOfflineGui(file, offline =>
                {
                    object builder = Field(offline, "prmProjectBuilderControl");
                    TreeView tree = (TreeView)Field(builder, "treeView");
                    // Takes the first ADM node in pre-order and remembers its address before the
                    // dialog opens.
                    TreeNode admNode = Nodes(tree.Nodes).First(n => n.Tag is global::Briririx.Shared.Gui.ProjectBuilder.Data.Adm);
                    int address = ((global::Briririx.Shared.Gui.ProjectBuilder.Data.Adm)admNode.Tag).Address;
                    tree.SelectedNode = admNode;
                    ((MenuItem)Field(builder, "ctMenuItemChangeAddress")).PerformClick();
                    Assert.Contains("Change Address", _titles);
                    Assert.Equal(address, ((global::Briririx.Shared.Gui.ProjectBuilder.Data.Adm)admNode.Tag).Address);
                });
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// Compare projects: a newer device path file of the project; its new devices come in, its
        /// deleted ones leave.
        /// </summary>
        [Fact]
        public void ANewerDevicePathFileBringsItsNewDevicesAndTakesItsDeletedOnes()
        {
            string first = Path.GetTempFileName(), newer = Path.GetTempFileName();
            File.WriteAllText(first, "FCS,PRJ1,0102,10234,1,IOM=ALF111\nFCS,PRJ1,0102,10234,2,IOM=ALF111\n");
            File.WriteAllText(newer, "FCS,PRJ1,0102,10234,1,IOM=ALF111\nFCS,PRJ1,0102,10631,3,IOM=ALF111\n");
            try
            {
                OnOfflineGui(first, offline =>
                {
                    // A second read through the toolbar goes through the same file, merge and
                    // selection dialogs, now with the newer file.
                    ReadDevicePathFile(offline, newer);
                    // The names are sorted before comparing: segment 10234-2 is gone, 10631-3 has
                    // come in, and 10234-1 stays.
                    Assert.Equal(new[] { "Z_0102-10234-1", "Z_0102-10631-3" }, Segments(offline).Select(s => s.TagName).OrderBy(t => t));
                });
            }
            finally
            {
                File.Delete(first);
                File.Delete(newer);
            }
        }
    }
}
