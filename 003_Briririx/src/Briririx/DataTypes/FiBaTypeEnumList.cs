namespace Briririx.DataTypes
{
    /// <summary>
    /// Choices for the field barrier type of a segment (segment topology settings).
    /// </summary>
    public class FiBaTypeEnumList
    {
        public enum FiBaTypeEnum
        {
            FDXX
        }
    }
}
