using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jigfdt.Fdt100;
using Xunit;

namespace Suite.Tests.AlvatecDtm
{
    /// <summary>
    /// The ALVATEC DTM (074) as an FDT frame creates it: InitNew starts and activates its device
    /// application (comm server, device model communication, device model with its online helper
    /// and offline print ports, function manager), and the functions without a GUI are listed.
    /// </summary>
    public class DtmTests
    {
        private sealed class Frame : IFdtContainer, IDtmEvents
        {
            public readonly List<string> Finished = new List<string>();
            public void OnErrorMessage(string systemTag, string errorMessage) { Finished.Add("error " + errorMessage); }
            public void OnUploadFinished(string systemTag, string invokeId, bool success) { }
            public void OnDownloadFinished(string systemTag, string invokeId, bool success) { }
            public void OnInvokedFunctionFinished(string systemTag, string invokeId, bool success) { Finished.Add(invokeId + " " + success); }
        }

        [Fact]
        public void InitNewStartsTheDeviceModelAndListsTheFunctionsWithoutAGui()
        {
            global::Briririx.Alvatec.Dtm.Alvatec dtm = new global::Briririx.Alvatec.Dtm.Alvatec();
            Assert.True(dtm.Environment("Tests_1", new Frame()));
            Assert.True(dtm.InitNew("ALVATECCommMain.GenericFDTMain"));
            try
            {
                string functions = dtm.GetFunctions("offline");
                Assert.Contains("<Function functionId=\"GetPorts\" name=\"GetPorts\" userInterface=\"false\" />", functions);
                Assert.Contains("<Function functionId=\"LocateDiagGateways\" name=\"Locate DiagGateways\" userInterface=\"false\" />", functions);
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
            }
        }

        /// <summary>
        /// The offline GUI's print: the device model's print port gives the dataset's print tree,
        /// which the DTM shows as a report.
        /// </summary>
        [Fact]
        public void ThePrintFunctionShowsTheCommunicationSettingsAsAReport()
        {
            Frame frame = new Frame();
            global::Briririx.Alvatec.Dtm.Alvatec dtm = new global::Briririx.Alvatec.Dtm.Alvatec();
            Assert.True(dtm.Environment("Tests_1", frame));
            Assert.True(dtm.InitNew("ALVATECCommMain.GenericFDTMain"));
            string shown = null;
            System.EventHandler closePrint = delegate
            {
                foreach (Form window in Application.OpenForms.OfType<Form>().Where(f => f.Visible).ToArray())
                {
                    PerpetuumSoft.Reporting.View.ReportViewer viewer = window.Controls.OfType<PerpetuumSoft.Reporting.View.ReportViewer>().Single();
                    shown = string.Join("\n", viewer.Document.Pages[0]);
                    window.Close();
                }
            };
            Application.Idle += closePrint;
            try
            {
                Assert.True(dtm.InvokeFunctionRequest("print-1", "<FDT><FunctionCall functionId=\"OfflineGui-print\" /></FDT>"));
                Assert.Equal(new[] { "print-1 True" }, frame.Finished);
                Assert.Contains("Communication Info", shown);
                Assert.Contains("IP Address", shown);
                Assert.Contains("Snapshots", shown);
                // an enumeration prints its entry's label
                Assert.Contains("DTM Dataset (Default)", shown);
            }
            finally
            {
                Application.Idle -= closePrint;
                Assert.True(dtm.ReleaseDtm());
            }
        }
    }
}
