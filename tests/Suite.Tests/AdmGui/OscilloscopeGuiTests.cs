using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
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
    }
}
