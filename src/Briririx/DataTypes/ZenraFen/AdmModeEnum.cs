using PrireLin.Infrastructure.Helper;

namespace Briririx.DataTypes.ZenraFen
{
    /// <summary>
    /// ADM_MODE of the gateway's resource block: the mode of its advanced diagnostic modules
    /// (2 is the FF mode, as the AlvatecPort online GUI's AdmModeFF; numbered in order around it).
    /// </summary>
    public enum AdmModeEnum
    {
        [EnumEntryLabel("Service")]
        Service = 0,
        [EnumEntryLabel("Commissioning")]
        Commissioning = 1,
        [EnumEntryLabel("AlvatecMode")]
        AlvatecMode = 3,
        [EnumEntryLabel("OffSpec")]
        OffSpec = 4
    }
}
