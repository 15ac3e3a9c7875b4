/*
 * Holds the bits of a block's status word as flags, so several can combine in one value:
 * ConfigError with SimulateActive is 0x0000000A. Each of the low sixteen bits has a member. Above
 * them only bits 23, 28, 29, 30 and 31 do, so a set bit among 16 to 22 or 24 to 27 makes ToString
 * show a bare number.
 */
using System;
using PrireLin.Infrastructure.Helper;

namespace Briririx.DataTypes.ZenraFen
{
    /// <summary>
    /// A block's BLOCK_ERR bits (EBlockError) with the field diagnostic state of the gateway in
    /// the high bits (BlockErrorAndFDStateDependency).
    /// </summary>
    [Flags]
    public enum BlockOverallStatusBitEnum : uint
    {
        /// <summary>
        /// None is zero, not a flag. HasFlag(None) is true for every value, so test for None with
        /// equality.
        /// </summary>
        [EnumEntryLabel("None")]
        None = 0x00000000,
        [EnumEntryLabel("Other")]
        Other = 0x00000001,
        [EnumEntryLabel("ConfigError")]
        ConfigError = 0x00000002,
        [EnumEntryLabel("LinkConfigError")]
        LinkConfigError = 0x00000004,
        [EnumEntryLabel("SimulateActive")]
        SimulateActive = 0x00000008,
        [EnumEntryLabel("LocalOverride")]
        LocalOverride = 0x00000010,
        [EnumEntryLabel("DefaultFaultState")]
        DefaultFaultState = 0x00000020,
        [EnumEntryLabel("DeviceNeedsMaintenanceSoon")]
        DeviceNeedsMaintenanceSoon = 0x00000040,
        [EnumEntryLabel("SensorFailureDetected")]
        SensorFailureDetected = 0x00000080,
        [EnumEntryLabel("OutputFailureDetected")]
        OutputFailureDetected = 0x00000100,
        [EnumEntryLabel("MemoryFailure")]
        MemoryFailure = 0x00000200,
        [EnumEntryLabel("LostStaticData")]
        LostStaticData = 0x00000400,
        [EnumEntryLabel("LostNVData")]
        LostNVData = 0x00000800,
        [EnumEntryLabel("ReadbackCheckFailed")]
        ReadbackCheckFailed = 0x00001000,
        [EnumEntryLabel("DeviceNeedsMaintenanceNow")]
        DeviceNeedsMaintenanceNow = 0x00002000,
        [EnumEntryLabel("PowerUp")]
        PowerUp = 0x00004000,
        [EnumEntryLabel("OutOfService")]
        OutOfService = 0x00008000,
        [EnumEntryLabel("SingleFail")]
        SingleFail = 0x00800000,
        [EnumEntryLabel("MultiFail")]
        MultiFail = 0x10000000,
        [EnumEntryLabel("PVFD")]
        PVFD = 0x20000000,
        [EnumEntryLabel("MinPVFD")]
        MinPVFD = 0x40000000,
        /// <summary>
        /// 0x80000000 does not fit in an int, which is why the enum is based on uint.
        /// </summary>
        [EnumEntryLabel("Bit31")]
        Bit31 = 0x80000000
    }
}
