using AlleLix;

namespace Briririx.Alvatec.DeviceModel.Structure.Containers
{
    /// <summary>
    /// An ADM's alarm status (the answer to MEI 146): MEI data [2, status (bit 0: the ADM
    /// failed), segment count, one byte a segment (bit 0: an alarm active, bit 1: a warning)].
    /// </summary>
    public class AlarmStatusRes
    {
        /// <summary>The alarm state of one segment.</summary>
        public class Segment
        {
            public Segment(byte status)
            {
                AlarmActive = (status & 0x01) != 0;
                WarningActive = (status & 0x02) != 0;
            }

            public bool AlarmActive { get; private set; }

            public bool WarningActive { get; private set; }
        }

        public AlarmStatusRes(MBReadEncapsulatedRes response)
        {
            byte[] data = response.MeiData ?? new byte[0];
            Failure = data.Length > 1 && (data[1] & 0x01) != 0;
            int count = data.Length < 3 ? 0 : System.Math.Min(data[2], data.Length - 3);
            SegmentStatus = new Segment[count];
            for (int i = 0; i < count; i++)
                SegmentStatus[i] = new Segment(data[3 + i]);
        }

        public bool Failure { get; private set; }

        public Segment[] SegmentStatus { get; private set; }
    }
}
