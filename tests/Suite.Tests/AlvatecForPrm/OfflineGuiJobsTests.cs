using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Briririx.AlvatecForPrm.ProjectBuilder.Controls;
using Jigfdt.Fdt100;
using Xunit;

namespace Suite.Tests.AlvatecForPrm
{
    /// <summary>
    /// Jobs of the offline GUI as the frame opens it, on a project read from a device path file.
    /// </summary>
    public class OfflineGuiJobsTests
    {
        private sealed class Frame : IFdtContainer
        {
        }

        private static object Field(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                if (field != null) return field.GetValue(owner);
            }
            throw new MissingFieldException(name);
        }

        private static Control[] All(Control control)
        {
            return new[] { control }.Concat(control.Controls.Cast<Control>().SelectMany(All)).ToArray();
        }

        private static TreeNode[] Nodes(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes))).ToArray();
        }

        /// <summary>
        /// Runs the job on the project builder of the offline GUI the DTM opens, with the device path
        /// file read in; the user confirms the changes, selects every segment, imports tags from a
        /// host files folder and exports to the device path file's folder.
        /// </summary>
        private static void OnOfflineGui(string devicePathFile, Action<PRMControl> job)
        {
            global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrm dtm = new global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrm();
            Assert.True(dtm.Environment("Tests_1", new Frame()));
            Assert.True(dtm.InitNew("ZalraTix.AlvatecForPrm"));
            EventHandler answer = delegate
            {
                foreach (Form window in Application.OpenForms.OfType<Form>().Where(f => f.Visible && f.Modal).ToArray())
                {
                    Control[] controls = All(window);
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
                    Control dialog = (Control)source ?? (Control)select ?? controls.OfType<global::Briririx.Shared.Gui.ProjectBuilder.Controls.CompareProjectDialog>().SingleOrDefault();
                    Button ok = export != null ? (Button)Field(export, "btnOK") : dialog != null ? (Button)(Field(dialog, source != null ? "buttonImport" : "btnOk"))
                        : controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "OK");
                    ok.PerformClick();
                }
            };
            Application.Idle += answer;
            try
            {
                using (global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrmGui gui = new global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrmGui())
                {
                    Assert.True(gui.Init(dtm, "<FDT><FunctionCall functionId=\"OfflineGui\" /></FDT>"));
                    PRMControl builder = (PRMControl)Field(gui.Controls.OfType<global::Briririx.AlvatecForPrm.OfflineGui.OfflineGui>().Single(), "prmProjectBuilderControl");
                    object state = Field(builder, "parameterState");
                    DateTime end = DateTime.Now.AddSeconds(20);
                    while (!(bool)state.GetType().GetProperty("IsInitialized").GetValue(state, null))
                    {
                        Assert.True(DateTime.Now < end, "the topology never reaches the project builder");
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }
                    ReadDevicePathFile(builder, devicePathFile);
                    job(builder);
                    Assert.True(gui.PrepareToRelease());
                }
            }
            finally
            {
                Application.Idle -= answer;
                Assert.True(dtm.ReleaseDtm());
            }
        }

        /// <summary>The device path file as its file dialog hands it over.</summary>
        private static void ReadDevicePathFile(PRMControl builder, string file)
        {
            typeof(PRMControl).GetMethod("OpenDevicePathDialog", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(builder, new object[] { file });
        }

        private static global::Briririx.Shared.Gui.ProjectBuilder.Data.Segment[] Segments(PRMControl builder)
        {
            return ((global::Briririx.Shared.Gui.ProjectBuilder.Data.ALVATEC)Field(builder, "alvatec")).GetSegments(true);
        }

        [Fact]
        public void TagsAreImportedFromTheHostFilesFolderChosenInTheImportDialog()
        {
            string folder = Path.Combine(Path.GetTempPath(), "prm-gui-" + Guid.NewGuid().ToString("N"));
            string project = Path.Combine(folder, "hosts", "P2");
            Directory.CreateDirectory(Path.Combine(project, "HFS"));
            File.WriteAllText(Path.Combine(folder, "devicepath.txt"), "FCS,PRJ1,0102,10234,1,IOM=ALF111\nFCS,PRJ1,0102,10234,2,IOM=ALF111\n");
            File.WriteAllText(Path.Combine(project, "p2.prj"), "[Project]\nPrjName=PRJ1-0102-10234-2\n");
            File.WriteAllText(Path.Combine(project, "HFS", "device.hfs"),
                "[Device Structure List]\nCount=1\n[Device1]\nNodeAddress=0x17\nDeviceID=ID-1\nDeviceRevision=2\nPdTag=TT-104\nManufacturerID=417\nDeviceType=1025\n");
            try
            {
                OnOfflineGui(Path.Combine(folder, "devicepath.txt"), builder =>
                {
                    ((FolderBrowserDialog)Field(builder, "folderBrowseDialog")).SelectedPath = Path.Combine(folder, "hosts");
                    builder.ImportDeviceTags();
                    var segments = Segments(builder);
                    Assert.Equal(new[] { "Z_0102-10234-1", "Z_0102-10234-2" }, segments.Select(s => s.TagName));
                    Assert.Empty(segments[0].DeviceTags);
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
                OnOfflineGui(Path.Combine(folder, "devicepath.txt"), builder => builder.Export());
                Assert.Equal(new[] { "ADMBitmap.bmp", "ADM_devices_mimosa.xml", "Report.pdf", "devicepath.txt" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal));
            }
            finally
            {
                Directory.Delete(folder, true);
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
                OnOfflineGui(first, builder =>
                {
                    ReadDevicePathFile(builder, newer);
                    Assert.Equal(new[] { "Z_0102-10234-1", "Z_0102-10631-3" }, Segments(builder).Select(s => s.TagName).OrderBy(t => t));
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
