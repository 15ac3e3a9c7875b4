/*
 * Runs a surge protector status report end to end. It writes the test server's port into the
 * settings key, writes a server configuration with two ports and one ADM on each, and marks only
 * the ADM at address 11 on COM6 as attached. It then starts the service, opens the DTM's Reports
 * GUI and clicks through the report wizard. A timer closes the "Configuration is different"
 * question whenever a message loop runs. The report is checked twice: first the data object's
 * segments and remarks, then the text lines of the document shown on the wizard's last page.
 * Cleanup releases the DTM, removes the attachment file and deletes the settings key.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ALVATEC;
using Briririx.Adm.Controls.ReportWizard;
using Briririx.DataTypes.Reports;
using Briririx.DataTypes.Snapshot;
using Briririx.Services;
using Jigfdt.Fdt100;
using Microsoft.Win32;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.AlvatecDtm
{
    /// <summary>
    /// The ALVATEC DTM (074) opens its reports GUI (078, with 001's report wizard) as an FDT frame
    /// asks for it, on the device model's ReportsGui port. The surge protector status report reads
    /// the server's configuration and asks each configured ADM over MODBUS (doModbus): each segment
    /// of an ADM the server stand-in does not reach is reported as not reachable; an attached ADM
    /// (stubs/AdmDevice) answers from its registers, so its monitored segment (its first) gets its
    /// status; the wizard's last page shows the report through its template.
    /// </summary>
    [Collection("Alvatec")]
    public class ReportsGuiTests
    {
        /// <summary>
        /// Has no members; Environment only needs some IFdtContainer.
        /// </summary>
        private sealed class Frame : IFdtContainer
        {
        }

        /// <summary>
        /// Searches depth first for a visible button with the given caption. The return ends only
        /// the current level, so the loop at an outer level goes on, and matching buttons in later
        /// branches are clicked too.
        /// </summary>
        private static void Click(Control parent, string text)
        {
            foreach (Control child in parent.Controls)
            {
                if (child is Button && child.Text == text && child.Visible)
                {
                    ((Button)child).PerformClick();
                    return;
                }
                Click(child, text);
            }
        }

        [Fact]
        public void TheSurgeProtectorReportTellsTheStatusOfAReachedAdmsSegmentAndOfEachSegmentOfAnAdmNotReached()
        {
            using (new AlvatecTestSetup())
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AlvatecConst.Registry.REGISTRY_SETTINGS_PATH))
                {
                    // Stores the test server's port as the string value IpPort under the settings
                    // key before the service starts.
                    key.SetValue("IpPort", AlvatecTestSetup.Port.ToString());
                }
                // The configuration has revision 2 and two ports. COM4 (P-NORTH) holds ADM-7 at
                // address 7 with segments S1 to S4. COM6 (P-EAST) holds ADM-E11 at address 11 with
                // segments E1 to E4.
                File.WriteAllText(Path.Combine(Path.GetTempPath(), "ALVATECService.config.xml"),
                    "<config><tagALVATEC>PLANT-R</tagALVATEC><nConfigRevision>2</nConfigRevision><pArrConfig><item><portHandle><name>COM4</name><tag>P-NORTH</tag></portHandle>" +
                    "<dmaHandle><dmaAddress>7</dmaAddress><tag>ADM-7</tag><tagSeg1>S1</tagSeg1><tagSeg2>S2</tagSeg2><tagSeg3>S3</tagSeg3><tagSeg4>S4</tagSeg4></dmaHandle></item>" +
                    "<item><portHandle><name>COM6</name><tag>P-EAST</tag></portHandle><dmaHandle><dmaAddress>11</dmaAddress><tag>ADM-E11</tag><tagSeg1>E1</tagSeg1><tagSeg2>E2</tagSeg2><tagSeg3>E3</tagSeg3><tagSeg4>E4</tagSeg4></dmaHandle></item></pArrConfig></config>");
                string attached = Path.Combine(Path.GetTempPath(), "AdmDevice.attached");
                // Only address 11 on COM6 is attached. ADM-7 is therefore not reached, and its
                // four segments give the "ADM not reachable" rows asserted below.
                File.WriteAllText(attached, "COM6:11\n");
                new AlvatecServiceCtrl().Start();
                Assert.True(AlvatecTestSetup.WaitForServer());
                global::Briririx.Alvatec.Dtm.Alvatec dtm = new global::Briririx.Alvatec.Dtm.Alvatec();
                Assert.True(dtm.Environment("Tests_1", new Frame()));
                Assert.True(dtm.InitNew("ALVATECCommMain.GenericFDTMain"));
                try
                {
                    using (global::Briririx.Alvatec.Dtm.AlvatecGui gui = new global::Briririx.Alvatec.Dtm.AlvatecGui())
                    using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 })
                    {
                        // the configuration question: closed (its modal loop runs this timer)
                        closer.Tick += delegate
                        {
                            // ToArray copies the matching forms first, because closing a form
                            // changes Application.OpenForms while it is being enumerated.
                            foreach (Form window in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Text == "Configuration is different").ToArray())
                                window.Close();
                        };
                        closer.Start();
                        // The timer is started before Init, so it is already ticking if the
                        // question opens during Init.
                        Assert.True(gui.Init(dtm, "<FDT><FunctionCall functionId=\"Reports\" /></FDT>"));
                        global::Briririx.Alvatec.ReportsGui.AlvatecReportsGui reports = gui.Controls.OfType<global::Briririx.Alvatec.ReportsGui.AlvatecReportsGui>().Single();
                        ReportWizard reportWizard = AlvatecTestSetup.Field<ReportWizard>(reports, "reportWizard");
                        Wizard wizard = AlvatecTestSetup.Field<Wizard>(reportWizard, "wizard");
                        SimpleReportViewer viewer = AlvatecTestSetup.Field<SimpleReportViewer>(reportWizard, "simpleReportViewer");
                        Assert.True(AlvatecTestSetup.WaitFor(() => reports.GuiManager.SessionState.HasFlag(global::PrireLin.Frameworks.GUIBase.SessionState.DataAccessStarted), 20000), "the reports GUI never connects");
                        // One Next click leaves the start page; the loop then waits up to 60
                        // seconds for the viewer to hold a report, pumping messages meanwhile.
                        Click(wizard, "Next >");
                        DateTime end = DateTime.Now.AddSeconds(60);
                        while (viewer.Report == null)
                        {
                            Assert.True(DateTime.Now < end, "no report (wizard page: " + wizard.CurrentPage.Name + ")");
                            Application.DoEvents();
                            Thread.Sleep(20);
                        }
                        SurgeProtectorStatusData report = Assert.IsType<SurgeProtectorStatusData>(viewer.Report);
                        // Segments come in configuration order: all four of ADM-7's, then only E1,
                        // the reached ADM's monitored first segment.
                        Assert.Equal(new[] { "S1", "S2", "S3", "S4", "E1" }, report.Segments.Select(s => s.Tag.Trim()));
                        // Each of ADM-7's segments carries the unreachable remark with that ADM's
                        // tag.
                        Assert.All(report.Segments.Take(4), s => Assert.Equal("ADM not reachable: ADM-7", s.TrunkAlarmRemark.ToString()));
                        // the ADM's registers as it starts: its trunk alarm and its nodes' coupler error alarms disabled, no coupler error
                        Assert.Equal(new object[] { STEQuality.Unknown, "Trunk alarm disabled", STEQuality.Good, "Coupler error alarm disabled" },
                            new object[] { report.Segments[4].TrunkAlarmQuality, report.Segments[4].TrunkAlarmRemark.ToString(), report.Segments[4].CouplerErrorQuality, report.Segments[4].CouplerErrorRemark.ToString() });
                        // Once the report exists, the wizard is expected to be on its show-report
                        // page.
                        Assert.Equal("page3ShowReport", wizard.CurrentPage.Name);
                        // the last page shows the report, from its template beside the device model's assembly
                        PerpetuumSoft.Reporting.DOM.Document shown = AlvatecTestSetup.Field<PerpetuumSoft.Reporting.View.ReportViewer>(
                            AlvatecTestSetup.Field<global::Briririx.Adm.Controls.Reporting.ReportViewer>(viewer, "reportViewer"), "perpetuumReportViewer").Document;
                        // Flattens every page into one array of text lines, so the checks below
                        // search the whole document.
                        string[] lines = shown.Pages.SelectMany(page => page).ToArray();
                        Assert.Contains("Tag: ALVATEC", lines);
                        // Exactly four lines, one per ADM-7 segment, show the unreachable status
                        // twice, separated by a slash.
                        Assert.Equal(4, lines.Count(line => line.EndsWith(": Bad ADM not reachable: ADM-7 / Bad ADM not reachable: ADM-7")));
                        Assert.Contains("ADM not reachable: <ADM Tag>: The specified ADM module cannot be found. Check whether it is connected to the diagnostic bus.", lines);
                        Assert.True(gui.PrepareToRelease());
                    }
                }
                finally
                {
                    // Release, file removal and key deletion run even after a failed assertion;
                    // with false, DeleteSubKeyTree does not throw when the key is already gone.
                    Assert.True(dtm.ReleaseDtm());
                    File.Delete(attached);
                    Registry.CurrentUser.DeleteSubKeyTree(AlvatecConst.Registry.REGISTRY_SETTINGS_PATH, false);
                }
            }
        }
    }
}
