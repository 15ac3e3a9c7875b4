/*
 * Drives the DTM through calls a frame makes: listing its functions after InitNew, loading a saved
 * project, printing through a function request, and opening the offline GUI. The recording Frame
 * keeps every error message and every finished function call, so tests can count errors and check
 * outcomes. Adm1Project builds a saved legacy project in memory: a resource set of tag,
 * identifier, bus address and all-zero parameters for four segments of 32 nodes each,
 * BZip2-compressed behind a 20-byte header. Each test releases the DTM in a finally block, and the
 * print and GUI tests pump the Windows Forms message loop to get past the UI.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.BZip2;
using Jigfdt.Fdt100;
using Xunit;

namespace Suite.Tests.Adm
{
    /// <summary>
    /// The ADM DTM (017) as an FDT frame uses it: it starts its device application and lists the
    /// functions of its function manager (019); a GUI function names the DTM's GUI class.
    /// </summary>
    public class DtmTests
    {
        private sealed class Frame : IFdtContainer, IDtmEvents
        {
            /// <summary>
            /// Every message from OnErrorMessage, in order; the load test counts these.
            /// </summary>
            public readonly List<string> Errors = new List<string>();
            public readonly List<string> Finished = new List<string>();
            public void OnErrorMessage(string systemTag, string errorMessage) { Errors.Add(errorMessage); }
            public void OnUploadFinished(string systemTag, string invokeId, bool success) { }
            public void OnDownloadFinished(string systemTag, string invokeId, bool success) { }
            /// <summary>
            /// Each entry is the invoke id and the result, for example "print-1 True".
            /// </summary>
            public void OnInvokedFunctionFinished(string systemTag, string invokeId, bool success) { Finished.Add(invokeId + " " + success); }
        }

        /// <summary>What an ADM1 DTM saved: its values as compressed resources behind the "CW" header.</summary>
        internal static MemoryStream Adm1Project()
        {
            // The resource writer's output stays in memory and becomes the uncompressed payload
            // below.
            MemoryStream resx = new MemoryStream();
            ResXResourceWriter writer = new ResXResourceWriter(resx);
            writer.AddResource("_DTM_Tag", "ADM-1");
            writer.AddResource("_MAIN_1_UniqueDtmIdentifier", "{6E1D1A52-2B5C-4F1A-9C34-0A1B2C3D4E5F}");
            writer.AddResource("_DTM_BusAddress", 3);
            // Segment tags SEG-1 to SEG-4, under keys _MAIN_1_R_SEG_TAG_1 to _MAIN_1_R_SEG_TAG_4.
            for (int segment = 1; segment <= 4; segment++)
                writer.AddResource("_MAIN_1_R_SEG_TAG_" + segment, "SEG-" + segment);
            // what the ADM1 device model saved: its system, segment and node parameters (all 0, no nodes)
            foreach (string name in new[] { "C_FIELDBUS_TYPE", "C_BOARD_TYPE", "C_BOARD_RED", "C_HISTORY_PERIOD", "C_U_PWR_PRI_MIN", "C_U_PWR_PRI_MAX", "C_U_PWR_PRI_HYST", "SET_A_U_PWR_PRI_LOW", "SET_A_U_PWR_PRI_HIGH", "C_U_PWR_SEC_MIN", "C_U_PWR_SEC_MAX", "C_U_PWR_SEC_HYST", "SET_A_U_PWR_SEC_LOW", "SET_A_U_PWR_SEC_HIGH", "SET_A_BOARD_CFG_MISMATCH", "SET_A_BOARD_RED_MISMATCH", "D_ST_REV" })
                writer.AddResource("_MAIN_1_" + name, (ushort)0);
            // Stored as a byte, unlike the ushort system parameters above.
            writer.AddResource("_MAIN_1_R_NODE_FIELDBUS_TYPE", (byte)0);
            writer.AddResource("_MAIN_1_L_DTM_DATA_SNAPSHOT", "");
            for (int segment = 1; segment <= 4; segment++)
            {
                // Each name ends in an underscore and takes the segment number, for example
                // _MAIN_1_C_H1_I_MIN_2 for segment 2.
                foreach (string name in new[] { "C_H1_JITTER_LEVEL_MAX_", "C_H1_JITTER_LEVEL_MAX_A_", "C_H1_JITTER_LEVEL_HYS_", "SET_A_H1_JITTER_HIGH_", "C_H1_NOISE_LEVEL_MAX_", "C_H1_NOISE_LEVEL_MAX_A_", "C_H1_NOISE_LEVEL_HYS_", "SET_A_H1_NOISE_HIGH_", "C_H1_I_MIN_", "C_H1_I_MAX_", "C_H1_I_HYS_", "SET_A_H1_I_LOW_", "SET_A_H1_I_HIGH_", "C_H1_U_MIN_", "C_H1_U_MIN_A_", "C_H1_U_MAX_", "C_H1_U_MAX_A_", "C_H1_U_HYS_", "SET_A_H1_U_LOW_", "SET_A_H1_U_HIGH_", "C_H1_SIGNAL_LEVEL_MIN_", "C_H1_SIGNAL_LEVEL_MIN_A_", "C_H1_SIGNAL_LEVEL_MAX_", "C_H1_SIGNAL_LEVEL_MAX_A_", "C_H1_SIGNAL_LEVEL_HYS_MIN_", "C_H1_SIGNAL_LEVEL_HYS_MAX_", "SET_A_H1_LEVEL_LOW_", "SET_A_H1_LEVEL_HIGH_", "SET_A_H1_DC_UNBALANCE_LOW_", "SET_A_H1_DC_UNBALANCE_HIGH_", "C_H1_MODULE_TYPE_A_", "C_H1_MODULE_TYPE_B_", "C_H1_ENABLE_", "C_H1_FF_SCAN_MISS_LIMIT_", "C_H1_PROFIBUS_ADDRESS_FILTER_", "SET_A_H1_MODULE_MISMATCH_", "SET_A_H1_MODULE_MISMATCH_A_", "SET_A_H1_MODULE_MISMATCH_B_", "SET_A_H1_MODULE_FAILURE_A_", "SET_A_H1_MODULE_FAILURE_B_" })
                    writer.AddResource("_MAIN_1_" + name + segment, (ushort)0);
                // The DC unbalance values are written as signed shorts, unlike the ushort values
                // above.
                foreach (string name in new[] { "C_H1_DC_UNBALANCE_MIN_", "C_H1_DC_UNBALANCE_MIN_A_", "C_H1_DC_UNBALANCE_MAX_", "C_H1_DC_UNBALANCE_MAX_A_", "C_H1_DC_UNBALANCE_HYS_" })
                    writer.AddResource("_MAIN_1_" + name + segment, (short)0);
                // 32 nodes per segment, 128 in all; each gets a tag, a device id, a revision and
                // eight zero parameters.
                for (int node = 1; node <= 32; node++)
                {
                    // d3 pads the node number to three digits: segment 2, node 7 gives the suffix
                    // 2_007.
                    string suffix = segment + "_" + node.ToString("d3");
                    writer.AddResource("_MAIN_1_R_NODE_TAG_" + suffix, "");
                    writer.AddResource("_MAIN_1_R_NODE_DEVICE_ID_" + suffix, "");
                    writer.AddResource("_MAIN_1_R_NODE_DEVICE_REVISION_" + suffix, (byte)0);
                    foreach (string name in new[] { "C_NODE_ADDRESS_", "C_NODE_SIGNAL_LEVEL_MIN_", "C_NODE_SIGNAL_LEVEL_MAX_", "C_NODE_SIGNAL_LEVEL_MIN_A_", "C_NODE_SIGNAL_LEVEL_MAX_A_", "C_NODE_SIGNAL_LEVEL_HYS_", "SET_A_NODE_LEVEL_LOW_", "SET_A_NODE_LEVEL_HIGH_" })
                        writer.AddResource("_MAIN_1_" + name + suffix, (ushort)0);
                }
            }
            // Generate writes the resource set into resx; it must run before ToArray, or the
            // payload would be incomplete.
            writer.Generate();
            byte[] plain = resx.ToArray();
            MemoryStream compressed = new MemoryStream();
            // Disposing the BZip2 stream finishes the compressed data, which is why compressed is
            // only read after this using block.
            using (BZip2OutputStream bzip = new BZip2OutputStream(compressed))
                bzip.Write(plain, 0, plain.Length);
            // ToArray still returns the bytes even if the memory stream was closed along with the
            // compressor.
            byte[] packed = compressed.ToArray();
            MemoryStream saved = new MemoryStream();
            // Header layout: bytes 0-3 hold 'C','W',0,0; bytes 4-7 the compressed length; bytes
            // 8-11 the uncompressed length; bytes 12-19 zero. The compressed data starts at byte
            // 20.
            saved.Write(new byte[] { (byte)'C', (byte)'W', 0, 0 }, 0, 4);
            // BitConverter writes each Int32 in the machine's byte order, which is little-endian
            // on the usual x86 and x64 hosts.
            saved.Write(BitConverter.GetBytes(packed.Length), 0, 4);
            saved.Write(BitConverter.GetBytes(plain.Length), 0, 4);
            saved.Write(new byte[8], 0, 8);
            saved.Write(packed, 0, packed.Length);
            // Rewound so that Load reads from the header.
            saved.Position = 0;
            return saved;
        }

        [Fact]
        public void TheDtmListsTheFunctionsOfItsFunctionManager()
        {
            global::Briririx.Adm.Dtm.Adm dtm = new global::Briririx.Adm.Dtm.Adm();
            Assert.True(dtm.Environment("Tests_1", new Frame()));
            Assert.True(dtm.InitNew("DMEMain.GenericFDTMain"));
            try
            {
                // The offline function list is XML text, so the checks below are plain substring
                // matches on its attributes and Function elements.
                string functions = dtm.GetFunctions("offline");
                Assert.Contains("dtmName=\"HD2-DM-A\"", functions);
                Assert.Contains("<Function functionId=\"OnlineGui\" name=\"Advanced Parameterization\" userInterface=\"true\" />", functions);
                Assert.Contains("<Function functionId=\"SlimOnline\" name=\"Online Parameterization\" userInterface=\"true\" />", functions);
                Assert.Contains("<Function functionId=\"FirmwareUpdate\" name=\"Firmware Update\" userInterface=\"true\" />", functions);
                Assert.Contains("<Function functionId=\"Upload\" name=\"Upload\" userInterface=\"false\" />", functions);
                // For a Monitoring function call, the DTM returns the GUI's ActiveX prog id.
                Assert.Equal("ZalraTix.Briririx.Gui", dtm.GetActiveXProgId("<FDT><FunctionCall functionId=\"Monitoring\" /></FDT>"));
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
            }
        }
    
        [Fact]
        public void AnOldAdm1ProjectLoadsThroughThePersistenceConverterAndABrokenOneIsRefused()
        {
            Frame frame = new Frame();
            global::Briririx.Adm.Dtm.Adm dtm = new global::Briririx.Adm.Dtm.Adm();
            Assert.True(dtm.Environment("Tests_2", frame));
            try
            {
                // Three arbitrary bytes are refused: Load returns false and reports exactly one
                // error to the frame.
                Assert.False(dtm.Load(new MemoryStream(new byte[] { 1, 2, 3 })));
                Assert.Single(frame.Errors);

                Assert.True(dtm.Load(Adm1Project()));
                // Still one error, so the legacy project loaded without a further message.
                Assert.Single(frame.Errors);
                // The loaded DTM now offers the offline GUI among its offline functions.
                Assert.Contains("functionId=\"OfflineGui\"", dtm.GetFunctions("offline"));
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
            }
        }

        /// <summary>
        /// The offline GUI's print: the device model's print port gives the dataset's print tree
        /// (general settings, board, supply voltages, segments), which the DTM shows as a report; a
        /// system never commissioned prints so instead of a date. The report's Print goes to the printer.
        /// </summary>
        [Fact]
        public void ThePrintFunctionShowsTheDatasetAsAReport()
        {
            // Starts without any printer output file left from an earlier print.
            File.Delete(Suite.Tests.AdmGui.OscilloscopeGuiTests.PrinterOutput);
            Frame frame = new Frame();
            global::Briririx.Adm.Dtm.Adm dtm = new global::Briririx.Adm.Dtm.Adm();
            Assert.True(dtm.Environment("Tests_3", frame));
            Assert.True(dtm.InitNew("DMEMain.GenericFDTMain"));
            string shown = null;
            // Runs on each Idle of the message loop while the report window is up. For every
            // visible form it reads the report viewer's pages, clicks the toolbar's Print and
            // closes the window. Single throws if a visible form does not hold exactly one report
            // viewer or toolbar.
            EventHandler closePrint = delegate
            {
                foreach (Form window in Application.OpenForms.OfType<Form>().Where(f => f.Visible).ToArray())
                {
                    PerpetuumSoft.Reporting.View.ReportViewer viewer = window.Controls.OfType<PerpetuumSoft.Reporting.View.ReportViewer>().Single();
                    // Each page enumerates its items; the items of all pages, joined by newlines,
                    // give the text searched below.
                    shown = string.Join("\n", viewer.Document.Pages.SelectMany(page => page));
                    viewer.Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().Single(item => item.Text == "Print").PerformClick();
                    window.Close();
                }
            };
            // Subscribed before the request, because the report is shown during the call.
            Application.Idle += closePrint;
            try
            {
                Assert.True(dtm.InvokeFunctionRequest("print-1", "<FDT><FunctionCall functionId=\"OfflineGui-print\" /></FDT>"));
                // The frame got exactly one completion, for print-1, and it succeeded.
                Assert.Equal(new[] { "print-1 True" }, frame.Finished);
                Assert.Contains("Last System Commissioning Date: Not commissioned", shown);
                Assert.Contains("Motherboard Information", shown);
                Assert.Contains("Primary Supply Voltage", shown);
                Suite.Tests.AdmGui.OscilloscopeGuiTests.WaitForPrintJob();
            }
            finally
            {
                // Unsubscribed in finally so the handler no longer runs on idle in later tests.
                Application.Idle -= closePrint;
                Assert.True(dtm.ReleaseDtm());
            }
        }

        /// <summary>
        /// The frame opens the offline GUI (025) on the device model's offline GUI port: once the
        /// port's session has answered the GUI's first read, its navigation tree is initialized.
        /// </summary>
        [Fact]
        public void TheFrameOpensTheOfflineGuiOnTheDeviceModel()
        {
            global::Briririx.Adm.Dtm.Adm dtm = new global::Briririx.Adm.Dtm.Adm();
            Assert.True(dtm.Environment("Tests_4", new Frame()));
            Assert.True(dtm.InitNew("DMEMain.GenericFDTMain"));
            try
            {
                // Disposed after PrepareToRelease and before ReleaseDtm runs in finally.
                using (global::Briririx.Adm.Dtm.AdmGui gui = new global::Briririx.Adm.Dtm.AdmGui())
                {
                    Assert.True(gui.Init(dtm, "<FDT><FunctionCall functionId=\"OfflineGui\" /></FDT>"));
                    Control offline = gui.Controls.OfType<global::Briririx.Adm.Gui.Offline.OfflineGui>().Single();
                    // Find searches nested controls (the true argument), and Single fails unless
                    // exactly one tree is found.
                    Control navigation = offline.Controls.Find("treeViewNavigation", true).Single();
                    // The tree stays disabled until the session answers the GUI's first read; the
                    // loop waits at most 20 seconds.
                    DateTime end = DateTime.Now.AddSeconds(20);
                    while (!navigation.Enabled)
                    {
                        Assert.True(DateTime.Now < end, "the session never reaches the navigation tree");
                        // DoEvents pumps queued messages so the GUI can handle the answer on this
                        // thread, and the sleep keeps the poll from spinning.
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }
                    // Asserts that the GUI agrees to release before it is disposed.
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
