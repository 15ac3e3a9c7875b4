/*
 * Builds an extended-nodes snapshot by hand, turns it into an Fdh1LoggingReport and checks the
 * data store the report holds. Node gives each node the same status, signal level and coupler
 * quality in all three value sets. Snapshot creates the snapshot through its non-public
 * constructor and fills its properties by reflection. Report passes that snapshot to
 * CreateFromSnapshotNodesExtended under a freshly registered resource domain. The first test
 * checks an uncommissioned report and its serialize and deserialize round trip. The second checks
 * that a commissioned segment yields a baseline report that also lists the missing node.
 */
using System;
using System.Linq;
using BrinoLin.Infrastructure.Localization;
using Briririx.DataTypes;
using Briririx.DataTypes.Snapshot;
using Briririx.DataTypes.Snapshot.DataStore;
using Briririx.DataTypes.Snapshot.QualityAnalyser;
using Briririx.Fdh1.DeviceModel.MeiHelper;
using Briririx.Fdh1.DeviceModel.Snapshot;
using Briririx.Services.Snapshot;
using Xunit;

namespace Suite.Tests.Fdh1
{
    /// <summary>
    /// The snapshot report an FDH-1 snapshot becomes (Fdh1LoggingReport), as the upload and the
    /// snapshot creation build it from the device's parsed snapshot, and the report text it is kept as.
    /// </summary>
    public class LoggingReportTests
    {
        /// <summary>
        /// Actual, Min and Max receive the same status, signal and coupler quality, so each node's
        /// minimum and maximum equal its actual value.
        /// </summary>
        private static Fdh1SnapshotMeiHelper.NodeExtData Node(byte address, bool active, ushort signal, STEQuality coupler)
        {
            var node = new Fdh1SnapshotMeiHelper.NodeExtData();
            // An inactive node gets state 0, which carries no NodeActive flag.
            var status = new NodeStatus(active ? NodeStatus.NodeStateEnum.NodeActive : 0);
            foreach (Fdh1SnapshotMeiHelper.NodeBasicData.MinMaxValues values in new[] { node.Actual, node.Min, node.Max })
            {
                values.D_NODE_STATUS = status;
                values.D_NODE_SIGNAL_LEVEL = signal;
                values.NODE_QUALITY_STATUS.Q_NODE_COUPLER_ERROR = coupler;
            }
            // Only the actual value set carries the address.
            node.Actual.D_NODE_ADDRESS = address;
            // Tag and device id are built from the address, so node 20 gets "FT-20", which the
            // first test reads back.
            node.NodeData = new Fdh1SnapshotMeiHelper.KnownNodeData { Address = address, Tag = "FT-" + address, DeviceId = "ID" + address };
            return node;
        }

        /// <summary>
        /// The property is looked up on the given type rather than on the object's runtime type, so
        /// members declared on the basic snapshot type are found there. A wrong name makes
        /// GetProperty return null, and the call then throws.
        /// </summary>
        private static void Set(object target, Type type, string property, object value)
        {
            type.GetProperty(property).SetValue(target, value);
        }

        private static Fdh1SnapshotNodesExtended Snapshot(bool commissioned)
        {
            // Passing true lets Activator use a non-public parameterless constructor.
            var snapshot = (Fdh1SnapshotNodesExtended)Activator.CreateInstance(typeof(Fdh1SnapshotNodesExtended), true);
            var segment = new Fdh1SnapshotMeiHelper.SnapshotSegment();
            segment.Actual.C_H1_COMMISSIONED = commissioned;
            // Address 30 has no node of its own; the commissioned test expects it as a missing
            // field device rated with MissingNodeQuality.
            segment.Actual.MISSING_NODES_ADDR = new byte[] { 30 };
            segment.Actual.MissingNodeQuality = STEQuality.Bad;
            segment.Actual.FF_BUS_TIME = new byte[9];
            Set(snapshot, typeof(Fdh1SnapshotBasic), "System", new Fdh1SnapshotMeiHelper.SnapshotSystem { C_FIELDBUS_TYPE = FieldbusTypeEnum.FF, D_PWR_BAT_PERCENTAGE = 80 });
            Set(snapshot, typeof(Fdh1SnapshotBasic), "Segment", segment);
            Set(snapshot, typeof(Fdh1SnapshotBasic), "OosLimits", new Fdh1GeneralMeiHelper.OosLimits());
            Set(snapshot, typeof(Fdh1SnapshotBasic), "ExpertMessages", new ExpertSystemRuleResult[0]);
            // Node 20 is active with signal 300 and a Bad coupler, node 21 is active with 700 and
            // Good, and node 22 is inactive with 900 and Bad. The tests expect only 20 and 21 to
            // count.
            Set(snapshot, typeof(Fdh1SnapshotNodesExtended), "Nodes", new[]
            {
                Node(20, true, 300, STEQuality.Bad),
                Node(21, true, 700, STEQuality.Good),
                Node(22, false, 900, STEQuality.Bad)
            });
            return snapshot;
        }

        private static Fdh1LoggingReport Report(bool commissioned)
        {
            CodiaResourceManager.RegisterDeviceType("Suite.Tests.Fdh1.LoggingReport", "1");
            IResourceManager resources = CodiaResourceManager.GetResourceManager("Suite.Tests.Fdh1.LoggingReport", "1");
            // Each call builds a new snapshot with a new Guid, so the tests share no report state.
            return Fdh1LoggingReport.CreateFromSnapshotNodesExtended(resources, "4711", "1.2", "FDH-1", "1.0", "Segment 1", Guid.NewGuid(), 1, 0, false, Snapshot(commissioned));
        }

        [Fact]
        public void TheActiveNodesBecomeTheReportsFieldDevicesAndACouplerErrorCountsAsTheSegmentsCouplerAlarm()
        {
            Fdh1LoggingReport report = Report(false);
            FieldDeviceDataStore[] devices = report.Snapshot.Segment.Nodes.Fielddevice;

            // Inactive node 22 is left out of the field devices.
            Assert.Equal(new byte[] { 20, 21 }, devices.Select(d => d.Address).ToArray());
            Assert.Equal("FT-20", devices[0].Tag);
            Assert.Equal(1, devices[0].CouplerAlarms);
            Assert.Equal(STEQuality.Bad, devices[0].TotalQuality);
            // Node 20 is the only active node with a coupler error, so the segment counts one
            // alarm; node 22's Bad coupler is not counted.
            Assert.Equal(1u, report.Snapshot.Segment.NodeCouplerAlarms);
            Assert.Equal(STEQuality.Bad, report.Snapshot.Segment.NodeCouplerAlarmsQuality);
            Assert.Equal(STEQuality.Good, report.Snapshot.Segment.NodeCouplerWarningsQuality);
            // The peak is taken over the active nodes only: the maximum is 700 at address 21 and
            // the minimum is 300, so node 22's 900 is ignored.
            Assert.Equal(700, report.Snapshot.Peak_D_NODE_SIGNAL_LEVEL.MaxVal);
            Assert.Equal(21, report.Snapshot.Peak_D_NODE_SIGNAL_LEVEL.MaxAddress);
            Assert.Equal(300, report.Snapshot.Peak_D_NODE_SIGNAL_LEVEL.MinVal);
            Assert.Equal(80, report.Snapshot.System.D_PWR_BAT_PERCENTAGE);

            // kept as report text (the document the upload stores) and read back
            SnapshotDataStore readBack = Fdh1SnapshotHelper.DeserializeSnapshotStore(Fdh1SnapshotHelper.SerializeSnapshotStore(report.Snapshot));
            // After the text round trip the count, the quality and the signal level are still
            // there.
            Assert.Equal(1u, readBack.Segment.NodeCouplerAlarms);
            Assert.Equal(STEQuality.Bad, readBack.Segment.Nodes.GetFieldDevice(20).TotalQuality);
            Assert.Equal(300, readBack.Segment.Nodes.GetFieldDevice(20).D_NODE_SIGNAL_LEVEL.Max);
        }

        [Fact]
        public void ACommissionedSegmentsReportIsABaselineThatListsTheMissingNodesAndRatesTheFaultFreeCouplersBaseline()
        {
            Fdh1LoggingReport report = Report(true);
            FieldDeviceDataStore missing = report.Snapshot.Segment.Nodes.GetFieldDevice(30);

            // A commissioned segment makes the report a baseline.
            Assert.True(report.Snapshot.IsBaselineReport);
            // Three field devices: the active nodes 20 and 21 plus missing address 30.
            Assert.Equal(3, report.Snapshot.Segment.Nodes.Fielddevice.Length);
            Assert.True(missing.Missing);
            Assert.Equal(STEQuality.Bad, missing.TotalQuality);
            // In a baseline the fault-free coupler warnings are rated Baseline instead of Good.
            Assert.Equal(STEQuality.Baseline, report.Snapshot.Segment.NodeCouplerWarningsQuality);
        }
    }
}
