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
    /// The frame opens the ADM's segment monitoring GUI (023) through the ADM DTM, on the device
    /// model's monitoring port.
    /// </summary>
    public class MonitoringGuiTests
    {
        private sealed class Frame : IFdtContainer, IDtmEvents
        {
            public void OnErrorMessage(string systemTag, string errorMessage) { }
            public void OnUploadFinished(string systemTag, string invokeId, bool success) { }
            public void OnDownloadFinished(string systemTag, string invokeId, bool success) { }
            public void OnInvokedFunctionFinished(string systemTag, string invokeId, bool success) { }
        }

        /// <summary>
        /// The monitoring works on segments only: its UI mode controller takes the segment the
        /// device model's UI mode selects (the ADM's current segment, the first) and the GUI's
        /// measurements follow it; the GUI closes (the monitoring loop ends) and the DTM is released.
        /// </summary>
        [Fact]
        public void TheMonitoringOpensOnTheSegmentTheUiModeSelects()
        {
            global::Briririx.Adm.Dtm.Adm dtm = new global::Briririx.Adm.Dtm.Adm();
            Assert.True(dtm.Environment("Tests_MO", new Frame()));
            Assert.True(dtm.InitNew("DMEMain.GenericFDTMain"));
            try
            {
                using (Form window = new Form())
                using (global::Briririx.Adm.Dtm.AdmGui gui = new global::Briririx.Adm.Dtm.AdmGui { Dock = DockStyle.Fill })
                {
                    window.Controls.Add(gui);
                    window.Show();
                    Assert.True(gui.Init(dtm, "<FDT><FunctionCall functionId=\"Monitoring\" /></FDT>"));
                    global::Briririx.Adm.Gui.Monitoring.MonitoringGui monitoring = gui.Controls.OfType<global::Briririx.Adm.Gui.Monitoring.MonitoringGui>().Single();
                    UIModeController controller = (UIModeController)typeof(global::Briririx.Adm.Gui.Monitoring.MonitoringGui)
                        .GetField("uiModeController", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(monitoring);
                    DateTime end = DateTime.Now.AddSeconds(20);
                    while (controller.Segment != 0)
                    {
                        Assert.True(DateTime.Now < end, "the UI mode selects no segment");
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }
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
