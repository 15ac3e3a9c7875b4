/*
 * Tests the snapshot converters: DmsConverter saving and loading segment-grouped files,
 * CsvConverter's export, list items built from a snapshot, conversion of ADM1 collections to
 * revision 2 with quality ratings, and Fdh1 empty stores surviving serialization. Snapshot and
 * Series build revision 2 XML in the Ns namespace, with one series a sample short. Adm1 wraps the
 * old-format Adm1Report in a collection. Text reads results back by XPath with the namespace bound
 * to the prefix pf. Temporary files get unique names and are deleted in finally blocks.
 */
using System;
using System.IO;
using System.Xml;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using Briririx.DataTypes;
using Briririx.DataTypes.Snapshot;
using Briririx.DataTypes.Snapshot.DataStore;
using Briririx.Services;
using Briririx.Services.Snapshot;
using Briririx.Services.Snapshot.Converter;
using Xunit;

namespace Suite.Tests.Briririx
{
    public class SnapshotConverterTests
    {
        private const string Ns = "http://www.welvonia.com/2005/DMALoggingBase.xsd";

        // A two-sample snapshot of segment 2 with one field device (address 20); the node's second
        // signal level sample is missing.
        private static string Snapshot(Guid id, int segmentNr = 2)
        {
            // Every series has two samples except D_NODE_SIGNAL_LEVEL, which has one; the CSV test
            // shows how the gap is written.
            return "<DMALoggingRoot xmlns=\"" + Ns + "\">" +
                "<Snapshot Id=\"" + id + "\" Revision=\"2\" StartTime=\"2020-03-01T10:00:00Z\" SampleCount=\"2\" ReportResult=\"MaintenanceRequired\">" +
                "<Description>first line" + Environment.NewLine + "second line</Description>" +
                "<Device ModuleType=\"BRIRIRIX\" SerialNumber=\"SN-1\" SWRevision=\"2.1\" DTMRevision=\"1.0\" />" +
                "<SystemConfiguration><C_FIELDBUS_TYPE>FF</C_FIELDBUS_TYPE></SystemConfiguration>" +
                "<SystemData>" +
                Series("D_U_PWR_PRI", "24.1", "24.3") + Series("D_U_PWR_SEC", "0", "0") +
                "</SystemData>" +
                "<SegmentData Nr=\"" + segmentNr + "\" TAG=\"FF-Seg-2\">" +
                Series("D_H1_U", "25.5", "25.4") + Series("D_H1_I", "120", "121") + Series("D_H1_DC_UNBALANCE", "1", "2") +
                "<Nodes><Fielddevice Address=\"20\">" +
                Series("D_NODE_SIGNAL_LEVEL", "600") + Series("D_NODE_JITTER_LEVEL", "0.5", "0.6") + Series("D_NODE_NOISE_LEVEL", "10", "11") +
                "</Fielddevice></Nodes>" +
                "</SegmentData>" +
                "</Snapshot></DMALoggingRoot>";
        }

        private static string Series(string name, params string[] values)
        {
            string series = "<NumericValue Name=\"" + name + "\">";
            for (int i = 0; i < values.Length; i++)
                series += "<Value Value=\"" + values[i] + "\" timestamp=\"" + (i * 60) + "\" />";
            return series + "</NumericValue>";
        }

        private static string TempFile()
        {
            // A fresh Guid per name keeps files of separate tests and runs apart; the file is not
            // created here.
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dms");
        }

        [Fact]
        public void DmsFileKeepsSnapshotsGroupedBySegment()
        {
            Guid first = Guid.NewGuid(), second = Guid.NewGuid(), third = Guid.NewGuid();
            string single = TempFile(), collection = TempFile();
            try
            {
                DmsConverter converter = new DmsConverter();
                converter.Save(new[] { new SnapshotItem(first, Snapshot(first)) }, single);
                // The collection holds two snapshots of segment 1 in the order second, third, and
                // none of segment 2.
                converter.Save(new[] { new SnapshotItem(second, Snapshot(second, 1)), new SnapshotItem(third, Snapshot(third, 1)) }, collection);

                Assert.True(converter.Load(single));
                Assert.Equal("BRIRIRIX", converter.ModuleType);
                // The item's id and the id read from its snapshot XML both match what was saved.
                SnapshotItem item = Assert.Single(converter.SnapshotItems.GetSnapshotsForSegment(2));
                Assert.Equal(first, item.Id);
                Assert.Equal(first, new SnapshotReader(item.Snapshot).Id);

                Assert.True(converter.Load(collection));
                // Loading the second file replaces what the first load gave, so segment 2 is gone.
                Assert.False(converter.SnapshotItems.ContainsSnapshotsForSegment(2));
                SnapshotItem[] items = converter.SnapshotItems.GetSnapshotsForSegment(1);
                // The saved order of the items is kept.
                Assert.Equal(new[] { second, third }, Array.ConvertAll(items, i => i.Id));
            }
            finally
            {
                File.Delete(single);
                File.Delete(collection);
            }
        }

        [Fact]
        public void UnreadableDmsFilesLoadNothing()
        {
            string garbage = TempFile();
            try
            {
                DmsConverter converter = new DmsConverter();
                // A path that does not exist loads nothing and returns false.
                Assert.False(converter.Load(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dms")));

                // Neither a BZip2 snapshot file nor a readable ADM1 file.
                File.WriteAllText(garbage, "no snapshot");
                Assert.False(converter.Load(garbage));
                // After a failed load SnapshotItems is null and ModuleType is empty.
                Assert.Null(converter.SnapshotItems);
                Assert.Equal(string.Empty, converter.ModuleType);
            }
            finally
            {
                File.Delete(garbage);
            }
        }

        [Fact]
        public void CsvExportListsEverySampleOfSystemSegmentAndNodes()
        {
            // Lines are split on CRLF only, and the indexes below pick fixed header and table
            // rows.
            string[] lines = CsvConverter.ConvertToCsv(Snapshot(Guid.NewGuid())).Split(new[] { "\r\n" }, StringSplitOptions.None);

            Assert.Equal("Fieldbus Type;FF", lines[2]);
            Assert.Equal("Segment Tag;'FF-Seg-2'", lines[3]);
            // The snapshot's UTC start time is written in local time, so the expected text is
            // converted the same way.
            Assert.Equal("Date;" + new DateTime(2020, 3, 1, 10, 0, 0, DateTimeKind.Utc).ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss"), lines[4]);
            Assert.Equal("Serial Number;'SN-1'", lines[7]);
            // The address label stands over the sample id column. Ten empty cells cover the five
            // system and segment series, a value and a timestamp each. Then 20 heads each of the
            // node's six columns.
            Assert.Equal("Address;;;;;;;;;;;20;20;20;20;20;20", lines[11]);
            Assert.StartsWith("Sample ID;Primary Power[V]:Value;Primary Power[V]:Timestamp;", lines[12]);
            Assert.EndsWith(";Noise [mV]:Value(20);Noise [mV]:Timestamp(20)", lines[12]);
            // The row for sample 0: the sample id, then each value followed by its timestamp.
            Assert.Equal("0;24.1;0;0;0;25.5;0;120;0;1;0;600;0;0.5;0;10;0", lines[13]);
            // Sample 1 has no signal level, so its value and timestamp cells are empty and the
            // columns stay aligned.
            Assert.Equal("1;24.3;60;0;60;25.4;60;121;60;2;60;;;0.6;60;11;60", lines[14]);
            // The line after the last sample is empty.
            Assert.Equal("", lines[15]);
        }

        [Fact]
        public void SnapshotListItemShowsTagRatingAndOneLineDescription()
        {
            CodiaResourceManager.RegisterDeviceType("SnapshotTests", "1");
            IResourceManager resources = CodiaResourceManager.GetResourceManager("SnapshotTests", "1");
            Guid id = Guid.NewGuid();

            SnapshotListItem listItem = SnapshotConverter.CreateSnapshotListItem(new SnapshotItem(id, Snapshot(id)), resources);

            Assert.Equal(id, listItem.Id);
            Assert.Equal(STEQuality.MaintenanceRequired, listItem.ResultIcon);
            // The result text is the segment tag followed by the localized rating from
            // ReportResult.
            Assert.Equal("FF-Seg-2, Maintenance required", listItem.ResultString);
            // The description's line break becomes a space for the one-line list entry.
            Assert.Equal("first line second line", listItem.Description);
            Assert.Equal(new DateTime(2020, 3, 1, 10, 0, 0, DateTimeKind.Utc).ToLocalTime(), listItem.StartTime);

            // The item's id must be the snapshot's own.
            Assert.ThrowsAny<DesignByContractException>(() => SnapshotConverter.CreateSnapshotListItem(new SnapshotItem(Guid.NewGuid(), Snapshot(id)), resources));
        }

        // An ADM1 report: old board type texts, measured min/max entries, the primary supply's
        // lower alarm limit but no secondary limits, and segment signal level limits.
        private const string Adm1Report =
            "<Snapshot Id=\"3f2504e0-4f89-11d3-9a0c-0305e82c3301\" StartTime=\"2008-05-01T08:00:00Z\" SampleCount=\"1\">" +
            "<Device ModuleType=\"ADM1\" SerialNumber=\"A-7\" />" +
            "<SystemConfiguration><C_FIELDBUS_TYPE>FF</C_FIELDBUS_TYPE><C_BOARD_TYPE_enum>Standard 500mA</C_BOARD_TYPE_enum></SystemConfiguration>" +
            "<SystemData><D_BOARD_TYPE_enum>Compact 360mA</D_BOARD_TYPE_enum>" +
            "<NumericValue Name=\"D_U_PWR_PRI\"><Value Value=\"21\" timestamp=\"0\" /><Value type=\"min\" Value=\"18\" timestamp=\"0\" /><Value type=\"max\" Value=\"22\" timestamp=\"0\" /></NumericValue>" +
            "<NumericValue Name=\"D_U_PWR_PRI_MIN_A\"><Value Value=\"20.5\" timestamp=\"0\" /></NumericValue>" +
            "<NumericValue Name=\"D_U_PWR_SEC\"><Value Value=\"20\" timestamp=\"0\" /></NumericValue>" +
            "</SystemData>" +
            "<SegmentData Nr=\"1\" TAG=\"Seg-1\">" +
            "<NumericValue Name=\"D_H1_SIGNAL_LEVEL_MIN\"><Value Value=\"350\" timestamp=\"0\" /></NumericValue>" +
            "<Nodes><Fielddevice Address=\"20\"><NumericValue Name=\"D_NODE_SIGNAL_LEVEL\"><Value Value=\"150\" timestamp=\"0\" /></NumericValue></Fielddevice>" +
            "<Fielddevice Address=\"21\"><NumericValue Name=\"D_NODE_SIGNAL_LEVEL\"><Value Value=\"500\" timestamp=\"0\" /></NumericValue></Fielddevice></Nodes>" +
            "</SegmentData>" +
            "<Quality>" +
            "<QualifiedVar name=\"D_H1_SIGNAL_LEVEL_MIN\" unit=\"mV\"><ComplexLimits GoodLo=\"250\" OutOfSpecLo=\"200\" OutOfSpecHi=\"1000\" /></QualifiedVar>" +
            "<QualifiedVar name=\"D_H1_SIGNAL_LEVEL_MAX\" unit=\"mV\"><ComplexLimits GoodHi=\"900\" OutOfSpecLo=\"0\" OutOfSpecHi=\"1000\" /></QualifiedVar>" +
            "</Quality>" +
            "</Snapshot>";

        /// <summary>
        /// The report's elements have no prefix, so the default namespace declared on the root puts
        /// them in Ns, which the pf XPaths rely on.
        /// </summary>
        private static string Adm1(string report)
        {
            return "<DMALoggingRoot xmlns=\"" + Ns + "\"><SnapshotCollection>" + report + "</SnapshotCollection></DMALoggingRoot>";
        }

        private static string Text(XmlDocument doc, string xpath)
        {
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("pf", Ns);
            XmlNode node = doc.SelectSingleNode(xpath, ns);
            // An attribute yields its Value; an element, whose Value is null, yields its inner
            // text; a missing node gives null.
            return node == null ? null : node.Value ?? node.InnerText;
        }

        [Fact]
        public void Adm1SnapshotsBecomeRatedCurrentSnapshots()
        {
            // Before conversion the collection reads as revision 1, and after it as revision 2.
            Assert.Equal(1, SnapshotConverter.GetSnapshotRevision(Adm1(Adm1Report)));

            string converted = SnapshotConverter.ConvertAdm1Snapshots(Adm1(Adm1Report));

            Assert.Equal(2, SnapshotConverter.GetSnapshotRevision(converted));
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(converted);
            const string snapshot = "/pf:DMALoggingRoot/pf:SnapshotCollection/pf:Snapshot";
            // The conversion gives the snapshot a new id.
            Assert.NotEqual("3f2504e0-4f89-11d3-9a0c-0305e82c3301", Text(doc, snapshot + "/@Id"));
            Assert.Equal("ADM1", Text(doc, snapshot + "/pf:Device/@ModuleType"));
            // Old board type texts now name one current value each.
            Assert.Equal("500mA non-IS", Text(doc, snapshot + "/pf:SystemConfiguration/pf:C_BOARD_TYPE_enum"));
            Assert.Equal("360mA theoretical", Text(doc, snapshot + "/pf:SystemData/pf:D_BOARD_TYPE_enum"));
            // Measured min/max entries are gone; segment signal levels got their L_ copies.
            Assert.Equal("21", Text(doc, snapshot + "/pf:SystemData/pf:NumericValue[@Name='D_U_PWR_PRI']/pf:Value[last()]/@Value"));
            Assert.NotNull(Text(doc, snapshot + "/pf:SegmentData/pf:NumericValue[@Name='L_H1_SIGNAL_LEVEL_MIN']/@Name"));
            // Supply limits from the primary lower alarm limit (20.5 V, upper default 35 V); the
            // secondary has none of its own and takes the primary's.
            Assert.Equal("20.5", Text(doc, snapshot + "/pf:Quality/pf:QualifiedVar[@name='D_U_PWR_SEC']/pf:ComplexLimits/@GoodLo"));
            Assert.Equal("35", Text(doc, snapshot + "/pf:Quality/pf:QualifiedVar[@name='D_U_PWR_PRI']/pf:ComplexLimits/@OutOfSpecHi"));
            // 21 V lies within 20.5 to 35 V and is Good; the secondary's 20 V is below the
            // borrowed 20.5 V and is OutOfSpec.
            Assert.Equal("Good", Text(doc, snapshot + "/pf:SystemData/pf:NumericValue[@Name='D_U_PWR_PRI']/@TotalQuality"));
            Assert.Equal("OutOfSpec", Text(doc, snapshot + "/pf:SystemData/pf:NumericValue[@Name='D_U_PWR_SEC']/@TotalQuality"));
            // Nodes are rated by the segment's signal level limits: 150 mV is below 200 mV.
            Assert.Equal("OutOfSpec", Text(doc, snapshot + "/pf:SegmentData/pf:Nodes/pf:Fielddevice[@Address='20']/pf:NumericValue/@TotalQuality"));
            // Node 21's 500 mV lies within the limits given in the report's Quality section.
            Assert.Equal("Good", Text(doc, snapshot + "/pf:SegmentData/pf:Nodes/pf:Fielddevice[@Address='21']/pf:NumericValue/@TotalQuality"));
            Assert.NotNull(Text(doc, snapshot + "/pf:SegmentData/pf:QualityValue[@Name='A_H1_TRUNKALARM']/@Name"));
            // With OutOfSpec values present, the snapshot's overall ReportResult is OutOfSpec.
            Assert.Equal("OutOfSpec", Text(doc, snapshot + "/@ReportResult"));

            // The converted snapshots are listed like current ones.
            SnapshotItem item = Assert.Single(SnapshotConverter.CreateSnapshotItems(converted).GetSnapshotsForSegment(1));
            Assert.Equal("Seg-1", new SnapshotReader(item.Snapshot).Segment.Tag);
        }

        [Fact]
        public void Adm1SnapshotsThatCannotBeConvertedGiveNothing()
        {
            // Malformed XML and an empty string both give an empty string rather than an
            // exception.
            Assert.Equal(string.Empty, SnapshotConverter.ConvertAdm1Snapshots("<DMALoggingRoot"));
            Assert.Equal(string.Empty, SnapshotConverter.ConvertAdm1Snapshots(string.Empty));
            // A board type the conversion does not know stops the deserialization.
            Assert.Equal(string.Empty, SnapshotConverter.ConvertAdm1Snapshots(Adm1(Adm1Report.Replace("Standard 500mA", "Unheard of 1A"))));
            // Without the segment's signal level limits the nodes cannot be given theirs.
            string noLimits = Adm1Report.Substring(0, Adm1Report.IndexOf("<Quality>")) + "</Snapshot>";
            // Cutting the text at <Quality> removes the segment's limits, and the closing tag
            // keeps the XML well-formed.
            Assert.Equal(string.Empty, SnapshotConverter.ConvertAdm1Snapshots(Adm1(noLimits)));
        }

        [Fact]
        public void Fdh1EmptyStoreSurvivesSerialization()
        {
            // Each store is created, serialized and read back, so the asserts check what survives
            // the round trip.
            SnapshotDataStore customized = Fdh1SnapshotHelper.DeserializeSnapshotStore(Fdh1SnapshotHelper.SerializeSnapshotStore(
                Fdh1SnapshotHelper.CreateEmptyDatastore(FieldbusTypeEnum.PA, "Customized", Fdh1Const.CustomizedSegmentUuid)));
            SnapshotDataStore unspecific = Fdh1SnapshotHelper.DeserializeSnapshotStore(Fdh1SnapshotHelper.SerializeSnapshotStore(
                Fdh1SnapshotHelper.CreateEmptyDatastore(FieldbusTypeEnum.FF, "Unspecific", Fdh1Const.UnspecificSegmentUuid)));

            Assert.True(customized.IsBaselineReport);
            Assert.Equal("Customized", customized.Segment.TAG);
            Assert.Equal(Fdh1Const.CustomizedSegmentUuid, customized.Segment.Id);
            Assert.Equal(FieldbusTypeEnum.PA, customized.System.C_FIELDBUS_TYPE);
            Assert.Equal(0, customized.TopologyInfo.MeasurePosition);
            // The empty store comes with default commissioned limits, for example 400 as the
            // maintenance low limit of the segment signal level minimum.
            Assert.Equal(400, customized.CommissionedLimits.Segment.C_H1_SIGNAL_LEVEL_MIN.MaintenanceLo);
            Assert.False(customized.CommissionedLimits.Segment.C_H1_SIGNAL_LEVEL_MIN.OutOfSpecHiEnabled);
            Assert.True(customized.CommissionedLimits.Segment.COUPLER_DETECTION_OOS_ENABLED);

            // The unspecific store is not a baseline report and has measure position 255, against
            // 0 for the customized one.
            Assert.False(unspecific.IsBaselineReport);
            Assert.Equal(255, unspecific.TopologyInfo.MeasurePosition);
        }
    }
}
