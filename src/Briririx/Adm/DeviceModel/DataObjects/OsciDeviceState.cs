/*
 * Device states numbered 0 to 4, from NoDataRecorded to Timeout, as plain values; each label
 * attribute has no arguments.
 */
using PrireLin.Infrastructure.Helper;

namespace Briririx.Adm.DeviceModel.DataObjects
{
    public enum OsciDeviceState : int
    {
        [EnumEntryLabel]
        NoDataRecorded=0x00,

        [EnumEntryLabel]
        Triggering=0x01,

        [EnumEntryLabel]
        DataRecording=0x02,

        [EnumEntryLabel]
        DataRecorded=0x03,

        [EnumEntryLabel]
        Timeout=0x04
    }
}
