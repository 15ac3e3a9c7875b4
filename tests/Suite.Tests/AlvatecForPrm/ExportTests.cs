/*
 * Builds an ALVATEC project in memory from a three-line device path file, then starts and
 * initialises the DTM so that its resources are registered under the system tag "ExportTests_1".
 * It runs the three export builders into a fresh temporary folder. It then reads the files back to
 * check the MIMOSA segments and asset data, the report text in the PDF, and that a bitmap was
 * written. The finally block releases the DTM and deletes the folder whether or not an assertion
 * fails.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using BrinoLin.Infrastructure.Localization;
using Briririx.AlvatecForPrm.ProjectBuilder.Builder;
using Briririx.AlvatecForPrm.ProjectBuilder.Data;
using Briririx.AlvatecForPrm.ProjectBuilder.Devices;
using Briririx.AlvatecForPrm.ProjectBuilder.Parser;
using Briririx.Shared.Gui.ProjectBuilder.Builder;
using Briririx.Shared.Gui.ProjectBuilder.Builder.PF;
using Briririx.Shared.Gui.ProjectBuilder.Data;
using Briririx.Shared.Gui.ProjectBuilder.Devices;
using Jigfdt.Fdt100;
using Xunit;

namespace Suite.Tests.AlvatecForPrm
{
    using ALVATEC = global::Briririx.Shared.Gui.ProjectBuilder.Data.ALVATEC;

    /// <summary>
    /// Export for PRM: a project built from a device path file, with the resources the DTM
    /// registers, gives the MIMOSA device file (from the embedded template), the PDF report (from
    /// the embedded report template, through the reporting stand-in) and the ADM bitmap.
    /// </summary>
    public class ExportTests
    {
        /// <summary>
        /// An empty frame is enough because this test relies on no DTM callback.
        /// </summary>
        private sealed class Frame : IFdtContainer
        {
        }

        [Fact]
        public void AProjectIsExportedAsMimosaFilePdfReportAndAdmBitmap()
        {
            // A GUID in "N" format makes the folder name unique on each run, so leftover folders
            // or parallel runs cannot collide.
            string folder = Path.Combine(Path.GetTempPath(), "prm-export-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "devicepath.txt");
            // Three device lines of project PRJ1: two on 10234 with 1 and 2, and one on 10631 with
            // 3; the MIMOSA asserts below expect one ADM segment for each of 10234 and 10631.
            File.WriteAllText(file, "FCS,PRJ1,0102,10234,1,IOM=ALF111\nFCS,PRJ1,0102,10234,2,IOM=ALF111\nFCS,PRJ1,0102,10631,3,IOM=ALF111\n");
            bool unsupported, multipleProjects;
            DevicePathParser parser = new DevicePathParser(file);
            // The parser's two out flags are not checked by this test.
            parser.ReadDevicePathFromFile(out unsupported, out multipleProjects);
            // The delegate turns each device's data into a device object; the "as" cast yields
            // null when that object does not implement IDevice.
            ALVATEC alvatec = new AlvatecPrm("ALV1", (data, segment) => Device.GetWelbetorDevice(data) as IDevice);
            alvatec.Packing = EnumPacking.FourNodes;
            foreach (Device device in parser.GetDevices())
                device.AddToALVATECSystem(ref alvatec);
            // Only segments that carry a device are activated; with the three lines above this
            // gives the "Active FF-H1 segments: 3" checked in the PDF.
            foreach (Segment segment in alvatec.GetSegments(false).Where(s => s.Device != null))
                segment.Active = true;

            global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrm dtm = new global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrm();
            Assert.True(dtm.Environment("ExportTests_1", new Frame()));
            Assert.True(dtm.InitNew("ZalraTix.AlvatecForPrm"));
            try
            {
                // The resource manager is looked up by the DTM type's full name and the same
                // system tag given to Environment, so this lookup has to follow the DTM's setup
                // with that tag.
                IResourceManager resources = CodiaResourceManager.GetResourceManager(typeof(global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrm).FullName, "ExportTests_1");

                // the builders as the PRM export dialog collects and runs them
                FileInfo template = resources.SaveResourceToTempFolder("AlvatecForPrm.OfflineGui.EmbeddedFiles", "PrmReport.rst");
                BuilderCollection builders = new BuilderCollection(
                    new MimosaBuilder(alvatec, resources),
                    new ReportBuilder(alvatec, resources, template),
                    new AdmBitmapBuilder(alvatec, resources));
                // CheckFileExists must be false on the empty folder and true once Execute has
                // written the files.
                Assert.False(builders.CheckFileExists(folder));
                builders.Execute(folder, false);
                Assert.True(builders.CheckFileExists(folder));

                XmlDocument mimosa = new XmlDocument();
                mimosa.Load(Path.Combine(folder, "ADM_devices_mimosa.xml"));
                XmlNamespaceManager ns = new XmlNamespaceManager(mimosa.NameTable);
                // XPath names without a prefix match only elements in no namespace, so a prefix is
                // bound to the root element's namespace for the queries below.
                ns.AddNamespace("ns", mimosa.DocumentElement.NamespaceURI);
                // Order matters: first the ALVATEC system, then each port followed by its ADM,
                // that is port 00 with ADM 10234 and port 01 with ADM 10631.
                Assert.Equal(new[] { "ALVATEC_ALV1", "ALVATEC_PORT_0102-00", "ADM_0102-10234", "ALVATEC_PORT_0102-01", "ADM_0102-10631" },
                    mimosa.SelectNodes("/ns:*/ns:segment", ns).Cast<XmlElement>().Select(e => e.GetAttribute("user_tag_ident")));
                // No attribute may still hold the literal "$template$" text, so every template
                // placeholder must have been filled.
                Assert.Empty(mimosa.SelectNodes("//*[@*='$template$']"));
                // The third segment's asset sits on its ADM's segment and carries its device path and PRM id (segment 3 of the ADM with PRM id 1001).
                XmlElement admSegment = (XmlElement)mimosa.SelectSingleNode("/ns:*/ns:segment[@user_tag_ident='ADM_0102-10631']", ns);
                // Asset 2002 is tied to the ADM segment by comparing the two segment_id values.
                Assert.Equal(admSegment.GetAttribute("segment_id"), ((XmlElement)mimosa.SelectSingleNode("/ns:*/ns:asset_on_segment[@asset_id='2002']", ns)).GetAttribute("segment_id"));
                // The ac_type_code values 1, 4 and 6 are paired in order with the three expected
                // data values.
                Assert.Equal(new[] { "HD2-DM-A_0102-10631-3", "PRJ1-0102-10631-3", "3001" },
                    new[] { "1", "4", "6" }.Select(code => ((XmlElement)mimosa.SelectSingleNode("/ns:*/ns:asset_chr_data[@asset_id='2002' and @ac_type_code='" + code + "']", ns)).GetAttribute("data_value")));

                // The PDF is read as text and matched against literal text-showing operations, so
                // these checks rely on the report text being written uncompressed.
                string pdf = File.ReadAllText(Path.Combine(folder, "Report.pdf"));
                Assert.StartsWith("%PDF-", pdf);
                Assert.Contains("(ALVATEC: ALV1) Tj", pdf);
                Assert.Contains("(Active FF-H1 segments: 3) Tj", pdf);

                // The Bitmap constructor fails on a file that is not a readable image; disposing
                // it releases the file before the folder is deleted.
                using (Bitmap bitmap = new Bitmap(Path.Combine(folder, "ADMBitmap.bmp")))
                    Assert.True(bitmap.Width > 0);
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
                // The recursive delete removes the exported files along with the device path file.
                Directory.Delete(folder, true);
            }
        }
    }
}
