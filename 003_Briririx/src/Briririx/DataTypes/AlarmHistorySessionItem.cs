using System;
using Briririx.Services.CommonLibrary;

namespace Briririx.DataTypes
{
    /// <summary>
    /// An entry of an ADM's alarm history as the sessions show it. Layout of the 16-bit alarm
    /// index: bits 0..5 the segment or field device alarm, bits 6..9 the segment number (1..4) of a
    /// segment or field device alarm, bit 10 set for a system alarm (bits 0..9 its alarm), bit 11
    /// set for a field device alarm (the device's address is the entry's address).
    /// </summary>
    [Serializable]
    public class AlarmHistorySessionItem : ICloneable
    {
        private const ushort SystemAlarmFlag = 0x0400;
        private const ushort NodeAlarmFlag = 0x0800;

        private readonly ushort _index;
        private readonly byte _address;
        private readonly enumAlarmHistoryCategory _actual;
        private readonly DateTime _timestamp;

        public AlarmHistorySessionItem(ushort index, byte address, enumAlarmHistoryCategory actual, DateTime timestamp)
        {
            _index = index;
            _address = address;
            _actual = actual;
            _timestamp = timestamp;
        }

        /// <summary>
        /// An entry as the device reports it: the ADM time of the entry is converted to UTC.
        /// </summary>
        public AlarmHistorySessionItem(ushort index, byte address, byte actual, uint admTime, CommonFunctions.EAdmTime mode)
            : this(index, address, (enumAlarmHistoryCategory)actual, CommonFunctions.ConvertAdmTimeToUTCTime(admTime, mode))
        {
        }

        /// <summary>The alarm index (see the class for its layout).</summary>
        public ushort Index
        {
            get { return _index; }
        }

        /// <summary>The address of the field device of a field device alarm.</summary>
        public byte Address
        {
            get { return _address; }
        }

        public enumAlarmHistoryCategory Actual
        {
            get { return _actual; }
        }

        /// <summary>When the alarm appeared or went (UTC).</summary>
        public DateTime Timestamp
        {
            get { return _timestamp; }
        }

        public bool IsSystem
        {
            get { return (_index & SystemAlarmFlag) != 0; }
        }

        public bool IsNode
        {
            get { return !IsSystem && (_index & NodeAlarmFlag) != 0; }
        }

        public bool IsSegment
        {
            get { return !IsSystem && !IsNode; }
        }

        /// <summary>The segment (1..4) of a segment or field device alarm; 0 for a system alarm.</summary>
        public int SegmentNumber
        {
            get { return IsSystem ? 0 : (_index >> 6) & 0x0F; }
        }

        public object Clone()
        {
            return new AlarmHistorySessionItem(_index, _address, _actual, _timestamp);
        }
    }
}
