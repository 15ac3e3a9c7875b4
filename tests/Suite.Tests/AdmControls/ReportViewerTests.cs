/*
 * Tests the report viewer with a template written into a fresh temporary directory that is removed
 * afterwards. One test shows and exports a report and checks the RTF for the filled-in
 * placeholders. The other calls the private precompile thread body directly with a missing
 * template.
 */
using System.Collections.Generic;
using System.IO;
using Briririx.DataTypes.Reports;
using Xunit;

namespace Suite.Tests.AdmControls
{
    public class ReportViewerTests
    {
        /// <summary>
        /// Report args with a single template, "Summary", read from "Summary.rst"; ToString gives
        /// the text the report shows in place of [Default].
        /// </summary>
        private class Args : ReportArgsBase
        {
            public Args() : base(null) { }

            public override IList<ReportTemplate> ReportTemplates
            {
                get { return new[] { new ReportTemplate("Summary", "Summary.rst") }; }
            }

            public override string ToString() { return "segment 7"; }
        }

        [Fact]
        public void AReportIsShownFromItsTemplateWithTheArgsAndPaperAndExportedAsRtf()
        {
            // A new Guid in "N" format keeps parallel or repeated runs from sharing a directory.
            string dir = Path.Combine(Path.GetTempPath(), "ReportViewerTests-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                File.WriteAllLines(Path.Combine(dir, "Summary.rst"), new[] { "Report of [Default]", "Paper: [PaperKind]" });
                using (var viewer = new global::Briririx.Adm.Controls.Reporting.ReportViewer())
                {
                    viewer.ShowReport(new Args(), "Summary", dir);
                    Assert.True(viewer.ReportActive);
                    Assert.Equal(1, viewer.PageCount);

                    string rtf = Path.Combine(dir, "out.rtf");
                    viewer.ExportReportToRtf(rtf);
                    string text = File.ReadAllText(rtf);
                    // As asserted, [Default] becomes the args' ToString and [PaperKind] becomes
                    // Letter, and each line ends in an RTF paragraph mark.
                    Assert.Contains(@"Report of segment 7\par Paper: Letter\par", text);
                }
            }
            finally
            {
                // The recursive delete runs in finally, so the directory is removed even when an
                // assertion fails.
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void APrecompileThreadSkipsAMissingTemplateInsteadOfEndingTheProgram()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ReportViewerTests-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                File.WriteAllLines(Path.Combine(dir, "Summary.rst"), new[] { "Report of [Default]" });
                // the body of the precompile thread that PrecompileReportsInLowPrioThread starts
                typeof(global::Briririx.Adm.Controls.Reporting.ReportViewer).GetMethod("Target", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(null, new object[] { new object[] { new[] { Path.Combine(dir, "Missing.rst"), Path.Combine(dir, "Summary.rst") }, new System.Reflection.Assembly[0] } });
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
