/*
 * Exercises the DTM the way an FDT frame drives it: each test binds a new DTM to a Frame through
 * Environment, initialises it with InitNew, and calls ReleaseDtm in a finally block so that a
 * failed assertion still releases it. One test reads the function list and the ActiveX prog ids.
 * One opens the offline GUI control and pumps Windows messages until the project builder reports
 * that it is initialised. One invokes the print function while an idle handler captures the report
 * text and closes its window. The nested Frame records the DTM's error and function-finished
 * callbacks so that tests can assert on them.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Jigfdt.Fdt100;
using Xunit;

namespace Suite.Tests.AlvatecForPrm
{
    /// <summary>
    /// The AlvatecForPrm DTM (081) as an FDT frame uses it: it starts its device application and
    /// lists the functions of its function manager (083); the offline GUI is one with a user
    /// interface, the online helper functions have none.
    /// </summary>
    public class DtmTests
    {
        /// <summary>
        /// Frame both hosts the DTM and receives its events; upload and download completions are
        /// ignored because no test here starts them.
        /// </summary>
        private sealed class Frame : IFdtContainer, IDtmEvents
        {
            /// <summary>
            /// Ordered log of callbacks: "error &lt;message&gt;" for each error and
            /// "&lt;invokeId&gt; &lt;success&gt;" for each finished invocation, for example
            /// "print-1 True".
            /// </summary>
            public readonly System.Collections.Generic.List<string> Finished = new System.Collections.Generic.List<string>();
            public void OnErrorMessage(string systemTag, string errorMessage) { Finished.Add("error " + errorMessage); }
            public void OnUploadFinished(string systemTag, string invokeId, bool success) { }
            public void OnDownloadFinished(string systemTag, string invokeId, bool success) { }
            /// <summary>
            /// A bool concatenated into a string gives "True" or "False", which is why the print
            /// test expects exactly "print-1 True".
            /// </summary>
            public void OnInvokedFunctionFinished(string systemTag, string invokeId, bool success) { Finished.Add(invokeId + " " + success); }
        }

        [Fact]
        public void TheDtmListsTheFunctionsOfItsFunctionManager()
        {
            global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrm dtm = new global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrm();
            // Environment comes before InitNew because it hands the DTM its system tag and its
            // frame; the asserts require both calls to succeed.
            Assert.True(dtm.Environment("Tests_1", new Frame()));
            Assert.True(dtm.InitNew("ZalraTix.AlvatecForPrm"));
            // The try starts after InitNew, so ReleaseDtm is only called for a DTM that was set
            // up.
            try
            {
                // The returned list is XML text, and the asserts match whole elements, so any
                // change to attribute order, quoting or spacing fails them.
                string functions = dtm.GetFunctions("offline");
                Assert.Contains("<Function functionId=\"OfflineGui\" name=\"Offline Parameterization\" userInterface=\"true\" />", functions);
                Assert.Contains("<Function functionId=\"SetTopology\" name=\"Set ALVATEC Topology\" userInterface=\"false\" />", functions);
                // A function with a user interface maps to the GUI's prog id, while one without a
                // user interface maps to an empty string.
                Assert.Equal("ZalraTix.AlvatecForPrm.Gui", dtm.GetActiveXProgId("<FDT><FunctionCall functionId=\"OfflineGui\" /></FDT>"));
                Assert.Equal(string.Empty, dtm.GetActiveXProgId("<FDT><FunctionCall functionId=\"LocateDiagGateways\" /></FDT>"));
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
            }
        }

        [Fact]
        public void TheFrameOpensTheOfflineGuiOnTheDeviceModel()
        {
            global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrm dtm = new global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrm();
            Assert.True(dtm.Environment("Tests_1", new Frame()));
            Assert.True(dtm.InitNew("ZalraTix.AlvatecForPrm"));
            try
            {
                // The using block disposes the GUI before the finally block releases the DTM, so
                // the GUI always goes away first.
                using (global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrmGui gui = new global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrmGui())
                {
                    Assert.True(gui.Init(dtm, "<FDT><FunctionCall functionId=\"OfflineGui\" /></FDT>"));
                    // Single fails if the GUI holds no OfflineGui control or more than one.
                    object offline = gui.Controls.OfType<global::Briririx.AlvatecForPrm.OfflineGui.OfflineGui>().Single();
                    // Private fields are reached by name through reflection, so renaming them
                    // breaks this test only at run time.
                    object builder = Field(offline, "prmProjectBuilderControl");
                    object state = Field(builder, "parameterState");
                    // The project builder is initialised asynchronously, so the wait is bounded by
                    // a 20-second deadline.
                    DateTime end = DateTime.Now.AddSeconds(20);
                    // the project builder is initialized by the device model's topology document
                    while (!(bool)state.GetType().GetProperty("IsInitialized").GetValue(state, null))
                    {
                        Assert.True(DateTime.Now < end, "the topology never reaches the project builder");
                        // DoEvents lets work posted to this UI thread run while the loop waits;
                        // Sleep keeps the loop from spinning at full speed.
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }
                    // PrepareToRelease must succeed while the GUI is still alive, before the using
                    // block disposes it.
                    Assert.True(gui.PrepareToRelease());
                }
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
            }
        }

        /// <summary>
        /// Walks from the runtime type up through its base types, because GetField with NonPublic
        /// does not return private fields declared on a base class; throws MissingFieldException
        /// when no type in the chain declares the name.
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
        /// The offline GUI's print: the device model's print port gives the dataset's print tree
        /// (tag, communication settings, snapshots), which the DTM shows as a report.
        /// </summary>
        [Fact]
        public void ThePrintFunctionShowsTheTagAndCommunicationSettingsAsAReport()
        {
            Frame frame = new Frame();
            global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrm dtm = new global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrm();
            Assert.True(dtm.Environment("Tests_1", frame));
            Assert.True(dtm.InitNew("ZalraTix.AlvatecForPrm"));
            string shown = null;
            // Runs each time the UI message loop goes idle: it reads the first page of the report
            // viewer in every visible form and closes that form, so the print function can finish
            // without a user.
            EventHandler closePrint = delegate
            {
                foreach (Form window in Application.OpenForms.OfType<Form>().Where(f => f.Visible).ToArray())
                {
                    // Single assumes that every visible form holds exactly one report viewer; any
                    // other visible form makes the handler throw.
                    PerpetuumSoft.Reporting.View.ReportViewer viewer = window.Controls.OfType<PerpetuumSoft.Reporting.View.ReportViewer>().Single();
                    // The first page's items are joined with newlines, so each Contains check
                    // below searches a single string.
                    shown = string.Join("\n", viewer.Document.Pages[0]);
                    window.Close();
                }
            };
            // The handler is subscribed before the invocation, so it is in place when the report
            // window appears.
            Application.Idle += closePrint;
            try
            {
                Assert.True(dtm.InvokeFunctionRequest("print-1", "<FDT><FunctionCall functionId=\"OfflineGui-print\" /></FDT>"));
                // Exactly one callback is expected, a successful finish for print-1 with no error
                // message logged.
                Assert.Equal(new[] { "print-1 True" }, frame.Finished);
                Assert.Contains("Device Tag: ALVATEC", shown);
                Assert.Contains("Communication Info", shown);
                Assert.Contains("Snapshots", shown);
            }
            finally
            {
                // Application.Idle is a static event, so the handler is removed before the DTM is
                // released to keep it from running in later tests.
                Application.Idle -= closePrint;
                Assert.True(dtm.ReleaseDtm());
            }
        }
    }
}
