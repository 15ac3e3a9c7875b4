/*
 * These tests drive the ZenraFenComm DTM in the order a frame does: Environment with a system tag
 * and a frame object, then InitNew with the DTM's prog id, then function, GUI or communication
 * calls, and ReleaseDtm in a finally block. The Frame fake puts invoked-function completions and
 * error messages into one list that the tests compare as a whole. The Child fake collects
 * communication responses in a blocking queue, so the test thread can wait for answers that arrive
 * asynchronously. Tests in the "PfdcpUdp" xUnit collection run one after another, never in
 * parallel with each other.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Briririx.ZenraFenComm.Dtm;
using Briririx.ZenraFenComm.Gui.OfflineGui;
using Jigfdt.Fdt100;
using Xunit;

namespace Suite.Tests.ZenraFenComm
{
    /// <summary>
    /// The ZenraFenComm DTM as an FDT frame uses it: it starts its device application, lists the
    /// function manager's functions, and its user interface opens the offline GUI module on the
    /// device model's offline GUI port.
    /// </summary>
    [Collection("PfdcpUdp")]
    public class DtmTests
    {
        /// <summary>
        /// Only error messages and invoked-function completions are recorded; upload and download
        /// completions are dropped, so no test here can observe them.
        /// </summary>
        private sealed class Frame : IFdtContainer, IDtmEvents
        {
            /// <summary>
            /// The tests read this list right after InvokeFunctionRequest returns, so they rely on
            /// the completion callback having arrived by then.
            /// </summary>
            public readonly System.Collections.Generic.List<string> Finished = new System.Collections.Generic.List<string>();

            /// <summary>
            /// Errors go into the same list with an "error " prefix, so any error makes the exact
            /// Equal checks on Finished fail.
            /// </summary>
            public void OnErrorMessage(string systemTag, string errorMessage) { Finished.Add("error " + errorMessage); }
            public void OnUploadFinished(string systemTag, string invokeId, bool success) { }
            public void OnDownloadFinished(string systemTag, string invokeId, bool success) { }
            /// <summary>
            /// A bool concatenates as "True" or "False", so invoke id "print-1" with success gives
            /// "print-1 True".
            /// </summary>
            public void OnInvokedFunctionFinished(string systemTag, string invokeId, bool success) { Finished.Add(invokeId + " " + success); }
        }

        [Fact]
        public void TheDtmListsItsFunctionsAndOpensTheOfflineGui()
        {
            // The same function call selects the GUI's prog id and is then passed to the GUI's
            // Init.
            const string offlineGui = "<FDT><FunctionCall functionId=\"OfflineGui\" /></FDT>";
            global::Briririx.ZenraFenComm.Dtm.ZenraFenComm dtm = new global::Briririx.ZenraFenComm.Dtm.ZenraFenComm();
            Assert.True(dtm.Environment("Tests_1", new Frame()));
            Assert.True(dtm.InitNew("DTM_ZENRAFEN_COMM.DTMMain"));
            try
            {
                // GetFunctions returns XML, so only a substring is checked, not its structure.
                Assert.Contains("functionId=\"OfflineGui\"", dtm.GetFunctions("offline"));
                Assert.Equal("DTM_ZENRAFEN_COMM.Gui", dtm.GetActiveXProgId(offlineGui));

                using (ZenraFenCommGui gui = new ZenraFenCommGui())
                {
                    Assert.True(gui.Init(dtm, offlineGui));
                    OfflineGui shown = gui.Controls.OfType<OfflineGui>().Single();
                    // Reflection reads the private field comboboxIpAddress; if that field is
                    // renamed, GetField returns null and this line throws. The field is a
                    // composite control holding exactly one ComboBox.
                    Control addresses = (Control)typeof(OfflineGui).GetField("comboboxIpAddress", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(shown);
                    Assert.Contains("AutoDetect", addresses.Controls.OfType<ComboBox>().Single().Text);
                    // PrepareToRelease is expected to dispose the hosted OfflineGui, which the
                    // next line checks.
                    Assert.True(gui.PrepareToRelease());
                    Assert.True(shown.IsDisposed);
                }
            }
            finally
            {
                // Release sits in finally so the DTM is released even after a failed assertion.
                Assert.True(dtm.ReleaseDtm());
            }
        }

        [Fact]
        public void ThePrintFunctionShowsTheDatasetAsAReport()
        {
            Frame frame = new Frame();
            global::Briririx.ZenraFenComm.Dtm.ZenraFenComm dtm = new global::Briririx.ZenraFenComm.Dtm.ZenraFenComm();
            Assert.True(dtm.Environment("Tests_1", frame));
            Assert.True(dtm.InitNew("DTM_ZENRAFEN_COMM.DTMMain"));
            string shown = null;
            // InvokeFunctionRequest only returns after the report window closes, while shown must
            // already be set when it returns. The window's message loop raises Application.Idle,
            // so this handler reads the report and closes the window, letting the call return.
            System.EventHandler closePrint = delegate
            {
                // ToArray takes a snapshot because closing a form removes it from
                // Application.OpenForms during the loop. Every visible form must hold exactly one
                // ReportViewer, or Single throws.
                foreach (Form window in Application.OpenForms.OfType<Form>().Where(f => f.Visible).ToArray())
                {
                    PerpetuumSoft.Reporting.View.ReportViewer viewer = window.Controls.OfType<PerpetuumSoft.Reporting.View.ReportViewer>().Single();
                    // The items of the first page are joined with "\n"; the assertions below check
                    // only the start and end of this text.
                    shown = string.Join("\n", viewer.Document.Pages[0]);
                    window.Close();
                }
            };
            // The handler is attached before the invoke and detached in finally, so later tests
            // keep their windows open.
            Application.Idle += closePrint;
            try
            {
                Assert.True(dtm.InvokeFunctionRequest("print-1", "<FDT><FunctionCall functionId=\"OfflineGui-print\" /></FDT>"));
                Assert.Equal(new[] { "print-1 True" }, frame.Finished);
                Assert.StartsWith("HD2-GT-2AD.FF.IO Comm DTM\nSystem tag: Tests_1", shown);
                // Within the parameter block the lines are separated by Environment.NewLine, not
                // by the "\n" of the join. DTM Tag and IP Address are empty because InitNew starts
                // from a new dataset.
                Assert.EndsWith("Parameters" + System.Environment.NewLine + "  DTM Tag: " + System.Environment.NewLine + "  IP Address:", shown);
            }
            finally
            {
                Application.Idle -= closePrint;
                Assert.True(dtm.ReleaseDtm());
            }
        }
    
        [Fact]
        public void TheServiceModeIsSwitchedForTheFrame()
        {
            Frame frame = new Frame();
            global::Briririx.ZenraFenComm.Dtm.ZenraFenComm dtm = new global::Briririx.ZenraFenComm.Dtm.ZenraFenComm();
            Assert.True(dtm.Environment("Tests_1", frame));
            Assert.True(dtm.InitNew("DTM_ZENRAFEN_COMM.DTMMain"));
            try
            {
                // The same function id switches service mode on and then off. Each call reports
                // its own completion under its invoke id.
                Assert.True(dtm.InvokeFunctionRequest("on", "<FDT><FunctionCall functionId=\"ToggleServiceMode\" /></FDT>"));
                Assert.True(dtm.InvokeFunctionRequest("off", "<FDT><FunctionCall functionId=\"ToggleServiceMode\" /></FDT>"));
                Assert.Equal(new[] { "on True", "off True" }, frame.Finished);
                // the offline GUI opens through the function, not as an invoked one
                Assert.False(dtm.InvokeFunctionRequest("gui", "<FDT><FunctionCall functionId=\"OfflineGui\" /></FDT>"));
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
            }
        }
    
        [Fact]
        public void TheServiceModeIsHandedOnToTheOpenedGui()
        {
            const string offlineGui = "<FDT><FunctionCall functionId=\"OfflineGui\" /></FDT>";
            global::Briririx.ZenraFenComm.Dtm.ZenraFenComm dtm = new global::Briririx.ZenraFenComm.Dtm.ZenraFenComm();
            Assert.True(dtm.Environment("Tests_1", new Frame()));
            Assert.True(dtm.InitNew("DTM_ZENRAFEN_COMM.DTMMain"));
            try
            {
                using (ZenraFenCommGui gui = new ZenraFenCommGui())
                {
                    Assert.True(gui.Init(dtm, offlineGui));
                    OfflineGui shown = gui.Controls.OfType<OfflineGui>().Single();
                    Assert.True(dtm.InvokeFunctionRequest("on", "<FDT><FunctionCall functionId=\"ToggleServiceMode\" /></FDT>"));
                    // The capability is checked right after the call returns, so the change must
                    // reach the GUI's manager before InvokeFunctionRequest returns.
                    Assert.Equal(global::PrireLin.DataTypes.EUserCapabilities.Service, shown.GuiManager.UserCapabilities);
                    Assert.True(dtm.InvokeFunctionRequest("off", "<FDT><FunctionCall functionId=\"ToggleServiceMode\" /></FDT>"));
                    Assert.Equal(global::PrireLin.DataTypes.EUserCapabilities.None, shown.GuiManager.UserCapabilities);
                    Assert.True(gui.PrepareToRelease());
                }
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
            }
        }

        /// <summary>
        /// Responses can arrive on another thread, so they go into a BlockingCollection, each as
        /// "invokeId: response".
        /// </summary>
        private sealed class Child : IFdtCommunicationEvents
        {
            public readonly System.Collections.Concurrent.BlockingCollection<string> Answers = new System.Collections.Concurrent.BlockingCollection<string>();

            public void OnConnectResponse(string invokeId, string response) { Answers.Add(invokeId + ": " + response); }
            public void OnTransactionResponse(string invokeId, string response) { Answers.Add(invokeId + ": " + response); }
            public void OnDisconnectResponse(string invokeId, string response) { Answers.Add(invokeId + ": " + response); }

            public string Next()
            {
                string answer;
                // The wait is capped at 20 seconds, so a missing answer fails with "no answer"
                // instead of hanging the test run.
                Assert.True(Answers.TryTake(out answer, 20000), "no answer");
                return answer;
            }
        }

        [Fact]
        public void AChildsInitiateGoesThroughTheDtmsChannelToTheGatewayAutodetect()
        {
            // Each request body is appended to this opening tag and closed with </FDT>.
            const string root = "<FDT xmlns=\"x-schema:FdtFFH1CommunicationSchema.xml\" xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\" xmlns:fftypes=\"x-schema:FdtFFDataTypesSchema.xml\" xmlns:fms=\"x-schema:FdtFFFmsSchema.xml\">";
            global::Briririx.ZenraFenComm.Dtm.ZenraFenComm dtm = new global::Briririx.ZenraFenComm.Dtm.ZenraFenComm();
            Assert.True(dtm.Environment("Tests_1", new Frame()));
            Assert.True(dtm.InitNew("DTM_ZENRAFEN_COMM.DTMMain"));
            // a gateway that the broadcast of the (loopback-only) test namespace does not reach
            using (ZenraFenGateway.Gateway gateway = new ZenraFenGateway.Gateway(System.Net.IPAddress.Loopback, "GW-1", "40001234"))
            {
                gateway.Start();
                try
                {
                    Child child = new Child();
                    // The request is accepted with true; the connect response itself arrives later
                    // through the child.
                    Assert.True(dtm.ConnectRequest(child, "connect", "FF H1", root + "<ConnectRequest /></FDT>"));
                    string connected = child.Next();
                    // Group 1 is an empty string when the attribute is missing, so NotEmpty also
                    // catches a response without a reference.
                    string reference = System.Text.RegularExpressions.Regex.Match(connected, "communicationReference=\"([^\"]+)\"").Groups[1].Value;
                    Assert.NotEmpty(reference);

                    // The dataset's IP address is empty, so the initiate falls back to gateway
                    // autodetect. The call still returns true; the failure comes back
                    // asynchronously as an FmsInitiateError carrying the autodetect text.
                    Assert.True(dtm.TransactionRequest(reference, "initiate", root + "<fms:FmsInitiateRequest fdt:tag=\"ZENRAFEN\"><fftypes:DataLinkAddress nodeId=\"20\" linkId=\"0\" selector=\"0\" /></fms:FmsInitiateRequest></FDT>"));
                    string initiated = child.Next();
                    Assert.StartsWith("initiate: ", initiated);
                    Assert.Contains("FmsInitiateError", initiated);
                    Assert.Contains("IP autodetect failed (either no device or more than one device found)", initiated);

                    // After the disconnect the reference is no longer valid, so a further
                    // transaction on it is refused with false.
                    Assert.True(dtm.DisconnectRequest(reference, "disconnect", root + "<DisconnectRequest fftypes:communicationReference=\"" + reference + "\" /></FDT>"));
                    Assert.Contains("DisconnectResponse", child.Next());
                    Assert.False(dtm.TransactionRequest(reference, "again", root + "<SmIdentifyRequest /></FDT>"));
                }
                finally
                {
                    // The DTM is released inside the using block, so the gateway is disposed only
                    // afterwards.
                    Assert.True(dtm.ReleaseDtm());
                }
            }
        }
    }
}
