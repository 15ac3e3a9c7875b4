/*
 * Tests the report argument classes for relay output, snapshot and failure margin reports: their
 * templates, the data they read and the oscilloscope images they draw. The snapshot XML has four
 * field devices whose records come from OscilloscopeAnalysisTests, escaped into each device's
 * elements. The image tests look for blue marker pixels near expected x positions, and for
 * shading.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Security;
using BrinoLin.Infrastructure.Localization;
using Briririx.DataTypes.Fdh1;
using Briririx.DataTypes.RelayOutputReport;
using Briririx.Services.Fdh1;
using Briririx.Services.Snapshot;
using Xunit;

namespace Suite.Tests.Briririx
{
    public class ReportArgsTests
    {
        private const string Ns = "http://www.welvonia.com/2005/DMALoggingBase.xsd";

        // 4 ms every 0.01 ms: pulses from 0.64 to 0.96 ms and from 3.52 to 3.84 ms
        private static readonly string LongRecord = OscilloscopeAnalysisTests.Record(0.01,
            Enumerable.Range(0, 401).Select(i => i >= 64 && i < 96 || i >= 352 && i < 384 ? 0.5 : -0.5).ToArray());

        // 0.29 ms: a pulse from 0.1 to 0.2 ms
        private static readonly string ShortRecord = OscilloscopeAnalysisTests.Record(0.01, OscilloscopeAnalysisTests.Pulse(10, 10, 10));

        /// <summary>
        /// Three equal samples with no edge at all; it is device 1's start record and device 3's
        /// only record.
        /// </summary>
        private static readonly string FlatRecord = OscilloscopeAnalysisTests.Record(0.01, 0.1, 0.1, 0.1);

        private static IResourceManager Resources()
        {
            CodiaResourceManager.RegisterDeviceType("Suite.Tests.Reports", "1");
            return CodiaResourceManager.GetResourceManager("Suite.Tests.Reports", "1");
        }

        private static string Device(int address, string record, string start, string end)
        {
            // SecurityElement.Escape stores each record's markup as text inside its element rather
            // than as child elements; an empty string leaves an empty element.
            return "<Fielddevice Address=\"" + address + "\">" +
                "<OsciRecord>" + SecurityElement.Escape(record) + "</OsciRecord>" +
                "<OsciRecordStart>" + SecurityElement.Escape(start) + "</OsciRecordStart>" +
                "<OsciRecordEnd>" + SecurityElement.Escape(end) + "</OsciRecordEnd>" +
                "</Fielddevice>";
        }

        // device 0 (address 20): records for start and full; device 1 (21): a flat start, full record, no end;
        // device 2 (22): no records; device 3 (23): only a flat full record
        private static string Snapshot()
        {
            return "<DMALoggingRoot xmlns=\"" + Ns + "\">" +
                "<Snapshot Id=\"" + Guid.NewGuid() + "\" Revision=\"2\" StartTime=\"2020-03-01T10:00:00Z\" SampleCount=\"1\">" +
                "<Device ModuleType=\"BRIRIRIX\" SerialNumber=\"SN-1\" SWRevision=\"2.1\" DTMRevision=\"1.0\" />" +
                "<SegmentData Nr=\"1\" TAG=\"FF-Seg-1\"><Nodes>" +
                Device(20, LongRecord, ShortRecord, "") + Device(21, LongRecord, FlatRecord, "") +
                Device(22, "", "", "") + Device(23, FlatRecord, "", "") +
                "</Nodes></SegmentData>" +
                "</Snapshot></DMALoggingRoot>";
        }

        // markers are blue lines over the whole height; y = 5 is clear of the signal and the texts
        private static bool MarkerAt(Bitmap image, int x)
        {
            // Checks x - 1, x and x + 1 on row 5, allowing one pixel of rounding; only exact
            // Color.Blue counts.
            return Enumerable.Range(x - 1, 3).Any(px => image.GetPixel(px, 5).ToArgb() == Color.Blue.ToArgb());
        }

        [Fact]
        public void RelayOutputReportIsShownWithItsTemplate()
        {
            var report = new ROReport { Id = Guid.NewGuid().ToString() };

            var args = new ROReportArgs(Resources(), report);

            Assert.Equal("RelayOutput.rst", args.DefaultReportTemplate.FileName);
            Assert.Same(report, args.RorReader.Report);
            Assert.Contains(typeof(ROReportArgs).Assembly, args.ReferencedAssemblies);
        }

        [Fact]
        public void SnapshotReportGivesTheSnapshotItsTemplatesAndOscilloscopeImages()
        {
            var args = new SnapshotReportArgs(Resources(), Snapshot());

            // Template order is checked too: Detailed first, then Compact.
            Assert.Equal(new[] { "Detailed", "Compact" }, args.ReportTemplates.Select(t => t.Name));
            Assert.Equal("Detailed.rst", args.DefaultReportTemplate.FileName);
            Assert.Contains("Legend.rst", args.RequiredSubReports.Select(t => t.FileName));
            Assert.Equal("FF-Seg-1", args.Segment.Tag);
            // 6.5 by 3 gives 1950 by 900 pixels, that is, 300 pixels per unit.
            using (Bitmap image = args.OsciImageComplete(6.5, 3, args.Segment.GetDevice(0)))
                Assert.Equal(new Size(1950, 900), image.Size);
        }

        [Fact]
        public void FailureMarginReportIsReadFromItsDocumentWithTheSnapshotInIt()
        {
            string document = Fdh1FailureMarginReport.Serialize(new Fdh1FailureMarginReport { Snapshot = Snapshot() });

            var args = new FailureMarginReportArgs(Resources(), document);

            Assert.Equal("FailureMargin.rst", Assert.Single(args.ReportTemplates).FileName);
            Assert.Equal("FF-Seg-1", args.Segment.Tag);
            // A document without the failure margin report's root is refused with
            // InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => new FailureMarginReportArgs(Resources(), "<Other />"));
        }

        [Fact]
        public void StartImagePrefersTheStartRecord_ElseTheFirst128msOfTheWholeRecord()
        {
            var args = new SnapshotReportArgs(Resources(), Snapshot());

            // start record over the whole width: 0.29 ms rounded up to 0.03 ms a division, edges 0.1 and 0.2 ms
            // at x = 200 and 400
            using (Bitmap image = args.OsciImageStart(2, 0.5, args.Segment.GetDevice(0)))
            {
                // A width of 2 gives 600 pixels spanning 0.3 ms, 2000 pixels per ms: 0.1 ms lands
                // at 200, 0.2 ms at 400, and 300 lies inside the pulse.
                Assert.True(MarkerAt(image, 200));
                Assert.True(MarkerAt(image, 400));
                Assert.False(MarkerAt(image, 300));
            }
            // flat start record: 0 to 1.28 ms of the whole record, edges 0.64 and 0.96 ms at x = 300 and 450
            using (Bitmap image = args.OsciImageStart(2, 0.5, args.Segment.GetDevice(1)))
            {
                // 1.28 ms over 600 pixels is 468.75 pixels per ms: 0.64 ms lands at 300, 0.96 ms
                // at 450, and 150 (0.32 ms) is still on the low level.
                Assert.True(MarkerAt(image, 300));
                Assert.True(MarkerAt(image, 450));
                Assert.False(MarkerAt(image, 150));
            }
        }

        [Fact]
        public void EndImageWithoutEndRecordShowsTheLast064msOfTheWholeRecord()
        {
            var args = new SnapshotReportArgs(Resources(), Snapshot());

            // 3.36 to 4 ms: edges 3.52 and 3.84 ms at x = 150 and 450
            using (Bitmap image = args.OsciImageEnd(2, 0.5, args.Segment.GetDevice(1)))
            {
                // 0.64 ms over 600 pixels is 937.5 pixels per ms: 3.52 ms is 0.16 ms in, at 150;
                // 3.84 ms is 0.48 ms in, at 450.
                Assert.True(MarkerAt(image, 150));
                Assert.True(MarkerAt(image, 450));
                Assert.False(MarkerAt(image, 300));
            }
        }

        [Fact]
        public void CompleteImageShowsTheTelegramNotTheMarkers()
        {
            var args = new SnapshotReportArgs(Resources(), Snapshot());

            // the whole 4 ms over 400 pixels: the telegram from 0.64 to 3.84 ms is shaded
            using (Bitmap image = args.OsciImageComplete(400 / 300.0, 0.5, args.Segment.GetDevice(0)))
            {
                // 400 pixels over 4 ms is 100 per ms: the first edge would be at x 64 but has no
                // marker; x 30 (0.3 ms) lies before the telegram and stays white, while x 210 (2.1
                // ms) lies inside it and is shaded.
                Assert.False(MarkerAt(image, 64));
                Assert.Equal(Color.White.ToArgb(), image.GetPixel(30, 5).ToArgb());
                Assert.NotEqual(Color.White.ToArgb(), image.GetPixel(210, 5).ToArgb());
            }
        }

        [Fact]
        public void DeviceWithoutUsableRecordHasNoImages()
        {
            var args = new SnapshotReportArgs(Resources(), Snapshot());

            // Device 2 has no records and device 3 only a flat one, so each image method returns
            // null for both.
            foreach (int device in new[] { 2, 3 })
            {
                Assert.Null(args.OsciImageComplete(2, 0.5, args.Segment.GetDevice(device)));
                Assert.Null(args.OsciImageStart(2, 0.5, args.Segment.GetDevice(device)));
                Assert.Null(args.OsciImageEnd(2, 0.5, args.Segment.GetDevice(device)));
            }
        }
    }
}
