using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ALVATEC;
using Briririx.Adm.Controls.ReportWizard;
using Briririx.DataTypes.Reports;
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
    /// the server's configuration and asks each configured ADM over MODBUS (doModbus); the server
    /// stand-in reaches none, so each segment of the ADM is reported as not reachable; the wizard's
    /// last page shows the report through its template.
    /// </summary>
    [Collection("Alvatec")]
    public class ReportsGuiTests
    {
        private sealed class Frame : IFdtContainer
        {
        }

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
        public void TheSurgeProtectorReportTellsOfEachSegmentOfAnAdmNotReached()
        {
            using (new AlvatecTestSetup())
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AlvatecConst.Registry.REGISTRY_SETTINGS_PATH))
                {
                    key.SetValue("IpPort", AlvatecTestSetup.Port.ToString());
                }
                File.WriteAllText(Path.Combine(Path.GetTempPath(), "ALVATECService.config.xml"),
                    "<config><tagALVATEC>PLANT-R</tagALVATEC><nConfigRevision>2</nConfigRevision><pArrConfig><item><portHandle><name>COM4</name><tag>P-NORTH</tag></portHandle>" +
                    "<dmaHandle><dmaAddress>7</dmaAddress><tag>ADM-7</tag><tagSeg1>S1</tagSeg1><tagSeg2>S2</tagSeg2><tagSeg3>S3</tagSeg3><tagSeg4>S4</tagSeg4></dmaHandle></item></pArrConfig></config>");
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
                            foreach (Form window in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Text == "Configuration is different").ToArray())
                                window.Close();
                        };
                        closer.Start();
                        Assert.True(gui.Init(dtm, "<FDT><FunctionCall functionId=\"Reports\" /></FDT>"));
                        global::Briririx.Alvatec.ReportsGui.AlvatecReportsGui reports = gui.Controls.OfType<global::Briririx.Alvatec.ReportsGui.AlvatecReportsGui>().Single();
                        ReportWizard reportWizard = AlvatecTestSetup.Field<ReportWizard>(reports, "reportWizard");
                        Wizard wizard = AlvatecTestSetup.Field<Wizard>(reportWizard, "wizard");
                        SimpleReportViewer viewer = AlvatecTestSetup.Field<SimpleReportViewer>(reportWizard, "simpleReportViewer");
                        Assert.True(AlvatecTestSetup.WaitFor(() => reports.GuiManager.SessionState.HasFlag(global::PrireLin.Frameworks.GUIBase.SessionState.DataAccessStarted), 20000), "the reports GUI never connects");
                        Click(wizard, "Next >");
                        DateTime end = DateTime.Now.AddSeconds(60);
                        while (viewer.Report == null)
                        {
                            Assert.True(DateTime.Now < end, "no report (wizard page: " + wizard.CurrentPage.Name + ")");
                            Application.DoEvents();
                            Thread.Sleep(20);
                        }
                        SurgeProtectorStatusData report = Assert.IsType<SurgeProtectorStatusData>(viewer.Report);
                        Assert.Equal(new[] { "S1", "S2", "S3", "S4" }, report.Segments.Select(s => s.Tag.Trim()));
                        Assert.All(report.Segments, s => Assert.Equal("ADM not reachable: ADM-7", s.TrunkAlarmRemark.ToString()));
                        Assert.Equal("page3ShowReport", wizard.CurrentPage.Name);
                        // the last page shows the report, from its template beside the device model's assembly
                        PerpetuumSoft.Reporting.DOM.Document shown = AlvatecTestSetup.Field<PerpetuumSoft.Reporting.View.ReportViewer>(
                            AlvatecTestSetup.Field<global::Briririx.Adm.Controls.Reporting.ReportViewer>(viewer, "reportViewer"), "perpetuumReportViewer").Document;
                        string[] lines = shown.Pages.SelectMany(page => page).ToArray();
                        Assert.Contains("Tag: ALVATEC", lines);
                        Assert.Equal(4, lines.Count(line => line.EndsWith(": Bad ADM not reachable: ADM-7 / Bad ADM not reachable: ADM-7")));
                        Assert.Contains("ADM not reachable: <ADM Tag>: The specified ADM module cannot be found. Check whether it is connected to the diagnostic bus.", lines);
                        Assert.True(gui.PrepareToRelease());
                    }
                }
                finally
                {
                    Assert.True(dtm.ReleaseDtm());
                    Registry.CurrentUser.DeleteSubKeyTree(AlvatecConst.Registry.REGISTRY_SETTINGS_PATH, false);
                }
            }
        }
    }
}
