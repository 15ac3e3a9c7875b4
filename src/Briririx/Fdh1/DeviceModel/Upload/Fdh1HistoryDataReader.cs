/*
 * Parses an uploaded block of binary history records and turns it into a HistoryWriter. The first
 * pass splits the big-endian stream into entries: one system block, one segment block and 32 node
 * blocks each. It reads the index and period from the start of each system block. The entries are
 * then sorted by index. The second pass feeds each entry's blocks to the writer's system, segment
 * and node handlers, chained through their contexts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Briririx.DataTypes;
using Briririx.Fdh1.DeviceModel.Upload;
using Briririx.Services;
using Briririx.Services.History;
using Briririx.Services.History.Writer;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Infrastructure.Helper;

namespace Briririx.Fdh1.DeviceModel.Upload
{
    public static class Fdh1HistoryDataReader
    {
        /// <summary>
        /// Every record carries exactly this many node blocks, and the second pass numbers them 0
        /// to 31.
        /// </summary>
        private const int NumNodes = 32;
        private class HistoryEntry
        {
            public UInt16 H_INDEX;
            public UInt16 H_PERIOD_MINUTES;
            public byte[] SystemData;
            public byte[] SegmentData;
            public byte[][] NodeData;

            public byte H_LEN_SYSTEM;
            public byte H_LEN_SEG;
            public byte H_LEN_NODE;
        }
        
        public static HistoryWriter ReadHistoryData(byte[] data, string deviceTag, string deviceName, string segmentTag, string deviceSerial, IResourceManager resourceManager, FieldbusTypeEnum fieldbusType, string deviceSoftwareVersion, string dtmRevision, DateTime exportDate)
        {
            MemoryStream dataStream = new MemoryStream(data);
            var binReader = new EndianBinaryReader(dataStream, Endianness.BigEndian);

            var entryList = new List<HistoryEntry>();
           
            // Parsing stops once 6 or fewer bytes remain, so a short tail is ignored rather than
            // read as a partial entry.
            while (binReader.BaseStream.Length - binReader.BaseStream.Position > 6)
            {
                var entry = new HistoryEntry();
                entry.H_LEN_SYSTEM = binReader.ReadByte();
                entry.H_LEN_SEG = binReader.ReadByte();
                entry.H_LEN_NODE = binReader.ReadByte();
                // H_LEN_SYSTEM counts the three length bytes just read, so a value of 20 yields 17
                // bytes of system data; the segment and node lengths are used as they stand.
                entry.SystemData = binReader.ReadBytes(entry.H_LEN_SYSTEM - 3);
                entry.SegmentData = binReader.ReadBytes(entry.H_LEN_SEG);
                entry.NodeData = new byte[NumNodes][];
                for (int i = 0; i < NumNodes; i++)
                    entry.NodeData[i] = binReader.ReadBytes(entry.H_LEN_NODE);


                MemoryStream systemdata = new MemoryStream(entry.SystemData);
                var binReader1 = new EndianBinaryReader(systemdata, Endianness.BigEndian);

                // The system block starts with a 2-byte index, one skipped byte and a 2-byte
                // period, all big-endian.
                entry.H_INDEX = binReader1.ReadUInt16();
                binReader1.ReadByte(); //Scope index
                entry.H_PERIOD_MINUTES = binReader1.ReadUInt16();

                entryList.Add(entry);
            }

            // Orders entries by ascending H_INDEX; List.Sort is not stable, so entries with equal
            // indexes may end up in any order.
            entryList.Sort((x, y) => (x == null && y == null) ? 0 : (x != null && y != null) ? x.H_INDEX.CompareTo(y.H_INDEX) : 0);

            // The check comes before entryList[0] is used for the period, which would otherwise
            // fail on an empty list.
            if (entryList.Count == 0)
                throw new InvalidDataException("No history entries found in uploaded data");

            // The period of the lowest-index entry is applied to the whole history.
            var history = new HistoryWriter(deviceTag, deviceName, segmentTag, deviceSerial, fieldbusType.ToString(), exportDate, entryList[0].H_PERIOD_MINUTES, deviceSoftwareVersion, dtmRevision, new Fdh1HistoryRevisionHandler());
            HWSystemHandler systemHandler = history.getNewSystemHandler();
            HWSegmentHandler segmentHandler = history.getNewSegmentHandler();
            HWNodeHandler nodeHandler = history.getNewNodeHandler();

            foreach (HistoryEntry entry in entryList)
            {
                HWContext ctx = history.getNewEntry(entry.H_INDEX);

                HWSystemContext syscontext = systemHandler.Add(entry.SystemData, ctx);
                // All segment data goes to segment 0, and the nodes are attached under that
                // segment's context.
                HWSegmentContext segcontext = segmentHandler.Add((ushort)0, entry.SegmentData, syscontext);
                for (ushort i = 0; i < NumNodes; i++)
                    nodeHandler.Add(i, entry.NodeData[i], segcontext);
            }

            return history;
        }
    }
}
