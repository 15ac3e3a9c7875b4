/*
 * UI tests of the offline GUI opened through the ADM DTM in a shown window. Each test waits until
 * the navigation tree is enabled, which it treats as the session being ready, and then acts the
 * way a user does. The first selects a segment and checks which level panel shows it. The second
 * edits a value, switches the view, and answers the resulting message box No through a timer. The
 * third applies a new history period, closes the GUI, and reads the printed report through an idle
 * handler.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Jigfdt.Fdt100;
using PrireLin.Frameworks.GUIBase.StandardControls;
using Xunit;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.TreeView;

namespace Suite.Tests.AdmGui
{
    /// <summary>
    /// The frame opens the ADM's offline GUI (025) through the ADM DTM, and the user works in it.
    /// </summary>
    public class OfflineGuiEditTests
    {
        private sealed class Frame : IFdtContainer, IDtmEvents
        {
            public void OnErrorMessage(string systemTag, string errorMessage) { }
            public void OnUploadFinished(string systemTag, string invokeId, bool success) { }
            public void OnDownloadFinished(string systemTag, string invokeId, bool success) { }
            public void OnInvokedFunctionFinished(string systemTag, string invokeId, bool success) { }
        }

        /// <summary>
        /// Polls the condition, pumping messages and sleeping 20 ms between checks, for up to 20 s.
        /// It fails with the given text on timeout, and a condition that is already true returns
        /// without pumping at all.
        /// </summary>
        private static void WaitFor(Func<bool> condition, string what)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, what);
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Selecting a segment in the offline GUI's navigation tree shows the segment level (in place
        /// of the system level) on that segment's data.
        /// </summary>
        [Fact]
        public void ASegmentSelectedInTheNavigationTreeShowsThatSegmentsData()
        {
            global::Briririx.Adm.Dtm.Adm dtm = new global::Briririx.Adm.Dtm.Adm();
            Assert.True(dtm.Environment("Tests_OS", new Frame()));
            Assert.True(dtm.InitNew("DMEMain.GenericFDTMain"));
            try
            {
                using (Form window = new Form())
                using (global::Briririx.Adm.Dtm.AdmGui gui = new global::Briririx.Adm.Dtm.AdmGui { Dock = DockStyle.Fill })
                {
                    window.Controls.Add(gui);
                    window.Show();
                    Assert.True(gui.Init(dtm, "<FDT><FunctionCall functionId=\"OfflineGui\" /></FDT>"));
                    Control offline = gui.Controls.OfType<global::Briririx.Adm.Gui.Offline.OfflineGui>().Single();
                    SmartTreeView tree = (SmartTreeView)offline.Controls.Find("treeViewNavigation", true).Single();
                    WaitFor(() => tree.Enabled, "the session never reaches the navigation tree");
                    // Flattens only the top-level items and their direct children; items nested
                    // any deeper are not searched.
                    SmartItem[] segments = tree.Items.Cast<SmartItem>().SelectMany(i => new[] { i }.Concat(i.Items.Cast<SmartItem>())).Where(i => i.Text.StartsWith("Segment")).ToArray();
                    // Single throws unless exactly one item is labelled "Segment 3".
                    tree.SelectedItem = segments.Single(i => i.Text == "Segment 3");
                    StringTextbox tag = (StringTextbox)offline.Controls.Find("textboxSegmentConfTag", true).Single();
                    // The tree's labels count from 1 while data paths index from 0, so "Segment 3"
                    // maps to Segment[2].
                    WaitFor(() => tag.Visible && tag.FullDataPath.ToString() == "Segment[2].General.Tag", "the third segment's level is not shown");
                    Assert.False(offline.Controls.Find("panelSystemLevel", true).Single().Visible);
                    Assert.True(gui.PrepareToRelease());
                }
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
            }
        }

        /// <summary>
        /// A value changed on the system level, the user's switch to Segment 1 asks in words whether
        /// to apply the changes; No keeps the system level.
        /// </summary>
        [Fact]
        public void SwitchingTheViewWithAChangedValueAsksInWords()
        {
            global::Briririx.Adm.Dtm.Adm dtm = new global::Briririx.Adm.Dtm.Adm();
            Assert.True(dtm.Environment("Tests_OV", new Frame()));
            Assert.True(dtm.InitNew("DMEMain.GenericFDTMain"));
            // Set from the timer's tick, and it is checked only after the GUI and DTM are
            // released.
            string asked = null;
            try
            {
                using (Form window = new Form())
                using (global::Briririx.Adm.Dtm.AdmGui gui = new global::Briririx.Adm.Dtm.AdmGui { Dock = DockStyle.Fill })
                using (Timer answer = new Timer { Interval = 100 })
                {
                    window.Controls.Add(gui);
                    window.Show();
                    Assert.True(gui.Init(dtm, "<FDT><FunctionCall functionId=\"OfflineGui\" /></FDT>"));
                    Control offline = gui.Controls.OfType<global::Briririx.Adm.Gui.Offline.OfflineGui>().Single();
                    SmartTreeView tree = (SmartTreeView)offline.Controls.Find("treeViewNavigation", true).Single();
                    WaitFor(() => tree.Enabled, "the session never reaches the navigation tree");
                    // EnumCombobox wraps an inner ComboBox, and that inner box is the one edited.
                    ComboBox box = ((EnumCombobox)offline.Controls.Find("comboboxSystemConfHistoryPeriod", true).Single()).Controls.OfType<ComboBox>().Single();
                    // The box needs more than one entry and a current selection so that the toggle
                    // below picks a different one.
                    WaitFor(() => box.Enabled && box.Items.Count > 1 && box.SelectedIndex >= 0, "the history period is not editable");
                    // Moves to a different entry: index 0 becomes 1, and any other index, for
                    // example 2, becomes 0.
                    box.SelectedIndex = box.SelectedIndex == 0 ? 1 : 0;
                    answer.Tick += delegate
                    {
                        // Matches the message box by its type name. ToArray copies the list first,
                        // because clicking No closes the form and changes OpenForms.
                        foreach (Form question in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToArray())
                        {
                            // Records the caption and the private msgbox_text field, joined by
                            // '|'.
                            asked = question.Text + "|" + question.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(question);
                            question.Controls.OfType<Button>().Single(b => b.Text == "No").PerformClick();
                        }
                    };
                    answer.Start();
                    // Selecting another item with an unapplied change is what raises the question.
                    tree.SelectedItem = tree.Items.Cast<SmartItem>().SelectMany(i => new[] { i }.Concat(i.Items.Cast<SmartItem>())).Single(i => i.Text == "Segment 1");
                    WaitFor(() => asked != null, "no question asked");
                    // Answering No leaves the system level panel visible.
                    Assert.True(offline.Controls.Find("panelSystemLevel", true).Single().Visible);
                    Assert.True(gui.PrepareToRelease());
                }
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
            }
            // Requires a non-empty caption without '|' followed by non-empty text, so both parts
            // of the question had words.
            Assert.Matches("^[^|]+[|].+$", asked);
        }

        /// <summary>
        /// The user picks another history period on the system level and applies it: the session
        /// writes it to the device model's data object, which the offline print then shows.
        /// </summary>
        [Fact]
        public void AHistoryPeriodPickedInTheOfflineGuiIsWrittenToTheDeviceModel()
        {
            global::Briririx.Adm.Dtm.Adm dtm = new global::Briririx.Adm.Dtm.Adm();
            Assert.True(dtm.Environment("Tests_OE", new Frame()));
            Assert.True(dtm.InitNew("DMEMain.GenericFDTMain"));
            // Both are read after the GUI is closed: chosen is the entry picked, and shown is the
            // printed report's text.
            string shown = null, chosen = null;
            try
            {
                using (Form window = new Form())
                using (global::Briririx.Adm.Dtm.AdmGui gui = new global::Briririx.Adm.Dtm.AdmGui { Dock = DockStyle.Fill })
                {
                    window.Controls.Add(gui);
                    window.Show();
                    Assert.True(gui.Init(dtm, "<FDT><FunctionCall functionId=\"OfflineGui\" /></FDT>"));
                    Control offline = gui.Controls.OfType<global::Briririx.Adm.Gui.Offline.OfflineGui>().Single();
                    Control tree = offline.Controls.Find("treeViewNavigation", true).Single();
                    WaitFor(() => tree.Enabled, "the session never reaches the navigation tree");
                    // the system level is selected: its history period, as the user picks another entry
                    EnumCombobox period = (EnumCombobox)offline.Controls.Find("comboboxSystemConfHistoryPeriod", true).Single();
                    ComboBox box = period.Controls.OfType<ComboBox>().Single();
                    WaitFor(() => box.Enabled && box.Items.Count > 1 && box.SelectedIndex >= 0, "the history period is not editable");
                    box.SelectedIndex = box.SelectedIndex == 0 ? 1 : 0;
                    chosen = box.Text;
                    // Searches for Apply only among the children of actionArea's direct child
                    // controls.
                    Button apply = offline.Controls.Find("actionArea", true).Single().Controls.Cast<Control>()
                        .SelectMany(c => c.Controls.OfType<Button>()).First(b => b.Text == "Apply");
                    WaitFor(() => apply.Enabled, "Apply is not enabled by the edit");
                    apply.PerformClick();
                    // Pumps about 200 ms (10 × 20 ms) so the applied value is written before the
                    // GUI is released.
                    for (int i = 0; i < 10; i++)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }
                    Assert.True(gui.PrepareToRelease());
                }
                // Every visible form is expected to be the report window. Single throws unless it
                // holds exactly one viewer, and the pages' contents are joined line by line before
                // the window is closed.
                EventHandler closePrint = delegate
                {
                    foreach (Form window in Application.OpenForms.OfType<Form>().Where(f => f.Visible).ToArray())
                    {
                        PerpetuumSoft.Reporting.View.ReportViewer viewer = window.Controls.OfType<PerpetuumSoft.Reporting.View.ReportViewer>().Single();
                        shown = string.Join("\n", viewer.Document.Pages.SelectMany(page => page));
                        window.Close();
                    }
                };
                // The idle handler is attached before the print request so the report window
                // opened during that request is read and closed. It is detached in finally.
                Application.Idle += closePrint;
                try
                {
                    Assert.True(dtm.InvokeFunctionRequest("print-1", "<FDT><FunctionCall functionId=\"OfflineGui-print\" /></FDT>"));
                }
                finally
                {
                    Application.Idle -= closePrint;
                }
                // The first report line that mentions History must hold ": " followed by the
                // chosen text, for example ": X" when X was picked.
                Assert.Contains(": " + chosen, shown.Split('\n').Where(line => line.Contains("History")).ToArray()[0]);
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
            }
        }
    }
}
