using PrireLin.Infrastructure.Helper;

namespace Briririx.DataTypes.ZenraFen
{
    /// <summary>
    /// H1_MODE of an ADM segment (a U8 on the device, default 1: not commissioned). Disabling writes
    /// Out_Of_Service, resetting the commissioning writes Auto, the commissioning writes Commissioning
    /// at its start and Operation at its end; the other names are the ones the callers use for these
    /// modes, or modes of their own (next free values).
    /// </summary>
    public enum SegmentModeEnum
    {
        [EnumEntryLabel("Disabled")]
        Disabled = 0,
        [EnumEntryLabel("Auto")]
        Auto = 1,
        [EnumEntryLabel("Commissioning")]
        Commissioning = 2,
        [EnumEntryLabel("Operation")]
        Operation = 3,
        [EnumEntryLabel("Inactive")]
        Inactive = 4,
        [EnumEntryLabel("ModeNoCommSegment")]
        ModeNoCommSegment = 5,
        Out_Of_Service = Disabled,
        SegmentDisabled = Disabled,
        H1_SPECIFIC_COMMISSIONED = Operation,
        DS_PLANT = Operation,
    }
}
