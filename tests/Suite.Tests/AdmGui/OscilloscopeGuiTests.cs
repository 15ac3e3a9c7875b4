using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Briririx.Adm.Controls.Oscilloscope;
using Briririx.Adm.Controls.UIModeController;
using Jigfdt.Fdt100;
using Xunit;

namespace Suite.Tests.AdmGui
{
    /// <summary>
    /// The frame opens the ADM's oscilloscope GUI (027) through the ADM DTM, on the device model's
    /// oscilloscope port.
    /// </summary>
    public class OscilloscopeGuiTests
    {
        private sealed class Frame : IFdtContainer, IDtmEvents
        {
            public void OnErrorMessage(string systemTag, string errorMessage) { }
            public void OnUploadFinished(string systemTag, string invokeId, bool success) { }
            public void OnDownloadFinished(string systemTag, string invokeId, bool success) { }
            public void OnInvokedFunctionFinished(string systemTag, string invokeId, bool success) { }
        }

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
        /// The oscilloscope works on segments only: its UI mode controller takes the segment the
        /// device model's UI mode selects (the ADM's current segment, the first) and points the
        /// GUI's data at it; the GUI closes and the DTM is released (the recording's cancel, which
        /// cannot reach an ADM without a parent, ends).
        /// </summary>
        [Fact]
        public void TheOscilloscopeOpensOnTheSegmentTheUiModeSelects()
        {
            global::Briririx.Adm.Dtm.Adm dtm = new global::Briririx.Adm.Dtm.Adm();
            Assert.True(dtm.Environment("Tests_OO", new Frame()));
            Assert.True(dtm.InitNew("DMEMain.GenericFDTMain"));
            try
            {
                using (Form window = new Form())
                using (global::Briririx.Adm.Dtm.AdmGui gui = new global::Briririx.Adm.Dtm.AdmGui { Dock = DockStyle.Fill })
                {
                    window.Controls.Add(gui);
                    window.Show();
                    Assert.True(gui.Init(dtm, "<FDT><FunctionCall functionId=\"Oscilloscope\" /></FDT>"));
                    global::Briririx.Adm.Gui.Oscilloscope.OscilloscopeGui oscilloscope = gui.Controls.OfType<global::Briririx.Adm.Gui.Oscilloscope.OscilloscopeGui>().Single();
                    UIModeController controller = (UIModeController)typeof(global::Briririx.Adm.Gui.Oscilloscope.OscilloscopeGui)
                        .GetField("uiModeController", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oscilloscope);
                    WaitFor(() => controller.Segment == 0, "the UI mode selects no segment");
                    Assert.Equal("Segment[0]", ((PrireLin.Frameworks.GUIBase.IDataPathProvider)controller).DataPath.ToString());
                    Assert.True(gui.PrepareToRelease());
                }
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
            }
        }
            private static IEnumerable<Control> All(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                    yield return grandChild;
            }
        }

        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Clicks a tool strip item (or a button) as the user does, answering the file dialog it opens
        /// with the file name given (typed into the dialog's file name box, then its Open/Save button).
        /// </summary>
        internal static void ClickAndChooseFile(System.ComponentModel.Component item, Form window, string fileName)
        {
            ClickAndAnswer(item, window, delegate(Form dialog)
            {
                Label name = All(dialog).OfType<Label>().First(l => l.Text.StartsWith("File name"));
                All(dialog).OfType<ComboBox>().OrderBy(c => Math.Abs(c.Top - name.Top)).First().Text = fileName;
                All(dialog).OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            });
        }

        /// <summary>Clicks a tool strip item as the user does and answers the modal dialog it opens.</summary>
        private static void ClickAndAnswer(System.ComponentModel.Component item, Form window, Action<Form> answerDialog)
        {
            EventHandler answer = null;
            answer = delegate
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != window && f.Visible && f.Modal).ToArray())
                {
                    Application.Idle -= answer;
                    answerDialog(dialog);
                }
            };
            Application.Idle += answer;
            using (Timer pump = new Timer { Interval = 100 })
            {
                pump.Start();
                try
                {
                    // (a split button: its button part, as the user clicks it)
                    if (item is ToolStripSplitButton)
                        ((ToolStripSplitButton)item).PerformButtonClick();
                    else if (item is ToolStripItem)
                        ((ToolStripItem)item).PerformClick();
                    else
                        ((Button)item).PerformClick();
                }
                finally
                {
                    Application.Idle -= answer;
                }
            }
        }

        /// <summary>
        /// Opens the oscilloscope GUI through the ADM DTM and in it, as the user does (Open), a
        /// recording file of eight samples; then runs the job given in the folder of the file.
        /// </summary>
        private static void WithAnOpenedRecording(Action<Form, global::Briririx.Adm.Gui.Oscilloscope.OscilloscopeGui, RecentOsciRecording, string> job)
        {
            string folder = Path.Combine(Path.GetTempPath(), "osci-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string opened = Path.Combine(folder, "bus.xml");
            File.WriteAllText(opened, "<OscilloscopeData SampleInterval=\"0.01\" Amplitude=\"2\" Description=\"bus\"><Samples>0 0.4 0.8 0.4 0 -0.4 -0.8 -0.4</Samples></OscilloscopeData>");
            global::Briririx.Adm.Dtm.Adm dtm = new global::Briririx.Adm.Dtm.Adm();
            Assert.True(dtm.Environment("Tests_OF", new Frame()));
            Assert.True(dtm.InitNew("DMEMain.GenericFDTMain"));
            try
            {
                using (Form window = new Form())
                using (global::Briririx.Adm.Dtm.AdmGui gui = new global::Briririx.Adm.Dtm.AdmGui { Dock = DockStyle.Fill })
                {
                    window.Controls.Add(gui);
                    window.Show();
                    Assert.True(gui.Init(dtm, "<FDT><FunctionCall functionId=\"Oscilloscope\" /></FDT>"));
                    global::Briririx.Adm.Gui.Oscilloscope.OscilloscopeGui oscilloscope = gui.Controls.OfType<global::Briririx.Adm.Gui.Oscilloscope.OscilloscopeGui>().Single();
                    ListView recent = (ListView)Field(Field(oscilloscope, "oscilloscopeControl"), "listviewRecentRecordings");
                    // (Mono's dialogs open in the folder the last one of the process was left in, which a test before may have deleted: a message then)
                    foreach (string dialog in new[] { "dialogOpenFile", "dialogSaveOsciXmlFile", "dialogExportImage" })
                        ((FileDialog)Field(Field(oscilloscope, "oscilloscopeControl"), dialog)).InitialDirectory = folder;
                    ClickAndChooseFile((ToolStripItem)Field(oscilloscope, "toolbuttonOpenFile"), window, opened);
                    RecentOsciRecording recording = (RecentOsciRecording)recent.Items.Cast<ListViewItem>().Single().Tag;
                    Assert.Equal(opened, recording.FileName);
                    job(window, oscilloscope, recording, folder);
                    Assert.True(gui.PrepareToRelease());
                }
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// The user opens a recording file in the oscilloscope GUI (Open) and saves it under another
        /// name (Save As): it is listed under the recent recordings with its file, and the new file
        /// holds the same recording.
        /// </summary>
        [Fact]
        public void ARecordingFileOpenedInTheOscilloscopeIsSavedUnderAnotherName()
        {
            WithAnOpenedRecording(delegate(Form window, global::Briririx.Adm.Gui.Oscilloscope.OscilloscopeGui oscilloscope, RecentOsciRecording recording, string folder)
            {
                string saved = Path.Combine(folder, "copy.xml");
                Assert.True(((ToolStripItem)Field(oscilloscope, "toolbuttonSaveFile")).Enabled);
                ClickAndChooseFile((ToolStripItem)Field(oscilloscope, "menuitemSaveAs"), window, saved);
                Assert.Equal(saved, recording.FileName);
                System.Xml.XmlDocument file = new System.Xml.XmlDocument();
                file.Load(saved);
                PrireLin.Components.GUI.NativeControls.Oscilloscope.OscilloscopeData copy = new PrireLin.Components.GUI.NativeControls.Oscilloscope.OscilloscopeData(file);
                Assert.Equal(new[] { 0, 0.4, 0.8, 0.4, 0, -0.4, -0.8, -0.4 }, copy.Samples);
                Assert.Equal("bus", copy.Description);
            });
        }

        /// <summary>
        /// The shown recording is printed (Print, the print dialog's Print on the default printer):
        /// a PostScript job reaches the printer. The machine's printer (set up by .ci/run, see the
        /// README) is the CUPS queue that writes each job to this file.
        /// </summary>
        internal const string PrinterOutput = "/var/spool/suite-printer/print.ps";

        /// <summary>Waits until a whole print job reached the printer; it is PostScript.</summary>
        internal static void WaitForPrintJob()
        {
            WaitFor(() => File.Exists(PrinterOutput) && File.ReadAllText(PrinterOutput).Contains("%%EOF"), "no print job reached the printer " + PrinterOutput);
            Assert.StartsWith("%!PS", File.ReadAllText(PrinterOutput));
        }

        [Fact]
        public void TheShownRecordingIsPrintedOnThePrinter()
        {
            WithAnOpenedRecording(delegate(Form window, global::Briririx.Adm.Gui.Oscilloscope.OscilloscopeGui oscilloscope, RecentOsciRecording recording, string folder)
            {
                File.Delete(PrinterOutput);
                ToolStripItem print = (ToolStripItem)Field(oscilloscope, "toolbuttonPrint");
                Assert.True(print.Enabled);
                ClickAndAnswer(print, window, dialog => All(dialog).OfType<Button>().First(b => b.Text == "Print" || b.Text == "OK").PerformClick());
                WaitForPrintJob();
            });
        }

        /// <summary>
        /// The shown recording is exported as an image (Export Image, the first file type: PNG).
        /// </summary>
        [Fact]
        public void TheShownRecordingIsExportedAsAPngImage()
        {
            WithAnOpenedRecording(delegate(Form window, global::Briririx.Adm.Gui.Oscilloscope.OscilloscopeGui oscilloscope, RecentOsciRecording recording, string folder)
            {
                string image = Path.Combine(folder, "bus.png");
                ToolStripItem export = (ToolStripItem)Field(oscilloscope, "toolbuttonExportImage");
                Assert.True(export.Enabled);
                ClickAndChooseFile(export, window, image);
                byte[] png = File.ReadAllBytes(image);
                Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png.Take(4).ToArray());
            });
        }
    }
}
