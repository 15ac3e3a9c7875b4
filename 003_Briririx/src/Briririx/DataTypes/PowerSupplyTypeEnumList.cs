namespace Briririx.DataTypes
{
    /// <summary>
    /// Choices for the power supply of a segment (segment topology settings).
    /// </summary>
    public class PowerSupplyTypeEnumList
    {
        public enum PowerSupplyTypeEnum
        {
            FCD21060E
        }
    }
}
