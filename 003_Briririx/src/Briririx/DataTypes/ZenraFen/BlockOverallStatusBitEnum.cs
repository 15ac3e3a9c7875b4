using System;

namespace Briririx.DataTypes.ZenraFen
{
    /// <summary>
    /// A block's BLOCK_ERR bits (EBlockError) with the field diagnostic state of the gateway in
    /// the high bits (BlockErrorAndFDStateDependency).
    /// </summary>
    [Flags]
    public enum BlockOverallStatusBitEnum : uint
    {
        None = 0x00000000,
        Other = 0x00000001,
        ConfigError = 0x00000002,
        LinkConfigError = 0x00000004,
        SimulateActive = 0x00000008,
        LocalOverride = 0x00000010,
        DefaultFaultState = 0x00000020,
        DeviceNeedsMaintenanceSoon = 0x00000040,
        SensorFailureDetected = 0x00000080,
        OutputFailureDetected = 0x00000100,
        MemoryFailure = 0x00000200,
        LostStaticData = 0x00000400,
        LostNVData = 0x00000800,
        ReadbackCheckFailed = 0x00001000,
        DeviceNeedsMaintenanceNow = 0x00002000,
        PowerUp = 0x00004000,
        OutOfService = 0x00008000,
        SingleFail = 0x00800000,
        MultiFail = 0x10000000,
        PVFD = 0x20000000,
        MinPVFD = 0x40000000,
        Bit31 = 0x80000000
    }
}
