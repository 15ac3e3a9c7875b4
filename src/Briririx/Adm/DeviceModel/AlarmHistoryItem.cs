using System;

namespace Briririx.Adm.DeviceModel
{
    /// <summary>
    /// Represents an single alarm entry within the alarm history.
    /// </summary>
    public class AlarmHistoryItem
    {
        private readonly UInt16 _index;
        private readonly Byte _address;
        private readonly Byte _actual;
        private readonly UInt32 _time_binary;
        private UInt32 _timestamp_binary;

        public AlarmHistoryItem(UInt16 index, Byte address, Byte actual, UInt32 time_binary, UInt32 timestamp_binary)
        {
            _index = index;
            _address = address;
            _actual = actual;
            _time_binary = time_binary;
            _timestamp_binary = timestamp_binary;
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the current System.Object.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Timestamp_Binary is left out of equality and the hash, so items that differ only in
            // that value count as equal.
            if (obj == null)
                return false;

            if (obj is AlarmHistoryItem)
            {
                AlarmHistoryItem hist = obj as AlarmHistoryItem;

                bool res = true;
                res &= (this._index == hist._index);
                res &= (this._actual == hist._actual);
                res &= (this._address == hist._address);
                res &= (this._time_binary == hist._time_binary);

                return res;
            }
            else
                return false;
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary> 
        /// <returns></returns>
        public override int GetHashCode()
        {
            // XOR of the same fields compared in Equals keeps equal items on equal hashes;
            // swapping index and address values can collide.
            return _index.GetHashCode() ^
                _address.GetHashCode() ^
                _actual.GetHashCode() ^
                _time_binary.GetHashCode();
        }

        /// <summary>
        /// Returns the UNIX-Timestamp of this History item.
        /// </summary>
        public UInt32 Time_Binary
        {
            get { return this._time_binary; }
        }

        /// <summary>
        /// Returns the Index of this History item.
        /// </summary>
        public UInt16 Index
        {
            get { return this._index; }
        }

        /// <summary>
        /// Returns the address of this History item.
        /// </summary>
        public Byte Address
        {
            get { return this._address; }
        }

        /// <summary>
        /// Returns the UNIX-Timestamp of this History item.
        /// </summary>
        public UInt32 Timestamp_Binary
        {
            get { return this._timestamp_binary; }
            // The only mutable field; since it is outside the hash, changing it does not move the
            // item within a hash set.
            set { this._timestamp_binary = value; }
        }

        /// <summary>
        /// Returns the Retention State of this History item.
        /// </summary>
        public Byte Actual
        {
            get { return this._actual; }
        }
    }
}
