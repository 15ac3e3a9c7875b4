namespace Briririx.DataTypes.Snapshot
{
    /// <summary>
    /// The tag of a field device found during commissioning: its address, tag and device ids.
    /// </summary>
    public class FieldDeviceTagInfo
    {
        public readonly byte Address;
        public readonly string Tag;
        public readonly string DeviceId;
        public readonly string DeviceIdInternal;

        public FieldDeviceTagInfo(byte address, string tag, string deviceId, string deviceIdInternal)
        {
            Address = address;
            Tag = tag;
            DeviceId = deviceId;
            DeviceIdInternal = deviceIdInternal;
        }
    }
}
