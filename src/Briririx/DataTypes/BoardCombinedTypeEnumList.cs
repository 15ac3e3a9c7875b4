using PrireLin.Infrastructure.Helper;

namespace Briririx.DataTypes
{
    /// <summary>
    /// Choices for the combined board type of an ADM (board type and redundancy in one value).
    /// </summary>
    public class BoardCombinedTypeEnumList
    {
        public enum BoardTypeEnum
        {
            [EnumEntryLabel]
            sneNotSignificant,
            [EnumEntryLabel]
            Rep780,
            [EnumEntryLabel]
            I_785
        }
    }
}
