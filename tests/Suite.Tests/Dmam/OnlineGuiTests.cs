/*
 * Opens the online GUI of a device DTM that has no parent channel, on a dedicated STA thread. On
 * that thread a WinForms timer answers the modal fieldbus-type dialog by clicking the FOUNDATION
 * fieldbus H1 button. After letting messages run for about half a second, it reads by reflection
 * whether the session's snapshot marks the expert system as licensed. It also collects every text
 * in the fieldbus-type combo box, then releases GUI and DTM. Results come back through captured
 * locals and are asserted on the test thread after Join, so a hang shows as the Join timeout.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Jigfdt.Fdt100;
using Xunit;

namespace Suite.Tests.Dmam
{
    /// <summary>
    /// The frame opens the DM-AM's Online Parameterization: the online GUI (055) on the device
    /// model's online GUI port (051, on 010's monitoring port), whose activation starts the
    /// session's monitoring loop (the licensing server refuses the expert system's licence); closing
    /// the GUI stops the loop and deactivates the port, and the DTM's release ends.
    /// </summary>
    public class OnlineGuiTests
    {
        /// <summary>
        /// Accepts every DTM callback and discards it, because this test checks state through
        /// reflection instead.
        /// </summary>
        private sealed class Frame : IFdtContainer, IDtmEvents
        {
            public void OnErrorMessage(string systemTag, string errorMessage) { }
            public void OnUploadFinished(string systemTag, string invokeId, bool success) { }
            public void OnDownloadFinished(string systemTag, string invokeId, bool success) { }
            public void OnInvokedFunctionFinished(string systemTag, string invokeId, bool success) { }
        }

        /// <summary>
        /// Joins a control's text with the texts of all its descendants, depth first. For a control
        /// "A" with one child "B" and no grandchildren: TextsOf(B) gives "B|", so TextsOf(A) gives
        /// "A|B|".
        /// </summary>
        private static string TextsOf(Control control)
        {
            return control.Text + "|" + string.Join("|", control.Controls.Cast<Control>().Select(TextsOf));
        }

        /// <summary>
        /// Yields every descendant of control in pre-order, each control before its own children,
        /// but not control itself. HistoryExportTests uses it as well.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<Control> ControlsOf(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(ControlsOf(c)));
        }

        [Fact]
        public void TheFrameOpensTheOnlineGuiWithTheSessionsValuesAndItsReleaseEnds()
        {
            string fieldbusType = null;
            bool? licensed = null;
            bool released = false;
            Exception failed = null;
            Thread frame = new Thread(() =>
            {
                try
                {
                    global::Briririx.Dmam.Dtm.Dmam dtm = new global::Briririx.Dmam.Dtm.Dmam();
                    Assert.True(dtm.Environment("Tests_OG", new Frame()));
                    Assert.True(dtm.InitNew("DM_AMMain.GenericFDTMain"));
                    using (global::Briririx.Dmam.Dtm.DmamGui gui = new global::Briririx.Dmam.Dtm.DmamGui())
                    using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 })
                    {
                        // the fieldbus type dialog (the device's RAW_DATA.FIELDBUS_TYPE_ADJUSTED not read: false) offers the types: the user clicks one
                        closer.Tick += delegate
                        {
                            // Single requires exactly one visible button with that text in each
                            // visible modal form.
                            foreach (Form window in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToArray())
                                ControlsOf(window).OfType<Button>().Single(b => b.Visible && b.Text == "FOUNDATION fieldbus H1").PerformClick();
                        };
                        closer.Start();
                        Assert.True(gui.Init(dtm, "<FDT><FunctionCall functionId=\"OnlineGui\" /></FDT>"));
                        global::Briririx.Dmam.Gui.Online.OnlineGui online = Assert.Single(gui.Controls.OfType<global::Briririx.Dmam.Gui.Online.OnlineGui>());
                        // 25 rounds of DoEvents and a 20 ms sleep, about half a second, let the
                        // GUI handle its queued messages.
                        for (int i = 0; i < 25; i++)
                        {
                            Application.DoEvents();
                            Thread.Sleep(20);
                        }
                        // the port's activation asked the licensing server for the expert system's licence: refused
                        var application = (global::BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.DeviceApplication)typeof(global::CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy.DTMTransparentProxyBase)
                            .GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dtm);
                        // The session is the data object container of the device model's OnlineGui
                        // port.
                        var session = (global::Briririx.Adm.DeviceModel.SnapshotSessionBase)((global::PrireLin.Frameworks.BaseModules.DataAccessServerOnlinePortBase)application.GetModule("DeviceModel").GetPort("OnlineGui")).SessionDataObjectContainer;
                        // If no online device model appears within 20000 ms, licensed stays null,
                        // which Assert.False rejects.
                        if (global::Suite.Tests.Alvatec.AlvatecTestSetup.WaitFor(() => session.SystemOnlineDeviceModel != null, 20000))
                            licensed = session.Snapshot.ExpertSystemLicensed;
                        // the settings page shows the session's fieldbus type (Management.C_FIELDBUS_TYPE)
                        fieldbusType = TextsOf((Control)typeof(global::Briririx.Dmam.Gui.Online.OnlineGui)
                            .GetField("comboboxFieldbusType", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(online));
                        Assert.True(gui.PrepareToRelease());
                    }
                    // Recorded instead of asserted here, so the outcome of the release is checked
                    // on the test thread.
                    released = dtm.ReleaseDtm();
                }
                catch (Exception exception)
                {
                    failed = exception;
                }
            });
            // STA is required for the WinForms GUI. IsBackground keeps a hung release from holding
            // the process open.
            frame.SetApartmentState(ApartmentState.STA);
            frame.IsBackground = true;
            frame.Start();
            Assert.True(frame.Join(120000), "the DTM's release hangs");
            Assert.Null(failed);
            // The combo box texts must include the type the timer clicked.
            Assert.Contains("FOUNDATION fieldbus H1", fieldbusType);
            Assert.False(licensed);
            Assert.True(released);
        }
    }
}
