using System;
using BrinoLin.BasicDataTypes;

namespace Briririx.DataTypes
{
    /// <summary>
    /// An entry of an ADM's current alarm list: where the alarm stands (segment, field device
    /// address; -1 where none), the alarm's name, the full name of the value it watches (its
    /// parts; null if none) and its type (alarm, warning, none).
    /// </summary>
    [Serializable]
    public class AlarmListDeviceItem : ICloneable
    {
        public int SegmentId;
        public int FielddeviceAddress;
        public string RefAlarmReference;
        public DataObjectReferenceValue RefValueReference;
        public ExtendedNamurStatus AlarmType;

        public AlarmListDeviceItem(int segmentId, int fielddeviceAddress, string refAlarmReference, string refValueReference)
        {
            SegmentId = segmentId;
            FielddeviceAddress = fielddeviceAddress;
            RefAlarmReference = refAlarmReference;
            RefValueReference = refValueReference == null ? null : new DataObjectReferenceValue(refValueReference);
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
