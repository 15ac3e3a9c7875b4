/*
 * Tests the report viewer and the history viewer through their own toolbar buttons and dialogs,
 * much as a user would. WithSegment builds the shared setup, a shown form holding a database view
 * and document tabs over a new temporary database with one segment, runs the test and then removes
 * the file. Field reads private controls by reflection, and a Windows Forms timer answers each
 * modal dialog while a button click is still waiting on it. For the history test, Record, Time and
 * Recording build a raw history section byte by byte and turn it into recording XML. The CSV and
 * .his exports of that recording are then checked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using Briririx.DataTypes;
using Briririx.Fdh1.DeviceModel.Upload;
using Briririx.Fdh1.Shared.Controls;
using Briririx.Fdh1.Shared.Database;
using Briririx.Fdh1.Shared.Documents;
using Briririx.Services.History;
using Briririx.Services.Snapshot;
using PrireLin.Components.GUI.NativeControls.AdvancedTabControl;
using Xunit;

namespace Suite.Tests.Fdh1Manager
{
    public class DocumentViewerTests
    {
        /// <summary>
        /// The search walks from the runtime type through each base type, because GetField with
        /// NonPublic does not return private fields declared on a base class. The first match, from
        /// the most derived type, wins, and MissingFieldException is thrown when no type declares
        /// the name.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>A project segment in the database view and document tabs as the host form joins them (the program's report templates), shown.</summary>
        private static void WithSegment(Action<DataBaseManagement, Segment, AdvancedTabControl, DocumentManager> test)
        {
            CodiaResourceManager.RegisterDeviceType("Suite.Tests.Fdh1", "1");
            IResourceManager resources = CodiaResourceManager.GetResourceManager("Suite.Tests.Fdh1", "1");
            string file = Path.Combine(Path.GetTempPath(), "fdh1-" + Guid.NewGuid().ToString("N") + ".fdh1");
            SqlDatabase database = SqlDatabase.CreateNew(file);
            database.Open();
            try
            {
                Segment segment = UserSegment.Create(database.GetRoot().GetSubFolders().Single());
                using (Form form = new Form { Size = new System.Drawing.Size(900, 700) })
                {
                    AdvancedTabControl tabs = new AdvancedTabControl { Dock = DockStyle.Fill };
                    form.Controls.Add(tabs);
                    // The report templates are taken from three folders above the test's output
                    // folder and then down into the device application's Resources folder, so this
                    // path depends on where the tests are built.
                    string templates = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "programs", "FDH1Manager", "DeviceApplications", "Device.Fdh1", "Resources"));
                    DocumentManager documents = new DocumentManager(tabs, resources, templates);
                    // (the report style chosen last is kept for the user: a run before may have left one)
                    documents.SetPersistentSetting("ReportViewer.ReportTemplate", null);
                    DataBaseManagement view = new DataBaseManagement();
                    form.Controls.Add(view);
                    view.Initialize(resources, documents, null);
                    view.Initialize(database.GetRoot());
                    form.Show();
                    test(view, segment, tabs, documents);
                }
            }
            finally
            {
                database.Close();
                File.Delete(file);
            }
        }

        [Fact]
        public void AReportDocumentOpensInTheReportViewerWhoseStyleAndDescriptionAreKept()
        {
            WithSegment((view, segment, tabs, documents) =>
            {
                // An empty snapshot store for an FF segment tagged "FF-17" is serialized and
                // stored as UTF-8 bytes, the encoding the test uses at the end to read the saved
                // report back.
                byte[] snapshot = Encoding.UTF8.GetBytes(Fdh1SnapshotHelper.SerializeSnapshotStore(Fdh1SnapshotHelper.CreateEmptyDatastore(FieldbusTypeEnum.FF, "FF-17", segment.Uuid)));
                Document report = view.AddDocument(segment.Uuid, "Snapshot Report 1", SqlDatabaseDef.Documents.Type_Values.SnapshotReport, snapshot, open: true);

                global::Briririx.Fdh1.Shared.Documents.ReportViewer viewer = Assert.IsType<global::Briririx.Fdh1.Shared.Documents.ReportViewer>(tabs.SelectedTabPage.Controls[0]);
                // Two levels of private fields lead to the reporting component's own viewer, and
                // the first item of its first page holds the report title checked below.
                global::Briririx.Adm.Controls.Reporting.ReportViewer shown = Field<global::Briririx.Adm.Controls.Reporting.ReportViewer>(viewer, "reportViewerControl");
                PerpetuumSoft.Reporting.View.ReportViewer page = Field<PerpetuumSoft.Reporting.View.ReportViewer>(shown, "perpetuumReportViewer");
                Assert.Equal(1, shown.PageCount);
                Assert.Equal("Snapshot report (detailed)", page.Document.Pages[0][0]);
                Control toolbar = Field<Control>(viewer, "toolbarReportViewer");
                Assert.Equal("Page: 1/1", Field<ToolStripLabel>(toolbar, "toollabelPage").Text);

                // the other report style, from the settings menu
                Field<ToolStripMenuItem>(toolbar, "toolmenuReportStyle").DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Compact").PerformClick();
                Assert.Equal("Snapshot report (compact)", page.Document.Pages[0][0]);

                // a new description: the tab is marked changed until it is saved to the project
                using (Timer answer = new Timer { Interval = 50 })
                {
                    answer.Tick += delegate
                    {
                        TextInputDialog dialog = Application.OpenForms.Cast<Form>().SelectMany(f => f.Controls.OfType<TextInputDialog>()).FirstOrDefault();
                        if (dialog != null)
                        {
                            dialog.Content = "after the cable repair";
                            dialog.DialogResult = DialogResult.OK;
                        }
                    };
                    answer.Start();
                    Field<ToolStripButton>(toolbar, "toolbuttonEditDescription").PerformClick();
                }
                // the report is shown anew in the style chosen
                Assert.Equal("Snapshot report (compact)", page.Document.Pages[0][0]);
                Assert.Equal("Snapshot Report 1*", tabs.SelectedTabPage.Text);
                Field<ToolStripButton>(toolbar, "toolbuttonSave").PerformClick();
                Assert.Equal("Snapshot Report 1", tabs.SelectedTabPage.Text);
                // The new description is read from the document's stored bytes, which shows that
                // Save wrote it into the project and did not just keep it in the viewer.
                Assert.Equal("after the cable repair", Fdh1SnapshotHelper.DeserializeSnapshotStore(Encoding.UTF8.GetString(report.GetData())).Description);
            });
        }

        /// <summary>Answers the save dialog the click opens with the file, as the user types its name and saves.</summary>
        private static void SaveAs(SaveFileDialog dialog, string file, Action click)
        {
            // (the dialog opens in the file's folder: Mono's dialogs start in the folder the last one
            // of the process was left in, which a test before may have deleted; saving there shows a message)
            dialog.InitialDirectory = Path.GetDirectoryName(file);
            // The timer reads the dialog's private form and waits until it is visible. It then
            // types the full path into the name box and clicks the save button, so click() returns
            // once the file is written.
            using (Timer answer = new Timer { Interval = 50 })
            {
                answer.Tick += delegate
                {
                    Form form = Field<Form>(dialog, "form");
                    if (form != null && form.Visible)
                    {
                        Field<ComboBox>(dialog, "fileNameComboBox").Text = file;
                        Field<Button>(dialog, "openSaveButton").PerformClick();
                    }
                };
                answer.Start();
                click();
            }
        }

        /// <summary>One of the FDH-1's history records: each element's values (as many as its mask names), zero where none is given.</summary>
        private static IEnumerable<byte> Record(HistoryDataElement[] layout, Func<string, byte[]> given)
        {
            foreach (HistoryDataElement element in layout)
            {
                // The count is how many of ACT, MIN and MAX the element's mask sets, and the value
                // is written once for each. For example, a mask of ACT and MAX with a 2-byte value
                // gives 4 bytes.
                int values = new[] { HistoryDataElement.Mask.ACT, HistoryDataElement.Mask.MIN, HistoryDataElement.Mask.MAX }.Count(m => (element.mask & m) != 0);
                // A tag with no given value gets zero bytes of its prototype's length, so each
                // element keeps its size in the layout.
                byte[] value = given(element.tag) ?? new byte[element.protoType.getLength()];
                for (int i = 0; i < values; i++)
                    foreach (byte b in value)
                        yield return b;
            }
        }

        /// <summary>The ADM time of the entry of the index (big-endian, as the FDH-1 sends it).</summary>
        private static byte[] Time(ushort index)
        {
            // Consecutive indexes lie 900 seconds, or 15 minutes, apart, matching H_PERIOD_MINUTES
            // below. For example, index 7 gives 3923006300.
            uint time = 3923000000u + 900u * index;
            return new[] { (byte)(time >> 24), (byte)(time >> 16), (byte)(time >> 8), (byte)time };
        }

        /// <summary>
        /// A history recording as the upload makes it of the FDH-1's history section: entries of the given
        /// indexes, 23.5 V on the segment, node 17 active with valid data at 500 mV, the other 31 nodes empty.
        /// </summary>
        private static string Recording(params ushort[] indexes)
        {
            Fdh1HistoryRevisionHandler layout = new Fdh1HistoryRevisionHandler();
            List<byte> section = new List<byte>();
            foreach (ushort index in indexes)
            {
                // The index is written as two big-endian bytes, and the period bytes { 0, 15 }
                // make 15 minutes.
                byte[] system = Record(layout.GetSystemHistoryRevisionElements(1), tag =>
                    tag == "H_INDEX" ? new[] { (byte)(index >> 8), (byte)index } :
                    tag == "H_HISTORY_REVISION" || tag == "H_REBOOT_FLAG" ? new byte[] { 1 } :
                    tag == "H_PERIOD_MINUTES" ? new byte[] { 0, 15 } :
                    tag == "C_ACTUAL_TIME" ? Time(index) : null).ToArray();
                byte[] segment = Record(layout.GetSegmentHistoryRevisionElements(1), tag =>
                    tag == "D_H1_U" ? new byte[] { 0, 235 } :
                    tag == "E_H1_BUS_TIME" ? Time(index) : null).ToArray();
                byte[] node = Record(layout.GetNodeHistoryRevisionElements(1), tag =>
                    tag == "D_NODE_ADDRESS" ? new byte[] { 17 } :
                    tag == "D_NODE_STATUS" ? new byte[] { 0x00, 0x21 } :
                    tag == "D_NODE_SIGNAL_LEVEL" ? new byte[] { 0x01, 0xF4 } : null).ToArray();
                // Each entry starts with three one-byte lengths. The system length counts these
                // three header bytes as well, while the segment and node lengths do not.
                section.AddRange(new[] { (byte)(system.Length + 3), (byte)segment.Length, (byte)node.Length });
                section.AddRange(system);
                section.AddRange(segment);
                section.AddRange(node);
                // After node 17, 31 zero-filled node records follow, so every entry carries 32
                // node records of equal length.
                for (int i = 1; i < 32; i++)
                    section.AddRange(new byte[node.Length]);
            }
            // The reader turns the section into recording XML, here for segment tag "FF-17" with a
            // fixed UTC date, so the recording the test compares against is the same on every run.
            return Fdh1HistoryDataReader.ReadHistoryData(section.ToArray(), "FDH-1", "FDH-1", "FF-17", "4711", CodiaResourceManager.GetResourceManager("Suite.Tests.Fdh1", "1"),
                FieldbusTypeEnum.FF, "1.00", "1.0", new DateTime(2024, 5, 1, 12, 0, 0, DateTimeKind.Utc)).getXml();
        }

        [Fact]
        public void AHistoryRecordingIsExportedAsCsvAndAsHisFile()
        {
            WithSegment((view, segment, tabs, documents) =>
            {
                // Two entries, indexes 7 and 8, let the test check the order of the exported
                // lines.
                string recording = Recording(7, 8);
                view.AddDocument(segment.Uuid, "History 1", SqlDatabaseDef.Documents.Type_Values.HistoryRecording, Encoding.UTF8.GetBytes(recording), open: true);
                HistoryViewer viewer = Assert.IsType<HistoryViewer>(tabs.SelectedTabPage.Controls[0]);
                SaveFileDialog dialog = Field<SaveFileDialog>(viewer, "dialogSaveFile");
                string csv = Path.Combine(Path.GetTempPath(), "history-" + Guid.NewGuid().ToString("N") + ".csv");
                string his = Path.ChangeExtension(csv, ".his");
                try
                {
                    SaveAs(dialog, csv, Field<Button>(viewer, "buttonExportToCsv").PerformClick);
                    // the segment's and node 17's values of each entry, the newest first
                    List<string> lines = File.ReadAllLines(csv).ToList();
                    Assert.Contains("Segment Tag;'FF-17'", lines);
                    // Each expected line starts with its index and revision, holds 23.5 twice and
                    // ends with node 17's value 500 twice. FindIndex returns -1 when no line
                    // matches, so newest > 0 requires both a match and header lines before it.
                    int newest = lines.FindIndex(l => l.StartsWith("8;1;") && l.Contains(";23.5;23.5;") && l.EndsWith(";500;500;;0;0;;0;0;"));
                    int oldest = lines.FindIndex(l => l.StartsWith("7;1;") && l.Contains(";23.5;23.5;") && l.EndsWith(";500;500;;0;0;;0;0;"));
                    // The oldest == newest + 1 check requires entry 7 to follow entry 8 directly.
                    Assert.True(newest > 0 && oldest == newest + 1);

                    SaveAs(dialog, his, Field<Button>(viewer, "buttonExportToHis").PerformClick);
                    // The .his file is compressed, and once decompressed it must equal the
                    // recording's XML exactly.
                    Assert.Equal(recording, global::Briririx.Services.CommonLibrary.CommonFunctions.ReadCompressedFileToString(his));
                }
                finally
                {
                    // Both files are deleted even when an export or assertion fails, and
                    // File.Delete does not throw for a file that was never written.
                    File.Delete(csv);
                    File.Delete(his);
                }
            });
        }
    }
}
