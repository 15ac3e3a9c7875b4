namespace Briririx.DataTypes
{
    /// <summary>
    /// Choices for the fieldbus cable type of a segment (segment topology settings).
    /// </summary>
    public class CableTypeEnumList
    {
        public enum CableTypeEnum
        {
            Type_A
        }
    }
}
