/*
 * Drives the device DTM through the calls an FDT frame makes: Environment hands it a system tag
 * and a frame object, then InitNew or Load creates its data, and ReleaseDtm ends it. ReleaseDtm
 * sits in a finally block, so the DTM is released even when an assert fails. The tests cover the
 * function list and its GUI lookup, service mode switching reported back through the frame's
 * events, the FF H1 address in the parameter document, a byte-exact save of a loaded project, and
 * device identification by protocol id.
 */
using Jigfdt.Fdt100;
using Xunit;

namespace Suite.Tests.ZenraFen
{
    /// <summary>
    /// The ZenraFen DTM (032) as an FDT frame uses it: it starts its device application and lists the
    /// functions of its function manager (034); the GUI functions name the DTM's GUI class, upload
    /// and the communication info have no user interface; the service mode, the parameter document
    /// (033's FF H1 address and tag) and a saved project.
    /// </summary>
    public class DtmTests
    {
        /// <summary>
        /// A minimal frame that records, in order, the error messages and finished function
        /// invocations the DTM reports, so a test can check which callbacks were raised; upload and
        /// download completions are ignored.
        /// </summary>
        private sealed class Frame : IFdtContainer, IDtmEvents
        {
            /// <summary>
            /// Entries read "invokeId success" as bool.ToString writes it, for example "on True",
            /// or "error " followed by the message.
            /// </summary>
            public readonly System.Collections.Generic.List<string> Finished = new System.Collections.Generic.List<string>();

            public void OnErrorMessage(string systemTag, string errorMessage) { Finished.Add("error " + errorMessage); }
            public void OnUploadFinished(string systemTag, string invokeId, bool success) { }
            public void OnDownloadFinished(string systemTag, string invokeId, bool success) { }
            /// <summary>
            /// The invoke id is the first argument of InvokeFunctionRequest, so each entry can be
            /// matched to the request that caused it.
            /// </summary>
            public void OnInvokedFunctionFinished(string systemTag, string invokeId, bool success) { Finished.Add(invokeId + " " + success); }
        }

        [Fact]
        public void TheDtmListsTheFunctionsOfItsFunctionManager()
        {
            global::Briririx.ZenraFen.Dtm.ZenraFen dtm = new global::Briririx.ZenraFen.Dtm.ZenraFen();
            // Environment comes before InitNew; the string given to InitNew is the same device
            // type that a saved project names in its deviceType attribute.
            Assert.True(dtm.Environment("Tests_1", new Frame()));
            Assert.True(dtm.InitNew("DTM_ZENRAFEN.DTMMain"));
            try
            {
                // GetFunctions returns XML as a string and the asserts match whole elements, so a
                // change in attribute order, spacing or quoting fails them.
                string functions = dtm.GetFunctions("offline");
                Assert.Contains("<Function functionId=\"OnlineGui\" name=\"Online Parameterization\" userInterface=\"true\" />", functions);
                Assert.Contains("<Function functionId=\"CommissioningWizard\" name=\"Commissioning Wizard\" userInterface=\"true\" />", functions);
                Assert.Contains("<Function functionId=\"DumpMonitoredParameters\" name=\"Communication Info\" userInterface=\"false\" />", functions);
                // GetActiveXProgId takes a function call document and returns the GUI class for
                // it; for a function listed with userInterface="false" it returns an empty string.
                Assert.Equal("DTM_ZENRAFEN.Gui", dtm.GetActiveXProgId("<FDT><FunctionCall functionId=\"OfflineGui\" /></FDT>"));
                Assert.Equal(string.Empty, dtm.GetActiveXProgId("<FDT><FunctionCall functionId=\"DumpMonitoredParameters\" /></FDT>"));
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
            }
        }

        [Fact]
        public void TheServiceModeIsSwitchedAndTheParametersGiveTheH1Address()
        {
            Frame frame = new Frame();
            global::Briririx.ZenraFen.Dtm.ZenraFen dtm = new global::Briririx.ZenraFen.Dtm.ZenraFen();
            Assert.True(dtm.Environment("Tests_1", frame));
            Assert.True(dtm.InitNew("DTM_ZENRAFEN.DTMMain"));
            try
            {
                // Two toggles with different invoke ids; each reports its result through
                // OnInvokedFunctionFinished.
                Assert.True(dtm.InvokeFunctionRequest("on", "<FDT><FunctionCall functionId=\"ToggleServiceMode\" /></FDT>"));
                Assert.True(dtm.InvokeFunctionRequest("off", "<FDT><FunctionCall functionId=\"ToggleServiceMode\" /></FDT>"));
                // The exact list also proves that both completions arrived in call order and that
                // no error message was reported.
                Assert.Equal(new[] { "on True", "off True" }, frame.Finished);
                // On a freshly initialised DTM the device tag and pdTag are empty and the node
                // address is 0.
                string parameters = dtm.GetParameters("");
                Assert.Contains("name=\"HD2-GT-2AD.FF.IO\"", parameters);
                Assert.Contains("<fdt:DtmDevice tag=\"\" xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\"><FFH1DeviceAddress nodeAddress=\"0\" pdTag=\"\"", parameters);
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
            }
        }

        [Fact]
        public void ASavedProjectOpensWithItsTagAndAddress()
        {
            // The H1 address and PD tag are stored as data objects of the FdtAdapter module; Load
            // must read them from here, and Save must write this exact text back.
            const string project = "<DeviceApplication deviceType=\"DTM_ZENRAFEN.DTMMain\"><Module instance=\"FdtAdapter\"><Dataset Version=\"0\">"
                + "<DataObject Name=\"Address\">20</DataObject><DataObject Name=\"PDTag\">GW-A</DataObject></Dataset></Module></DeviceApplication>";
            global::Briririx.ZenraFen.Dtm.ZenraFen dtm = new global::Briririx.ZenraFen.Dtm.ZenraFen();
            Assert.True(dtm.Environment("Tests_1", new Frame()));
            // Load takes the place of InitNew, so the DTM's data comes from the project rather
            // than from defaults.
            Assert.True(dtm.Load(new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(project))));
            try
            {
                // The tag of the DtmDevice element and the pdTag both come from the PDTag data
                // object, and nodeAddress comes from Address.
                Assert.Contains("<fdt:DtmDevice tag=\"GW-A\" xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\"><FFH1DeviceAddress nodeAddress=\"20\" pdTag=\"GW-A\"", dtm.GetParameters(""));
                System.IO.MemoryStream saved = new System.IO.MemoryStream();
                Assert.True(dtm.Save(saved));
                // The comparison is byte-exact: UTF8.GetString keeps a byte order mark as a
                // character, so a preamble in the saved stream, or any change of spacing or order,
                // breaks the equality.
                Assert.Equal(project, System.Text.Encoding.UTF8.GetString(saved.ToArray()));
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
            }
        }

        [Fact]
        public void TheDtmIdentifiesItsDeviceTypeForFfH1Only()
        {
            // Neither Environment nor InitNew is called here, so identification is asked of a DTM
            // that has not been set up.
            IDtmInformation2 dtm = new global::Briririx.ZenraFen.Dtm.ZenraFen();
            System.Xml.XmlDocument identification = new System.Xml.XmlDocument();
            // The second argument is the protocol id; for the FF H1 id the answer is an XML
            // document whose root's first child carries the identification attributes.
            identification.LoadXml(dtm.GetDeviceIdentificationInformation("", "036d1691-387b-11d4-86e1-00e0987270b9"));
            System.Xml.XmlElement device = (System.Xml.XmlElement)identification.DocumentElement.FirstChild;
            Assert.Equal("502B46", device.GetAttribute("manufacturerId"));
            Assert.Equal("0005", device.GetAttribute("deviceType"));
            // Any other protocol id gives an empty string instead of a document.
            Assert.Equal(string.Empty, dtm.GetDeviceIdentificationInformation("", "00000000-0000-0000-0000-000000000000"));
        }
    }
}
