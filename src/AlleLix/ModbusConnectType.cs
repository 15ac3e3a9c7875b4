/*
 * Connection modes: values 0 to 3, plus PortOnly at 0x40.
 */
namespace AlleLix
{
    public enum ModbusConnectType : uint
    {
        Normal = 0u,
        FirmwareDownload = 1u,
        DontCheckPresence = 2u,
        FirmwareDownloadOnly = 3u,
        PortOnly = 64u
    }
}
