namespace Briririx.DataTypes
{
    /// <summary>
    /// Choices for the combined board type of an ADM (board type and redundancy in one value).
    /// </summary>
    public class BoardCombinedTypeEnumList
    {
        public enum BoardTypeEnum
        {
            sneNotSignificant,
            Rep780,
            I_785
        }
    }
}
