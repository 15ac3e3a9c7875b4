using PrireLin.Infrastructure.Helper;

namespace Briririx.DataTypes
{
    /// <summary>
    /// Choices for the board redundancy of an ADM (low byte of the combined board type).
    /// </summary>
    public class BoardRedEnumList
    {
        public enum BoardRedEnum
        {
            [EnumEntryLabel]
            NotAvailable,
            [EnumEntryLabel]
            INVALID,
            [EnumEntryLabel]
            RED,
            [EnumEntryLabel]
            RedundantBus,
            [EnumEntryLabel]
            RedundantIn_AB_Out,
            [EnumEntryLabel]
            NotRedundant_AB_Out
        }
    }
}
