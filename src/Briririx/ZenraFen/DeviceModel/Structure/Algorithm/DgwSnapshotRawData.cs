using System;
using System.Collections.Generic;

namespace Briririx.ZenraFen.DeviceModel.Structure.Algorithm
{
    /// <summary>
    /// The gateway's snapshot raw data, read in fragments (SNAPSHOT_MIN_1..4, SNAPSHOT_MAX_1..4): each
    /// fragment starts with the snapshot's header, the rest of the fragments one after another is the
    /// data (the system part, the segment part, the expert messages and the node data, as in the ADM
    /// snapshot raw data). Header layout chosen here: one byte each of ADM address, segment, system
    /// length, segment length, expert message length, expert message count, node data length, node count.
    /// </summary>
    public static class DgwSnapshotRawData
    {
        public const int HeaderLength = 8;

        public class Header
        {
            public readonly byte AdmAddress;
            public readonly byte Segment;
            public readonly byte SnapshotSystemLength;
            public readonly byte SnapshotSegmentLength;
            public readonly byte ExpertMessageLength;
            public readonly byte ExpertMessageNumber;
            public readonly byte NodeDataLength;
            public readonly byte NodeNumber;

            public Header(byte[] raw)
            {
                AdmAddress = raw[0];
                Segment = raw[1];
                SnapshotSystemLength = raw[2];
                SnapshotSegmentLength = raw[3];
                ExpertMessageLength = raw[4];
                ExpertMessageNumber = raw[5];
                NodeDataLength = raw[6];
                NodeNumber = raw[7];
            }

            /// <summary>
            /// Length of the data the header announces.
            /// </summary>
            public int DataLength
            {
                get { return SnapshotSystemLength + SnapshotSegmentLength + ExpertMessageLength * ExpertMessageNumber + NodeDataLength * NodeNumber; }
            }

            public override string ToString()
            {
                return string.Format("ADM {0} segment {1} lengths {2}/{3}/{4}x{5}/{6}x{7}", AdmAddress, Segment, SnapshotSystemLength,
                    SnapshotSegmentLength, ExpertMessageNumber, ExpertMessageLength, NodeNumber, NodeDataLength);
            }
        }

        /// <summary>
        /// The data of the fragments (each without its header), as long as the header announces.
        /// </summary>
        public static byte[] GetData(Header header, params byte[][] fragments)
        {
            List<byte> data = new List<byte>();
            foreach (byte[] fragment in fragments)
            {
                for (int i = HeaderLength; i < fragment.Length; i++)
                {
                    data.Add(fragment[i]);
                }
            }
            if (data.Count < header.DataLength)
            {
                throw new ArgumentException(string.Format("Snapshot raw data holds {0} bytes, the header announces {1}", data.Count, header.DataLength));
            }
            return data.GetRange(0, header.DataLength).ToArray();
        }
    }
}
