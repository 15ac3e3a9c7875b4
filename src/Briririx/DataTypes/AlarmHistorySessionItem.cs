using System;

namespace Briririx.DataTypes
{
    /// <summary>
    /// An entry of an ADM's alarm history as the session lists it. Its index tells where the
    /// alarm stands: bits 10-11 the region (0 system, 1 segment, 2 field device), for segment and
    /// field device alarms bits 6-9 the segment (0 = segment 1) and bits 0-5 the alarm; system
    /// alarms use bits 0-9 for the alarm. Address is the field device's bus address.
    /// </summary>
    [Serializable]
    public class AlarmHistorySessionItem : ICloneable
    {
        private const ushort RegionMask = 0x0C00;
        private const ushort RegionSegment = 0x0400;
        private const ushort RegionNode = 0x0800;

        /// <summary>An entry; time and deviceTime are seconds since 1970-01-01 UTC (when the entry was made and when it was read).</summary>
        public AlarmHistorySessionItem(ushort index, byte address, enumAlarmHistoryCategory actual, uint time, uint deviceTime)
        {
            Index = index;
            Address = address;
            Actual = actual;
            Timestamp = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(time);
            Age = TimeSpan.FromSeconds((double)deviceTime - time);
        }

        public ushort Index { get; private set; }

        public byte Address { get; private set; }

        public enumAlarmHistoryCategory Actual { get; private set; }

        /// <summary>When the entry was made (UTC).</summary>
        public DateTime Timestamp { get; private set; }

        /// <summary>How long ago, by the device's clock, the entry was made when it was read.</summary>
        public TimeSpan Age { get; private set; }

        public bool IsSystem
        {
            get { return (Index & RegionMask) == 0; }
        }

        public bool IsSegment
        {
            get { return (Index & RegionMask) == RegionSegment; }
        }

        public bool IsNode
        {
            get { return (Index & RegionMask) == RegionNode; }
        }

        /// <summary>The segment of a segment or field device alarm, from 1 (0 for a system alarm).</summary>
        public int SegmentNumber
        {
            get { return IsSystem ? 0 : ((Index >> 6) & 0x0F) + 1; }
        }

        public object Clone()
        {
            return MemberwiseClone();
        }

        public override bool Equals(object obj)
        {
            AlarmHistorySessionItem other = obj as AlarmHistorySessionItem;
            return other != null && other.Index == Index && other.Address == Address && other.Actual == Actual && other.Timestamp == Timestamp;
        }

        public override int GetHashCode()
        {
            return Index ^ (Address << 16) ^ Timestamp.GetHashCode();
        }
    }
}
