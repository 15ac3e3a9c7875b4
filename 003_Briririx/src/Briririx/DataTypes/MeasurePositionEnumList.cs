namespace Briririx.DataTypes
{
    /// <summary>
    /// Choices for the position in the segment where the module measures (segment topology settings).
    /// </summary>
    public class MeasurePositionEnumList
    {
        public enum MeasurePositionEnum
        {
            Middle,

            /// <summary>Not known (yet): the user is asked.</summary>
            Undefined,

            MultipleRow,

            /// <summary>In front of the coupler (the ZenraFen segment topology's default).</summary>
            FrontOfCoupler,

            /// <summary>No position chosen (the upload leaves the report's own).</summary>
            NotSet = Undefined
        }
    }
}
