using AlleLix;
using Briririx.DataTypes;

namespace Briririx.Alvatec.DeviceModel.Structure.Containers
{
    /// <summary>
    /// A part of a segment's current measurement data (the answer to MEI 149): MEI data
    /// [4, segment, count, first index, count values (32 bit, big endian)]; the device mapping
    /// tells which value is which quantity. A quantity outside this part reads as its default.
    /// </summary>
    public class MeasurementDataNonBaselineRes
    {
        private readonly DeviceMappingRes _mapping;
        private readonly byte[] _data;

        public MeasurementDataNonBaselineRes(DeviceMappingRes mapping, MBReadEncapsulatedRes response)
        {
            _mapping = mapping;
            _data = response.MeiData ?? new byte[0];
        }

        /// <summary>The value of the quantity, null where this part does not hold it.</summary>
        private int? Value(DeviceMappingRes.Quantity quantity)
        {
            int index = _mapping.IndexOf(quantity);
            if (_data.Length < 4 || index < _data[3] || index >= _data[3] + _data[2])
                return null;
            int offset = 4 + 4 * (index - _data[3]);
            if (offset + 4 > _data.Length)
                return null;
            return (_data[offset] << 24) | (_data[offset + 1] << 16) | (_data[offset + 2] << 8) | _data[offset + 3];
        }

        public BoardTypeEnumList.BoardTypeEnum BoardType
        {
            get { return (BoardTypeEnumList.BoardTypeEnum)(Value(DeviceMappingRes.Quantity.BoardType) ?? (int)BoardTypeEnumList.BoardTypeEnum.Unknown); }
        }

        public bool H1_TRUNKALARM_DETECTED
        {
            get { return (Value(DeviceMappingRes.Quantity.TrunkAlarmDetected) ?? 0) != 0; }
        }

        public int NumberOfCouplerErrors
        {
            get { return Value(DeviceMappingRes.Quantity.NumberOfCouplerErrors) ?? 0; }
        }
    }
}
