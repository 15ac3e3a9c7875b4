/*
 * Drives the ADM's snapshot explorer view end to end in a real Windows Forms window. The test
 * writes two snapshot files through the DMS converter, initialises the DTM with a do-nothing frame
 * and hosts its GUI. It then imports, selects and restyles reports by reaching the controls'
 * private fields and protected handlers through reflection. Each step that depends on background
 * work is followed by WaitFor, which pumps the message loop until a condition holds or twenty
 * seconds pass. A timer answers any message box and records its title, which later assertions use
 * to tell the expected import error from an unexpected one. The finally block releases the DTM and
 * deletes the temporary files.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Briririx.DataTypes;
using Briririx.Services.Snapshot.Converter;
using Jigfdt.Fdt100;
using PrireLin.Components.GUI.NativeControls.XPExplorerBar;
using Xunit;

namespace Suite.Tests.AdmGui
{
    /// <summary>
    /// The frame opens the ADM's snapshot explorer (029) on the device model's snapshot explorer
    /// port, and a snapshot file (.dms) the user opens goes into the DTM's snapshot store.
    /// </summary>
    public class SnapshotExplorerGuiTests
    {
        /// <summary>
        /// Frame handed to the DTM's Environment call; its event callbacks ignore their arguments,
        /// so the test observes results through the GUI's controls and message boxes instead.
        /// </summary>
        private sealed class Frame : IFdtContainer, IDtmEvents
        {
            public void OnErrorMessage(string systemTag, string errorMessage) { }
            public void OnUploadFinished(string systemTag, string invokeId, bool success) { }
            public void OnDownloadFinished(string systemTag, string invokeId, bool success) { }
            public void OnInvokedFunctionFinished(string systemTag, string invokeId, bool success) { }
        }

        private const string Ns = "http://www.welvonia.com/2005/DMALoggingBase.xsd";

        /// <summary>
        /// Builds one snapshot document whose Id attribute is the given Guid, holding one system
        /// value, segment 2 tagged Seg-2, and one field device at address 21 tagged PT-101 with
        /// signal level 612; the report assertions look for exactly these values.
        /// </summary>
        private static string Snapshot(Guid id)
        {
            return "<DMALoggingRoot xmlns=\"" + Ns + "\">" +
                "<Snapshot Id=\"" + id + "\" Revision=\"2\" StartTime=\"2026-12-01T10:00:00Z\" SampleCount=\"1\" ReportResult=\"Good\">" +
                "<Description>plant walk</Description>" +
                "<Device ModuleType=\"HD2-DM-A\" SerialNumber=\"SN-1\" SWRevision=\"2.1\" DTMRevision=\"1.0\" />" +
                "<SystemConfiguration><C_FIELDBUS_TYPE>FF</C_FIELDBUS_TYPE></SystemConfiguration>" +
                "<SystemData><NumericValue Name=\"D_U_PWR_PRI\"><Value Value=\"24.1\" timestamp=\"0\" /></NumericValue></SystemData>" +
                "<SegmentData Nr=\"2\" TAG=\"Seg-2\"><NumericValue Name=\"D_H1_U\"><Value Value=\"25.5\" timestamp=\"0\" /></NumericValue><Nodes><Fielddevice Address=\"21\" Tag=\"PT-101\"><NumericValue Name=\"D_NODE_SIGNAL_LEVEL\"><Value Value=\"612\" timestamp=\"0\" /></NumericValue></Fielddevice></Nodes></SegmentData>" +
                "</Snapshot></DMALoggingRoot>";
        }

        /// <summary>
        /// The file's report is listed; a click on its row shows it (the templates in the DTM's
        /// resources path) with the snapshot's data, again after a click on the segment and on the row;
        /// a file that is no snapshot file is refused (the error box, OK) and the explorer stays with its
        /// report, and Open imports a second file after it.
        /// </summary>
        [Fact]
        public void AnOpenedSnapshotFileListsItsReport()
        {
            // Each snapshot file gets a fresh Guid name in the temp folder; the broken file's text
            // is only written later, just before it is opened.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dms");
            Guid id = Guid.NewGuid();
            // The converter writes a .dms file holding one snapshot item keyed by id.
            new DmsConverter().Save(new[] { new SnapshotItem(id, Snapshot(id)) }, file);
            string second = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dms");
            string broken = Path.Combine(Path.GetTempPath(), "h2-broken.dms");
            Guid secondId = Guid.NewGuid();
            // The second file differs only in Nr="2" becoming Nr="3", which files its snapshot
            // under segment 3; the end of the test waits for segment 3's count to read (1).
            new DmsConverter().Save(new[] { new SnapshotItem(secondId, Snapshot(secondId).Replace("Nr=\"2\"", "Nr=\"3\"")) }, second);
            global::Briririx.Adm.Dtm.Adm dtm = new global::Briririx.Adm.Dtm.Adm();
            // Environment and InitNew are asserted before the GUI is created, so a failed setup
            // stops the test before any window appears.
            Assert.True(dtm.Environment("Tests_SE", new Frame()));
            Assert.True(dtm.InitNew("DMEMain.GenericFDTMain"));
            try
            {
                using (Form window = new Form())
                using (global::Briririx.Adm.Dtm.AdmGui gui = new global::Briririx.Adm.Dtm.AdmGui { Dock = DockStyle.Fill })
                using (Timer closer = new Timer { Interval = 100 })
                {
                    // an error message shown meanwhile is answered with its OK
                    string shown = null;
                    // Every 100 ms, each visible message box form has its title stored in shown
                    // and its single button clicked, so a modal error box cannot block the test;
                    // Single throws if a box has anything other than one button.
                    closer.Tick += delegate { foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToArray()) { shown = box.Text; box.Controls.OfType<Button>().Single().PerformClick(); } };
                    closer.Start();
                    window.Controls.Add(gui);
                    window.Show();
                    // The FunctionCall's functionId selects the snapshot explorer view, which is
                    // then found as the GUI's single SnapshotExplorerGui child.
                    Assert.True(gui.Init(dtm, "<FDT><FunctionCall functionId=\"SnapshotExplorerGui\" /></FDT>"));
                    var explorerGui = gui.Controls.OfType<global::Briririx.Adm.Gui.SnapshotExplorer.SnapshotExplorerGui>().Single();
                    // The segment task item's text carries the segment's snapshot count in
                    // parentheses, which is how the test observes imports: (0) before, (1) after.
                    TaskItem segment2 = (TaskItem)Field(explorerGui, "taskItemSegment2");
                    object explorer = Field(explorerGui, "snapshotExplorer");
                    WaitFor(() => segment2.Text.Contains("(0)"), () => segment2.Text);

                    // the user clicks the toolbar's Open and picks the file in its dialog
                    ToolStripItem open = (ToolStripItem)Field(Field(explorerGui, "snapshotExplorerToolbar"), "toolbuttonOpen");
                    // The click is made only once Open is both visible and enabled; the timeout
                    // message reports both states.
                    WaitFor(() => open.Visible && open.Enabled, () => "Open: visible " + open.Visible + ", enabled " + open.Enabled);
                    ((FileDialog)Field(explorer, "openFileDialog")).InitialDirectory = Path.GetDirectoryName(file);
                    // ClickAndChooseFile presses Open and picks the file in the dialog, whose
                    // starting folder was set to the temp folder just before.
                    OscilloscopeGuiTests.ClickAndChooseFile(open, window, file);

                    // The count turning to (1) shows that the import finished and stored the
                    // snapshot under segment 2.
                    WaitFor(() => segment2.Text.Contains("(1)"), () => segment2.Text);

                    // the user opens the segment's list and clicks the row below the column titles
                    typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(segment2, new object[] { EventArgs.Empty });
                    // Clicking the segment item through its protected OnClick fills this grid with
                    // the segment's snapshots; exactly one data row is expected.
                    Xceed.Grid.GridControl grid = (Xceed.Grid.GridControl)Field(explorer, "gridSegmentSnapshots");
                    WaitFor(() => grid.DataRows.Count == 1, () => "rows: " + grid.DataRows.Count);
                    // RowHeight is non-public on the grid; a mouse-down at y = rowHeight + 2 lands
                    // just inside the first data row below the column titles. For example, with
                    // rows 20 pixels high the click is at (10, 22).
                    int rowHeight = (int)typeof(Xceed.Grid.GridControl).GetProperty("RowHeight", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(grid);
                    typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, rowHeight + 2, 0) });
                    global::Briririx.Adm.Controls.Reporting.ReportViewer viewer = (global::Briririx.Adm.Controls.Reporting.ReportViewer)Field(explorer, "snapshotReportViewer");
                    // ReportActive turning true means the clicked row's report was rendered; on
                    // timeout the message includes any box title caught by the timer.
                    WaitFor(() => viewer.ReportActive, () => "no report shown: " + shown);
                    // The expected date is the snapshot's UTC start time converted to local time
                    // and formatted as yyyy-MM-dd HH:mm:ss, so the assertion holds in any time
                    // zone.
                    string time = new DateTime(2026, 12, 1, 10, 0, 0, DateTimeKind.Utc).ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");
                    // shown again after a click on the segment and on the same row
                    for (int shownAgain = 0; shownAgain < 2; shownAgain++)
                    {
                        // The second pass repeats the segment click and the row click, and the
                        // same report lines must appear again.
                        if (shownAgain == 1)
                        {
                            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(segment2, new object[] { EventArgs.Empty });
                            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, rowHeight + 2, 0) });
                            WaitFor(() => viewer.ReportActive, () => "no report shown again: " + shown);
                        }
                        // The report is read from the viewer's inner text box with its lines
                        // joined by \n, and each expected line from Snapshot's data must appear in
                        // it.
                        string report = string.Join("\n", ((TextBox)Field(Field(viewer, "perpetuumReportViewer"), "paintBox")).Lines);
                        foreach (string expected in new[] { "Segment: Seg-2", "Date: " + time, "Description: plant walk", "serial number SN-1", "21 PT-101 D_NODE_SIGNAL_LEVEL: min 612, max 612" })
                            Assert.Contains(expected, report);
                    }

                    // the user clicks into the report and selects it all with Ctrl+A (mouse and keys sent to the X display), then
                    // picks Compact in the settings menu: the report shows Compact and the explorer stays
                    TextBox paintBox = (TextBox)Field(Field(viewer, "perpetuumReportViewer"), "paintBox");
                    // The window is resized before the screen point is computed, so the text box's
                    // centre is taken in its final layout.
                    window.Size = new System.Drawing.Size(800, 600);
                    // The external process moves the pointer to that centre, clicks and sends
                    // Ctrl+A. The wait ends once the process has exited and the selection equals
                    // the whole text, with carriage returns ignored on both sides.
                    System.Drawing.Point at = paintBox.PointToScreen(new System.Drawing.Point(paintBox.Width / 2, paintBox.Height / 2));
                    using (Process keys = Process.Start("xdotool", "mousemove --sync " + at.X + " " + at.Y + " click 1 key ctrl+a"))
                        WaitFor(() => keys.HasExited && paintBox.SelectedText.Replace("\r", "") == paintBox.Text.Replace("\r", ""), () => "selected: " + paintBox.SelectionLength);
                    ToolStripDropDownItem settings = (ToolStripDropDownItem)Field(Field(explorerGui, "snapshotExplorerToolbar"), "toolbuttonSettings");
                    // Each menu level is opened with ShowDropDown before its item is found and
                    // clicked: Settings, then Report Style, then Compact.
                    settings.ShowDropDown();
                    ToolStripMenuItem style = settings.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "Report Style");
                    style.ShowDropDown();
                    style.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Compact").PerformClick();
                    // A compact report begins with the line "Snapshot report (compact)"; shown
                    // must then still be null, so no box came up during the selection or the
                    // restyling.
                    WaitFor(() => paintBox.Lines.Length > 0 && paintBox.Lines[0] == "Snapshot report (compact)", () => "report: " + paintBox.Lines.FirstOrDefault() + ", box " + shown);
                    Assert.Null(shown);
                    Assert.False(explorerGui.IsDisposed);

                    // Open again, enabled once the import has ended (its progress hidden)
                    Control progress = (Control)Field(explorerGui, "statusBarProgress");
                    // Open is used again only when it is enabled and the status bar progress is
                    // hidden, that is, once the first import has ended.
                    WaitFor(() => open.Enabled && !progress.Visible, () => "Open enabled " + open.Enabled + ", progress shown " + progress.Visible);
                    // Plain text under a .dms name; importing it must raise the box titled "Error
                    // importing DMS-file", which the timer closes, while the view stays alive and
                    // segment 2 keeps its (1).
                    File.WriteAllText(broken, "no snapshot file");
                    OscilloscopeGuiTests.ClickAndChooseFile(open, window, broken);
                    WaitFor(() => shown == "Error importing DMS-file" && open.Enabled && !progress.Visible, () => "box " + shown + ", Open enabled " + open.Enabled);
                    Assert.False(explorerGui.IsDisposed);
                    Assert.Contains("(1)", segment2.Text);
                    TaskItem segment3 = (TaskItem)Field(explorerGui, "taskItemSegment3");
                    // The second valid file is imported after the refused one, and its snapshot
                    // counts under segment 3 because of the segment number changed in its text.
                    OscilloscopeGuiTests.ClickAndChooseFile(open, window, second);
                    WaitFor(() => segment3.Text.Contains("(1)"), () => segment3.Text);
                    // PrepareToRelease is asserted inside the using block, before the GUI and
                    // window are disposed.
                    Assert.True(gui.PrepareToRelease());
                }
            }
            finally
            {
                // The DTM is released and the files deleted even after a failed assertion;
                // File.Delete does nothing for a missing file, for example the broken one when the
                // test stopped before writing it.
                Assert.True(dtm.ReleaseDtm());
                File.Delete(file);
                File.Delete(second);
                File.Delete(broken);
            }
        }

        /// <summary>
        /// Reads a non-public instance field by name on the owner's runtime type; GetField does not
        /// return private fields declared on a base class, so such a name gives null and the call
        /// throws.
        /// </summary>
        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Polls the condition, pumping the Windows Forms message queue and sleeping 20 ms between
        /// checks so timers, invokes and repaints run on this thread. After 20 seconds the
        /// assertion fails with what()'s text; what() is called on every pass, so it must be cheap.
        /// </summary>
        private static void WaitFor(Func<bool> condition, Func<string> what)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, what());
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }
    }
}
