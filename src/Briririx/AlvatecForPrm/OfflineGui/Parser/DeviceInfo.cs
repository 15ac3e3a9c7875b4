/*
 * Plain data holder for one device: its bus address, tag, identifiers, revision, FF device info
 * text and status flags. The constructor copies each argument into the settable property of the
 * same meaning.
 */
namespace Briririx.AlvatecForPrm.OfflineGui.Parser
{
    public class DeviceInfo
    {
        public DeviceInfo(int address, string deviceId, string revision, string tag, string ffDeviceInfo,
            Briririx.DataTypes.ALVATECTopology.DeviceStatusFlags deviceStatus)
        {
            Address = address;
            Tag = tag;
            DeviceId = deviceId;
            Revision = revision;
            FFDeviceInfo = ffDeviceInfo;
            DeviceStatus = deviceStatus;
        }

        public int Address { get; set; }
        public string Tag { get; set; }
        public string DeviceId { get; set; }
        public string FFDeviceInfo { get; set; }
        public string Revision { get; set; }
        public Briririx.DataTypes.ALVATECTopology.DeviceStatusFlags DeviceStatus { get; set; }
    }
}
