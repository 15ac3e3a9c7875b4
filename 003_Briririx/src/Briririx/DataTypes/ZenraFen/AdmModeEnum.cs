using PrireLin.Infrastructure.Helper;

namespace Briririx.DataTypes.ZenraFen
{
    /// <summary>
    /// ADM_MODE of the gateway's resource block: the mode of its advanced diagnostic modules
    /// (AlvatecMode, 2, is the value the AlvatecPort online GUI reports).
    /// </summary>
    public enum AdmModeEnum
    {
        [EnumEntryLabel("Service")]
        Service = 0,
        [EnumEntryLabel("Commissioning")]
        Commissioning = 1,
        [EnumEntryLabel("AlvatecMode")]
        AlvatecMode = 2,
        [EnumEntryLabel("OffSpec")]
        OffSpec = 3
    }
}
