namespace Briririx.DataTypes
{
    /// <summary>
    /// Choices for the position in the segment where the module measures (segment topology settings).
    /// </summary>
    public class MeasurePositionEnumList
    {
        public enum MeasurePositionEnum
        {
            Middle
        }
    }
}
