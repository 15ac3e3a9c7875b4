using PrireLin.Infrastructure.Helper;

namespace Briririx.DataTypes.ZenraFen
{
    /// <summary>
    /// The icon a block's overall status shows (BlockOverallStatusIconDependency): the highest
    /// of its BlockOverallStatusBitEnum bits, by the code the dependency gives it.
    /// </summary>
    public enum BlockOverallStatusEnum
    {
        [EnumEntryLabel("None")]
        None = 0,
        [EnumEntryLabel("SingleFail")]
        SingleFail = 1,
        [EnumEntryLabel("MultiFail")]
        MultiFail = 2,
        [EnumEntryLabel("PVFD")]
        PVFD = 3,
        [EnumEntryLabel("MinPVFD")]
        MinPVFD = 4,
        [EnumEntryLabel("Other")]
        Other = 6,
        [EnumEntryLabel("SensorFailureDetected")]
        SensorFailureDetected = 7,
        [EnumEntryLabel("OutOfService")]
        OutOfService = 8,
        [EnumEntryLabel("ConfigError")]
        ConfigError = 9,
        [EnumEntryLabel("Bit31")]
        Bit31 = int.MaxValue
    }
}
