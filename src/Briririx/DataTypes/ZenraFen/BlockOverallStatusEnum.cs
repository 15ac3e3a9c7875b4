/*
 * Numbers the status icons as plain codes, not bits; each member has a label and a default 12 by
 * 12 pixel image entry. These numbers differ from BlockOverallStatusBitEnum's: ConfigError is 9
 * here but 0x2 there, and casting 2 to this enum gives MultiFail. Values therefore cannot pass
 * between the two enums by cast.
 */
using PrireLin.Infrastructure.Helper;

namespace Briririx.DataTypes.ZenraFen
{
    /// <summary>
    /// The icon a block's overall status shows (BlockOverallStatusIconDependency): the highest
    /// of its BlockOverallStatusBitEnum bits, by the code the dependency gives it.
    /// </summary>
    public enum BlockOverallStatusEnum
    {
        [EnumEntryLabel("None"), EnumEntryImageEntry("12px", 12, 12, IsDefault = true)]
        None = 0,
        [EnumEntryLabel("SingleFail"), EnumEntryImageEntry("12px", 12, 12, IsDefault = true)]
        SingleFail = 1,
        [EnumEntryLabel("MultiFail"), EnumEntryImageEntry("12px", 12, 12, IsDefault = true)]
        MultiFail = 2,
        [EnumEntryLabel("PVFD"), EnumEntryImageEntry("12px", 12, 12, IsDefault = true)]
        PVFD = 3,
        [EnumEntryLabel("MinPVFD"), EnumEntryImageEntry("12px", 12, 12, IsDefault = true)]
        MinPVFD = 4,
        [EnumEntryLabel("Other"), EnumEntryImageEntry("12px", 12, 12, IsDefault = true)]
        Other = 6,
        [EnumEntryLabel("SensorFailureDetected"), EnumEntryImageEntry("12px", 12, 12, IsDefault = true)]
        SensorFailureDetected = 7,
        [EnumEntryLabel("OutOfService"), EnumEntryImageEntry("12px", 12, 12, IsDefault = true)]
        OutOfService = 8,
        [EnumEntryLabel("ConfigError"), EnumEntryImageEntry("12px", 12, 12, IsDefault = true)]
        ConfigError = 9,
        /// <summary>
        /// Bit31 is int.MaxValue, which is neither 31 nor the bit's own value 0x80000000; an int
        /// cannot hold that value.
        /// </summary>
        [EnumEntryLabel("Bit31"), EnumEntryImageEntry("12px", 12, 12, IsDefault = true)]
        Bit31 = int.MaxValue
    }
}
