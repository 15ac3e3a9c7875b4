namespace Briririx.DataTypes.ZenraFen
{
    /// <summary>
    /// ADM_MODE of the gateway's resource block: the mode of its advanced diagnostic modules
    /// (AlvatecMode, 2, is the value the AlvatecPort online GUI reports).
    /// </summary>
    public enum AdmModeEnum
    {
        Service = 0,
        Commissioning = 1,
        AlvatecMode = 2,
        OffSpec = 3
    }
}
