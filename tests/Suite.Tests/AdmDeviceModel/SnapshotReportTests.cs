using Briririx.Adm.DeviceModel.Algorithms.Snapshot;
using Briririx.DataTypes.Snapshot;
using Briririx.DataTypes.Snapshot.DataStore;
using BrinoLin.Infrastructure.Localization;
using Xunit;

namespace Suite.Tests.AdmDeviceModel
{
    /// <summary>
    /// The ADM's snapshot report made from its monitoring entries: each sample rated against the
    /// limits it was taken with, the report by its worst value, the segment's frame counters summed
    /// over the entries across their wrap, all kept through the report's XML.
    /// </summary>
    public class SnapshotReportTests
    {
        [Fact]
        public void AValueBeyondItsLimitRatesTheReportAndTheCountersAddUpAcrossTheirWrap()
        {
            SnapshotEntry first = Entry(24, 65530, 4);
            SnapshotEntry second = Entry(33, 10, 12);

            AdmLoggingReport report = Report(first, second);
            report.Analyse(false, false, null, Resources());

            SnapshotDataStore reloaded = new SnapshotDataStore(
                (CTDMALoggingReport)SnapshotReader.Deserialize(SnapshotReader.Serialize(report.Snapshot.SerializableReport)).Item);
            Assert.Equal(STEQuality.OutOfSpec, reloaded.ReportResult);
            Assert.Equal(STEQuality.OutOfSpec, reloaded.Segment.D_H1_U.TotalQuality);
            Assert.Equal(2, reloaded.SampleCount);
            // CRC errors: 65530 -> 4 over the wrap (10), 4 -> 10 between the entries (6), 10 -> 12 (2)
            Assert.Equal(18u, reloaded.Segment.Statistics.D_H1_CRC_ERRORS);

            // a commissioning run counts out-of-specification values as maintenance required
            AdmLoggingReport ignoring = Report(Entry(24, 0, 0), Entry(33, 0, 0));
            ignoring.Analyse(true, false, null, Resources());
            Assert.Equal(STEQuality.MaintenanceRequired, ignoring.Snapshot.ReportResult);
        }

        private static AdmLoggingReport Report(params SnapshotEntry[] entries)
        {
            AdmLoggingReport report = new AdmLoggingReport(false, STEFieldbusModuleType.DMA, "4711", "1.0", "ADM-1", "1.0",
                new TopologyInformation(), 5, 0);
            report.Fill(entries);
            return report;
        }

        private static SnapshotEntry Entry(double trunkVoltage, ushort crcErrorsStart, ushort crcErrorsEnd)
        {
            SnapshotEntry entry = new SnapshotEntry(0);
            entry.Segment.D_H1_U.SetLimit(9, 32, 10, 30, 10, 30, 0, 35);
            entry.Segment.D_H1_U.Value = trunkVoltage;
            entry.Segment.D_H1_CRC_ERRORS_Start = crcErrorsStart;
            entry.Segment.D_H1_CRC_ERRORS_End = crcErrorsEnd;
            entry.Completed();
            return entry;
        }

        private static IResourceManager Resources()
        {
            CodiaResourceManager.RegisterDeviceType("Suite.Tests.AdmSnapshots", "1");
            return CodiaResourceManager.GetResourceManager("Suite.Tests.AdmSnapshots", "1");
        }
    }
}
