using Briririx.Adm.DeviceModel.Algorithms.Commissioning;
using Briririx.DataTypes.RelayOutputReport;
using Briririx.DataTypes.Snapshot;
using Briririx.DataTypes.Snapshot.DataStore;
using PrireLin.Infrastructure.Helper;
using Xunit;

namespace Suite.Tests.AdmDeviceModel
{
    /// <summary>
    /// The relay output report of a commissioning run: one DIP switch byte covering the worst limits
    /// of all commissioned segments, kept as the snapshot store's relay output document.
    /// </summary>
    public class RelayOutputReportTests
    {
        [Fact]
        public void TheDipSwitchesCoverTheWorstLimitsOfAllSegments()
        {
            RelayOutputReportWriter writer = new RelayOutputReportWriter();
            writer.SetSegment(CommissionedSegment(1, 650, 1050, 80, 2.0));
            writer.SetSegment(CommissionedSegment(2, 520, 1150, 40, 3.0));
            writer.GenerateDipSwitchesSettings();

            // FF 0x00, not redundant 0x40, 500..1200 mV 0x20, 100 mV noise 0x08, 3200 ns jitter 0x01
            Assert.Equal(0x69, writer.RelayOutputReport.SegmentData.DipSwitches);
            Assert.Equal(STELimitSignalLevel.From500To1200, writer.RelayOutputReport.SegmentData.LimitSignalLevel);

            ExtendedXmlDocument document = new ExtendedXmlDocument(RelayOutputReportReader.Serialize(writer.SerializableReport));
            Assert.Equal("105", document.SelectSingleNode("default:RelayOutputContainer/default:RelayOutputReport/default:SegmentData/@DipSwitches").Value);
        }

        private static SnapshotDataStore CommissionedSegment(int number, double signalLow, double signalHigh, double noise, double jitter)
        {
            SnapshotDataStore store = new SnapshotDataStore();
            store.IsCommissioningRun = true;
            store.Segment.Nr = number.ToString();
            store.Segment.TAG = "SEG-" + number;
            store.Quality.D_H1_SIGNAL_LEVEL_MIN.Item = new CTComplexQualityLimits { MaintenanceLo = signalLow };
            store.Quality.D_H1_SIGNAL_LEVEL_MAX.Item = new CTComplexQualityLimits { MaintenanceHi = signalHigh };
            store.Quality.D_H1_NOISE_LEVEL.Item = new CTComplexQualityLimits { MaintenanceHi = noise };
            store.Quality.D_H1_JITTER_LEVEL.Item = new CTComplexQualityLimits { MaintenanceHi = jitter };
            return store;
        }
    }
}
