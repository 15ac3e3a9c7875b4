/*
 * Drives a device DTM through the frame's interfaces with no parent channel. Most tests go through
 * WithDmam, which sets the environment with a recording Frame, initializes a new instance, runs
 * the checks and releases the DTM even when a check throws. Functions are started by passing the
 * FunctionCall document built by Call either to a GUI host's Init or to InvokeFunctionRequest.
 * Outcomes are read back from the Frame's Errors and Finished lists, or by reflection on
 * non-public fields of the device application and the GUI controls. Message boxes the DTM opens
 * are closed by a WinForms timer that scans Application.OpenForms every 100 ms and keeps their
 * text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using Briririx.DataTypes;
using Briririx.Services.Snapshot.Converter;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using Jigfdt.Fdt100;
using PrireLin.Components.GUI.NativeControls.XPExplorerBar;
using PrireLin.Frameworks.FunctionManager;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.Dmam
{
    /// <summary>
    /// The DM-AM DTM's functions as the frame runs them (the DTM alone, offline): an open firmware
    /// update disables its online functions (054's hooks, which its function manager asks once),
    /// OEM access in service mode only, Communication Info, the snapshot explorer's import of a
    /// DM-AM snapshot file, an old project loaded through the persistence converter (052).
    /// </summary>
    public class FunctionsTests
    {
        /// <summary>
        /// Records what the DTM reports back: each error text in Errors, and each finished
        /// invocation in Finished as invoke id, a space and the result. So "1 True" means invoke id
        /// 1 succeeded. Upload and download results are ignored.
        /// </summary>
        private sealed class Frame : IFdtContainer, IDtmEvents
        {
            public readonly List<string> Errors = new List<string>();
            public readonly List<string> Finished = new List<string>();
            public void OnErrorMessage(string systemTag, string errorMessage) { Errors.Add(errorMessage); }
            public void OnUploadFinished(string systemTag, string invokeId, bool success) { }
            public void OnDownloadFinished(string systemTag, string invokeId, bool success) { }
            public void OnInvokedFunctionFinished(string systemTag, string invokeId, bool success) { Finished.Add(invokeId + " " + success); }
        }

        /// <summary>
        /// Gives job a DTM set up in environment "Tests_DF" and initialized as a new instance.
        /// ReleaseDtm runs in finally, so a failing assertion in job still releases it. If the
        /// release assertion fails too, its exception replaces the job's.
        /// </summary>
        private static void WithDmam(Action<global::Briririx.Dmam.Dtm.Dmam, Frame> job)
        {
            Frame frame = new Frame();
            global::Briririx.Dmam.Dtm.Dmam dtm = new global::Briririx.Dmam.Dtm.Dmam();
            Assert.True(dtm.Environment("Tests_DF", frame));
            Assert.True(dtm.InitNew("DM_AMMain.GenericFDTMain"));
            try
            {
                job(dtm, frame);
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
            }
        }

        /// <summary>
        /// Builds the minimal request. For example, Call("OEM") gives &lt;FDT&gt;&lt;FunctionCall
        /// functionId="OEM" /&gt;&lt;/FDT&gt;. The id is inserted as is, so it must not hold quotes
        /// or markup.
        /// </summary>
        private static string Call(string functionId)
        {
            return "<FDT><FunctionCall functionId=\"" + functionId + "\" /></FDT>";
        }

        [Fact]
        public void TheOpenFirmwareUpdateDisablesTheOnlineFunctions()
        {
            WithDmam((dtm, frame) =>
            {
                // The device application sits in a non-public field of the proxy base class and is
                // read by reflection. The function manager's main port lists each function with
                // its Enabled flag.
                DeviceApplication application = (DeviceApplication)typeof(DTMTransparentProxyBase).GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dtm);
                FunctionManagerStaticMainPortBase functions = (FunctionManagerStaticMainPortBase)application.GetModule("FunctionManager").MainPort;
                using (global::Briririx.Dmam.Dtm.DmamGui gui = new global::Briririx.Dmam.Dtm.DmamGui())
                {
                    // Opening FirmwareUpdate in a GUI host is what must disable OnlineGui, so this
                    // is checked while the host is still open.
                    Assert.True(gui.Init(dtm, Call("FirmwareUpdate")));
                    Assert.False(functions.GetFunctions().Single(f => f.InternalName == "OnlineGui").Enabled);
                    Assert.True(gui.PrepareToRelease());
                }
                // Once the host is released and disposed, every function must be enabled again
                // within the 20000 ms given to WaitFor.
                Assert.True(AlvatecTestSetup.WaitFor(() => functions.GetFunctions().All(f => f.Enabled), 20000), "the functions stay disabled");
            });
        }

        [Fact]
        public void OemAccessOpensInServiceModeOnly()
        {
            WithDmam((dtm, frame) =>
            {
                // Without service mode, Init of the OEM function returns false. The DTM reports
                // the rights error through OnErrorMessage, which lands in frame.Errors.
                using (global::Briririx.Dmam.Dtm.DmamGui gui = new global::Briririx.Dmam.Dtm.DmamGui())
                    Assert.False(gui.Init(dtm, Call("OEM")));
                Assert.Contains("Function can not be started because of insufficient user rights.", frame.Errors);
                // ToggleServiceMode runs as an invoked function with invoke id "1". Its end is
                // only visible through OnInvokedFunctionFinished, so the test waits for "1 True"
                // before opening OEM again.
                Assert.True(dtm.InvokeFunctionRequest("1", Call("ToggleServiceMode")));
                Assert.True(AlvatecTestSetup.WaitFor(() => frame.Finished.Contains("1 True"), 10000), "service mode not toggled");
                using (global::Briririx.Dmam.Dtm.DmamGui gui = new global::Briririx.Dmam.Dtm.DmamGui())
                {
                    Assert.True(gui.Init(dtm, Call("OEM")));
                    // After a successful Init, exactly one OEM GUI control must be hosted.
                    Assert.Single(gui.Controls.OfType<global::Briririx.Adm.Gui.Oem.OemGui>());
                    Assert.True(gui.PrepareToRelease());
                }
            });
        }

        [Fact]
        public void CommunicationInfoIsShown()
        {
            WithDmam((dtm, frame) =>
            {
                string shown = null;
                // A WinForms timer ticks only while this thread processes window messages. Each
                // tick closes every visible form and keeps the text of the last one closed.
                using (Timer closer = new Timer { Interval = 100 })
                {
                    closer.Tick += delegate
                    {
                        // ToArray copies OpenForms first, because closing a form removes it from
                        // that collection during the loop.
                        foreach (Form window in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray())
                        {
                            // If a form has no msgbox_text field, the text part is null. The
                            // concatenation then still yields the caption followed by ": ", e.g.
                            // "Communication Info: ".
                            FieldInfo text = window.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                            shown = window.Text + ": " + (text == null ? null : text.GetValue(window));
                            window.Close();
                        }
                    };
                    closer.Start();
                    // The test expects this function to show a message box captioned Communication
                    // Info. The box has to be closed by the timer before the function can report
                    // its end.
                    Assert.True(dtm.InvokeFunctionRequest("1", Call("DumpMonitoredParameters")));
                    Assert.True(AlvatecTestSetup.WaitFor(() => frame.Finished.Contains("1 True"), 20000), "Communication Info does not end");
                }
                Assert.StartsWith("Communication Info: ", shown);
            });
        }

        /// <summary>
        /// Writes a one-snapshot file under a fresh GUID name with the .dms extension in the temp
        /// folder through DmsConverter.Save, and returns its path. The item id and the snapshot's
        /// Id attribute are the same GUID, and every call makes a new one, so two files never carry
        /// the same snapshot. The content describes one segment with one numeric value and fieldbus
        /// type FF.
        /// </summary>
        private static string DmamSnapshotFile()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dms");
            Guid id = Guid.NewGuid();
            const string ns = "http://www.welvonia.com/2005/DMALoggingBase.xsd";
            new DmsConverter().Save(new[] { new SnapshotItem(id, "<DMALoggingRoot xmlns=\"" + ns + "\">" +
                "<Snapshot Id=\"" + id + "\" Revision=\"2\" StartTime=\"2026-12-01T10:00:00Z\" SampleCount=\"1\" ReportResult=\"Good\">" +
                "<Description>plant walk</Description><Device ModuleType=\"DM-AM\" SerialNumber=\"SN-1\" SWRevision=\"2.1\" DTMRevision=\"1.0\" />" +
                "<SystemConfiguration><C_FIELDBUS_TYPE>FF</C_FIELDBUS_TYPE></SystemConfiguration><SystemData />" +
                "<SegmentData Nr=\"1\" TAG=\"Seg-1\"><NumericValue Name=\"D_H1_U\"><Value Value=\"25.5\" timestamp=\"0\" /></NumericValue><Nodes /></SegmentData>" +
                "</Snapshot></DMALoggingRoot>") }, file);
            return file;
        }

        [Fact]
        public void OpenedDmamSnapshotFilesAreListed()
        {
            // a second file after the first: the first import's end (the store's synchronization
            // with the dataset) leaves the snapshot store free for the next
            string[] files = { DmamSnapshotFile(), DmamSnapshotFile() };
            // The finally block deletes both temp files, whether the run passes or fails.
            try
            {
                WithDmam((dtm, frame) =>
                {
                    string shown = null;
                    // The GUI host is docked in a form that is shown. The timer skips that form
                    // and closes any other visible one, and the captured text then fails
                    // Assert.Null.
                    using (Form window = new Form())
                    using (global::Briririx.Dmam.Dtm.DmamGui gui = new global::Briririx.Dmam.Dtm.DmamGui { Dock = DockStyle.Fill })
                    using (Timer closer = new Timer { Interval = 100 })
                    {
                        // a message the DTM shows meanwhile is closed and fails the test
                        closer.Tick += delegate
                        {
                            foreach (Form other in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f != window).ToArray())
                            {
                                FieldInfo text = other.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                                shown = other.Text + ": " + (text == null ? null : text.GetValue(other));
                                other.Close();
                            }
                        };
                        closer.Start();
                        window.Controls.Add(gui);
                        window.Show();
                        Assert.True(gui.Init(dtm, Call("SnapshotExplorerGui")));
                        // The explorer GUI and its parts are reached through non-public fields.
                        // The segment task item's text carries the snapshot count in parentheses,
                        // and it must read "(0)" before any import.
                        var explorerGui = gui.Controls.OfType<global::Briririx.Adm.Gui.SnapshotExplorer.SnapshotExplorerGui>().Single();
                        TaskItem segment = (TaskItem)Field(explorerGui, "taskItemSegment1");
                        object explorer = Field(explorerGui, "snapshotExplorer");
                        Assert.True(AlvatecTestSetup.WaitFor(() => segment.Text.Contains("(0)"), 20000), segment.Text);
                        // The dialog is never shown. Its FileName is set, and the explorer's
                        // non-public Closed handler is invoked with an OK result, as a user
                        // picking the file would.
                        OpenFileDialog dialog = (OpenFileDialog)Field(explorer, "openFileDialog");
                        for (int i = 0; i < files.Length; i++)
                        {
                            dialog.FileName = files[i];
                            explorer.GetType().GetMethod("OpenFileDialog_Closed", BindingFlags.NonPublic | BindingFlags.Instance)
                                .Invoke(explorer, new object[] { null, new PrireLin.Components.GUI.ShellControls.ModalDialogFramework.CommonDialogClosedEventArgs(dialog, DialogResult.OK) });
                            // After import i the count must read i + 1: "(1)" after the first file
                            // and "(2)" after the second. The failure message adds any message
                            // text captured.
                            Assert.True(AlvatecTestSetup.WaitFor(() => segment.Text.Contains("(" + (i + 1) + ")"), 20000), segment.Text + " " + shown);
                        }
                        Assert.Null(shown);
                        Assert.True(gui.PrepareToRelease());
                    }
                });
            }
            finally
            {
                // Removes both files even if the DTM run threw.
                foreach (string file in files)
                    File.Delete(file);
            }
        }

        [Fact]
        public void AnOldProjectLoadsThroughThePersistenceConverter()
        {
            // Only Environment is called and no InitNew, so the DTM's whole state comes from Load.
            Frame frame = new Frame();
            global::Briririx.Dmam.Dtm.Dmam dtm = new global::Briririx.Dmam.Dtm.Dmam();
            Assert.True(dtm.Environment("Tests_DP", frame));
            try
            {
                // Three bytes that are not a project make Load return false and report exactly one
                // error through the frame.
                Assert.False(dtm.Load(new MemoryStream(new byte[] { 1, 2, 3 })));
                Assert.Single(frame.Errors);
                // Loads the ADM project stream built by Adm.DtmTests. The error count staying at
                // one shows this load reported nothing. Its tag ADM-1 must then appear in the
                // parameters document.
                Assert.True(dtm.Load(global::Suite.Tests.Adm.DtmTests.Adm1Project()));
                Assert.Single(frame.Errors);
                Assert.Contains("tag=\"ADM-1\"", dtm.GetParameters(""));
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
            }
        }

        /// <summary>
        /// Reads a non-public instance field by name from owner's runtime type. GetField does not
        /// return private fields declared on base classes, and a name it cannot find gives null and
        /// so a NullReferenceException.
        /// </summary>
        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }
    }
}
