/*
 * Writes module history records through HistoryWriter, turns them into XML and reads them back
 * with HistoryReader or HistoryConverter. RevisionHandler registers layout revision 1 for system,
 * segment and node records. SystemRecord, SegmentRecord and NodeRecord build raw bytes that fit
 * that layout. WriteHistory adds one entry per index, each with a system record, segment 0 and
 * node 0. The module time steps by 900 from one entry to the next. The tests check values, entry
 * order, CSV columns chosen by masks, and what happens with short records, zero-filled records,
 * unknown revisions, sync time around a reboot, a stop handler, silent nodes and board-dependent
 * columns.
 */
using System;
using System.IO;
using Briririx.Services.CommonLibrary;
using Briririx.Services.History;
using Briririx.Services.History.Converter;
using Briririx.Services.History.DataTypes;
using Briririx.Services.History.Reader;
using Briririx.Services.History.Writer;
using Xunit;

namespace Suite.Tests.Briririx
{
    public class HistoryFileTests
    {
        // A module's history layout: the revision byte is the 4th byte of the system record.
        private class RevisionHandler : HistoryRevisionHandler
        {
            /// <summary>
            /// The system layout adds up to 13 bytes (2 + 1 + 1 + 4 + 4 + 1), which is the length
            /// SystemRecord returns. The revision U8 sits at offset 3, after the two index bytes
            /// and the reboot flag.
            /// </summary>
            public RevisionHandler()
            {
                HISTORY_REVISION_INDEX = 3;
                DEFAULT_HISTORY_REVISION = 1;
                D_LAST_TIME_SYNC_Supported = true;
                _systemHandler.Add(1, new[]
                {
                    new HistoryDataElement("H_INDEX", new HT_U16(), HistoryDataElement.Mask.ACT),
                    new HistoryDataElement("H_REBOOT_FLAG", new HT_BOOL(), HistoryDataElement.Mask.ACT),
                    new HistoryDataElement("H_HISTORY_REVISION", new HT_U8(), HistoryDataElement.Mask.ACT),
                    new HistoryDataElement("C_ACTUAL_TIME", new HT_DATE(), HistoryDataElement.Mask.ACT),
                    new HistoryDataElement("D_LAST_TIME_SYNC", new HT_DATE(), HistoryDataElement.Mask.ACT),
                    new HistoryDataElement("D_BOARD_TYPE", new HT_U8(), HistoryDataElement.Mask.ACT)
                });
                // A Mask.ALL element takes min, max and actual, so the segment record is three U16
                // values, 6 bytes. The 0.1 factor turns 235 into 23.5.
                _segmentHandler.Add(1, new[]
                {
                    new HistoryDataElement("D_H1_U", new HT_U16(), HistoryDataElement.Mask.ALL, "V", 0.1)
                });
                // The node layout is one address byte, a U16 status and three U16 signal values, 9
                // bytes in all, matching NodeRecord.
                _nodeHandler.Add(1, new[]
                {
                    new HistoryDataElement("D_NODE_ADDRESS", new HT_U8(), HistoryDataElement.Mask.ACT),
                    new HistoryDataElement("D_NODE_STATUS", new HT_U16(), HistoryDataElement.Mask.ACT),
                    new HistoryDataElement("D_NODE_SIGNAL_LEVEL", new HT_U16(), HistoryDataElement.Mask.ALL, "mV")
                });
            }
        }

        /// <summary>
        /// Every system record carries this value as D_LAST_TIME_SYNC, and it comes back as the
        /// sync time of entries older than a reboot.
        /// </summary>
        private const uint NotSynchronized = 2650752000u;

        private static byte[] SystemRecord(ushort index, bool rebooted, uint actualTime, byte boardType)
        {
            // On a little-endian machine, taking time[3] down to time[0] writes the times
            // big-endian, like the index's high byte first.
            byte[] time = BitConverter.GetBytes(actualTime);
            byte[] sync = BitConverter.GetBytes(NotSynchronized);
            return new byte[] { (byte)(index >> 8), (byte)index, (byte)(rebooted ? 1 : 0), 1,
                time[3], time[2], time[1], time[0], sync[3], sync[2], sync[1], sync[0], boardType };
        }

        // min 22.0 V, max 24.0 V, actual 23.5 V (tenths of a volt)
        private static readonly byte[] SegmentRecord = { 0x00, 220, 0x00, 240, 0x00, 235 };

        // node 17, status active, measured, data valid, configured (no alarm), signal level min 300, max 700, actual 500 mV
        private static readonly byte[] NodeRecord = { 17, 0x00, 0x71, 0x01, 0x2C, 0x02, 0xBC, 0x01, 0xF4 };

        private static HistoryWriter NewWriter()
        {
            // The history period 15 is read back as the string "15".
            return new HistoryWriter("DMA-1", "HD2-DM-A", "SEG-1", "4711", "FF",
                new DateTime(2024, 5, 1, 12, 0, 0, DateTimeKind.Utc), 15, "1.02", "2.0", new RevisionHandler());
        }

        private static HistoryWriter WriteHistory(params ushort[] indexes)
        {
            HistoryWriter writer = new HistoryWriter("DMA-1", "HD2-DM-A", "SEG-1", "4711", "FF",
                new DateTime(2024, 5, 1, 12, 0, 0, DateTimeKind.Utc), 15, "1.02", "2.0", new RevisionHandler());
            // One handler of each kind serves all entries; each entry chains its contexts from
            // system to segment to node.
            HWSystemHandler system = writer.getNewSystemHandler();
            HWSegmentHandler segment = writer.getNewSegmentHandler();
            HWNodeHandler node = writer.getNewNodeHandler();

            uint time = 3923000000u;
            foreach (ushort index in indexes)
            {
                HWContext entry = writer.getNewEntry(index, null);
                HWSystemContext systemCtx = system.Add(SystemRecord(index, false, time, 3), entry, false, null);
                HWSegmentContext segmentCtx = segment.Add(0, SegmentRecord, systemCtx, null);
                node.Add(0, NodeRecord, segmentCtx, null);
                // Index 7 gets time 3923000000, and index 8 gets 3923000900.
                time += 900;
            }
            return writer;
        }

        [Fact]
        public void HistoryWrittenIsReadBack()
        {
            HistoryReader reader = new HistoryReader(WriteHistory(7, 8).getXml());

            HRInfo info = reader.InfoEntries[0];
            Assert.Equal("SEG-1", info.SegmentTag);
            Assert.Equal("15", info.HistoryPeriod);
            // The info date is the export time converted to module time and written as a number.
            Assert.Equal(CommonFunctions.ConvertUTCTimeToAdmTime(new DateTime(2024, 5, 1, 12, 0, 0, DateTimeKind.Utc)).ToString(), info.Date);

            HREntry[] entries = reader.Entries;
            Assert.Equal(new ushort[] { 7, 8 }, Array.ConvertAll(entries, e => e.HistoryIndex));
            // Entries keep the order they were written in, so history index 8 maps to entry 1.
            Assert.Equal(1, reader.historyIndex2entryIndex(8));
            Assert.Equal(3923000900u, entries[1].System.ActualTime);
            Assert.False(entries[1].System.Rebooted);

            HRComplexDataElement voltage = entries[0].Segments[0].GetElement("D_H1_U");
            Assert.Equal("23.5", voltage.Act);
            // The minimum of 220 tenths is written as "22", with no trailing ".0".
            Assert.Equal("22", voltage.Min);
            Assert.Equal("24", voltage.Max);
            Assert.Equal("V", voltage.Unit);

            HRNode node = entries[0].Segments[0].GetNodeByAddress("17");
            // "113" is the status 0x0071 in decimal.
            Assert.Equal("113", node.Status);
            Assert.Equal("500", node.GetElement("D_NODE_SIGNAL_LEVEL").Act);
            // Substring(2) skips "11", the address 17 in hex; the rest is the status and the three
            // signal values.
            Assert.Equal("0071012C02BC01F4", node.RawData.Substring(2));
        }

        [Fact]
        public void HisFileIsReadBack()
        {
            string file = Path.Combine(Path.GetTempPath(), "history-" + Guid.NewGuid().ToString("N") + ".his");
            try
            {
                // The XML is written to a compressed .his file and read back, so the round trip
                // also goes through the file format.
                CommonFunctions.WriteStringCompressedToFile(WriteHistory(1).getXml(), file);

                HistoryReader reader = new HistoryReader(CommonFunctions.ReadCompressedFileToString(file));

                Assert.Equal("4711", reader.InfoEntries[0].SerialNo);
                Assert.Equal("23.5", reader.Entries[0].Segments[0].GetElement("D_H1_U").Act);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void HistoryIsConvertedToCsv()
        {
            HistoryConverter converter = new HistoryConverter(WriteHistory(7, 8).getXml());

            // MIN_MAX gives the signal two columns, so the Address row leaves the entry and
            // segment columns empty and puts 17 over both of them.
            string csv = converter.ConvertToCSV(1, 0,
                new HCComplexDataElement[] { new HCComplexDataElement("C_ACTUAL_TIME", HCComplexDataElement.Mask.ACT) },
                new HCComplexDataElement[] { new HCComplexDataElement("D_H1_U", "Voltage [V]", HCComplexDataElement.Mask.ACT) },
                new HCComplexDataElement[] { new HCComplexDataElement("D_NODE_SIGNAL_LEVEL", "Signal", HCComplexDataElement.Mask.MIN_MAX) },
                ";", CommonFunctions.EAdmTime.UTC);

            string[] lines = csv.Split(new[] { "\r\n" }, StringSplitOptions.None);
            Assert.Contains("Segment Tag;'SEG-1'", lines);
            Assert.Contains("Address;;;17;17", lines);
            Assert.Contains("Entry ID;C_ACTUAL_TIME:ACT;Voltage [V]:ACT;Signal:MIN;Signal:MAX;", lines);
            // newest entry first
            Assert.Contains("8;3923000900;23.5;300;700;", lines);
            // The converter writes the newest entry first, so index 8 appears above index 7.
            Assert.True(Array.IndexOf(lines, "8;3923000900;23.5;300;700;") < Array.IndexOf(lines, "7;3923000000;23.5;300;700;"));
        }
    
        [Fact]
        public void TheMasksOfTheViewersExportChooseTheColumns()
        {
            HistoryConverter converter = new HistoryConverter(WriteHistory(7).getXml());

            // Skip removes the board type; Admlist on a date gives its ACT only; AdmlistAdmInfo
            // gives ACT, MIN and MAX; Value gives the signal's ACT.
            string csv = converter.ConvertToCSV(1, 0,
                new HCComplexDataElement[]
                {
                    new HCComplexDataElement("D_BOARD_TYPE", HCComplexDataElement.Mask.Skip),
                    new HCDate("C_ACTUAL_TIME", HCComplexDataElement.Mask.Admlist, HistoryConverter.ConvertADMTime2DateTime)
                },
                new HCComplexDataElement[] { new HCComplexDataElement("D_H1_U", "Voltage [V]", HCComplexDataElement.Mask.AdmlistAdmInfo) },
                new HCComplexDataElement[] { new HCComplexDataElement("D_NODE_SIGNAL_LEVEL", "Signal", HCComplexDataElement.Mask.Value) },
                ";", CommonFunctions.EAdmTime.UTC);

            string[] lines = csv.Split(new[] { "\r\n" }, StringSplitOptions.None);
            Assert.Contains("Entry ID;C_ACTUAL_TIME:ACT;Voltage [V]:ACT;Voltage [V]:MIN;Voltage [V]:MAX;Signal:ACT;", lines);
            // the date without time zone offset, as an OLE date
            string date = HistoryConverter.ConvertDateTimeToOleString(CommonFunctions.ConvertAdmTimeToUTCTime(3923000000u, CommonFunctions.EAdmTime.UTC));
            Assert.Contains("7;" + date + ";23.5;22;24;500;", lines);
        }

        [Fact]
        public void RecordShorterThanItsLayoutIsRefused()
        {
            HistoryWriter writer = NewWriter();
            HWContext entry = writer.getNewEntry(1, null);

            // Five bytes are too short for the 13-byte system layout, so Add throws.
            Assert.ThrowsAny<Exception>(() => writer.getNewSystemHandler().Add(new byte[] { 0, 1, 0, 1, 0xE9 }, entry, false, null));
        }

        [Fact]
        public void EmptyNodeRecordAddsNoNode()
        {
            HistoryWriter writer = NewWriter();
            HWSystemContext system = writer.getNewSystemHandler().Add(SystemRecord(1, false, 3923000000u, 3), writer.getNewEntry(1, null), false, null);
            HWSegmentContext segment = writer.getNewSegmentHandler().Add(0, SegmentRecord, system, null);
            writer.getNewNodeHandler().Add(0, NodeRecord, segment, null);
            // A zero-filled record of full length at node slot 1 is skipped, leaving node 17 as
            // the only node.
            writer.getNewNodeHandler().Add(1, new byte[NodeRecord.Length], segment, null);

            HistoryReader reader = new HistoryReader(writer.getXml());

            Assert.Single(reader.Entries[0].Segments[0].Nodes);
        }

        [Fact]
        public void UnknownRevisionIsReadWithTheDefaultLayout()
        {
            HistoryWriter writer = NewWriter();
            byte[] record = SystemRecord(1, false, 3923000000u, 3);
            // Revision 9 has no registered layout; the record keeps 9 as its revision but is
            // parsed with the default revision 1.
            record[3] = 9;

            HWSystemContext system = writer.getNewSystemHandler().Add(record, writer.getNewEntry(1, null), false, null);

            Assert.Equal(9, system.HistoryRevision);
            Assert.Equal(3923000000u, new HistoryReader(writer.getXml()).Entries[0].System.ActualTime);
        }

        [Fact]
        public void SyncTimeFollowsTheExportDateUntilAReboot()
        {
            HistoryWriter writer = NewWriter();
            HWSystemHandler system = writer.getNewSystemHandler();
            uint exportTime = CommonFunctions.ConvertUTCTimeToAdmTime(new DateTime(2024, 5, 1, 12, 0, 0, DateTimeKind.Utc));
            // module clock 1000 s behind the PC when the export was made; the second record was rebooted
            system.Add(SystemRecord(1, false, exportTime - 1000, 3), writer.getNewEntry(1, null), false, null);
            system.Add(SystemRecord(2, true, exportTime - 4000, 3), writer.getNewEntry(2, null), false, null);
            system.Add(SystemRecord(3, false, exportTime - 9000, 3), writer.getNewEntry(3, null), false, null);

            HREntry[] entries = new HistoryReader(writer.getXml()).Entries;

            // The first entry's sync time is its own time plus that offset, which is the export
            // time.
            Assert.Equal(exportTime.ToString(), entries[0].System.GetElement("E_SYNC_TIME").Act);
            // The rebooted entry is still shifted by the offset: (export − 4000) + 1000 = export −
            // 3000.
            Assert.Equal((exportTime - 3000).ToString(), entries[1].System.GetElement("E_SYNC_TIME").Act);
            // Entries older than the reboot fall back to the record's own D_LAST_TIME_SYNC.
            Assert.Equal(NotSynchronized.ToString(), entries[2].System.GetElement("E_SYNC_TIME").Act);
        }

        [Fact]
        public void StopHandlerMarksTheEntry()
        {
            HistoryWriter writer = NewWriter();
            HWSystemContext system = writer.getNewSystemHandler().Add(SystemRecord(1, true, 3923000000u, 3), writer.getNewEntry(1, null), false,
                (ctx, row) => new HRSystem((HistoryDataSet.SystemDataRow)row).Rebooted);

            Assert.True(system.IsStopRequestPending);
        }

        [Fact]
        public void NodesNotRespondingAreLeftOutOfTheCsv()
        {
            HistoryWriter writer = NewWriter();
            HWSystemContext system = writer.getNewSystemHandler().Add(SystemRecord(1, false, 3923000000u, 3), writer.getNewEntry(1, null), false, null);
            HWSegmentContext segment = writer.getNewSegmentHandler().Add(0, SegmentRecord, system, null);
            writer.getNewNodeHandler().Add(0, NodeRecord, segment, null);
            // The record is cloned so the shared NodeRecord stays unchanged for other tests.
            byte[] silent = (byte[])NodeRecord.Clone();
            silent[0] = 20;
            // Only bit 0 of the status differs from node 17, and node 20 is then left out of the
            // Address row.
            silent[2] = 0x70; // data valid, not active
            writer.getNewNodeHandler().Add(1, silent, segment, null);

            string csv = new HistoryConverter(writer.getXml()).ConvertToCSV(1, 0, new HCComplexDataElement[0], new HCComplexDataElement[0],
                new HCComplexDataElement[] { new HCComplexDataElement("D_NODE_SIGNAL_LEVEL", HCComplexDataElement.Mask.ACT) }, ";", CommonFunctions.EAdmTime.UTC);

            Assert.Contains("\r\nAddress;17\r\n", csv);
        }

        [Fact]
        public void BoardWithoutASegmentValueShowsNotAvailable()
        {
            HistoryWriter writer = NewWriter();
            HWSystemContext system = writer.getNewSystemHandler().Add(SystemRecord(1, false, 3923000000u, 3), writer.getNewEntry(1, null), false, null);
            writer.getNewSegmentHandler().Add(0, SegmentRecord, system, null);
            // Entry 1 has board type 3 and entry 2 has board type 5; the expected rows show that
            // the board type decides which columns get a value.
            HWSystemContext standalone = writer.getNewSystemHandler().Add(SystemRecord(2, false, 3923000900u, 5), writer.getNewEntry(2, null), false, null);
            writer.getNewSegmentHandler().Add(0, SegmentRecord, standalone, null);

            string csv = new HistoryConverter(writer.getXml()).ConvertToCSV(1, 0, new HCComplexDataElement[0],
                new HCComplexDataElement[] { new global::Briririx.Services.History.Converter.BoardConditionedDataElements.HCSegmentVoltage("U", HCComplexDataElement.Mask.ACT),
                    new global::Briririx.Services.History.Converter.BoardConditionedDataElements.HCSegmentCurrent("I", HCComplexDataElement.Mask.ACT) },
                new HCComplexDataElement[0], ";", CommonFunctions.EAdmTime.UTC);

            // Dart: neither voltage nor current; stand-alone: voltage, no current
            Assert.Contains("\r\n1;n/a;n/a;\r\n", csv);
            Assert.Contains("\r\n2;23.5;n/a;\r\n", csv);
        }
    }
}
