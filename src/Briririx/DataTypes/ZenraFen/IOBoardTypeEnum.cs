using PrireLin.Infrastructure.Helper;

namespace Briririx.DataTypes.ZenraFen
{
    /// <summary>
    /// BOARD_TYPE of the IO transducer block's board information: the supported IO board is 2
    /// (the value the AlvatecPort online GUI shows its parameters for).
    /// </summary>
    public enum IOBoardTypeEnum
    {
        [EnumEntryLabel("Supported")]
        Supported = 2
    }
}
