namespace Briririx.DataTypes
{
    /// <summary>
    /// Choices for the position in the segment where the module measures (segment topology settings).
    /// </summary>
    public class MeasurePositionEnumList
    {
        public enum MeasurePositionEnum
        {
            [PrireLin.Infrastructure.Helper.EnumEntryLabel("Middle")]
            Middle,

            /// <summary>Not known (yet): the user is asked.</summary>
            [PrireLin.Infrastructure.Helper.EnumEntryLabel("Undefined")]
            Undefined,

            [PrireLin.Infrastructure.Helper.EnumEntryLabel("Multiple row")]
            MultipleRow,

            /// <summary>In front of the coupler (the ZenraFen segment topology's default).</summary>
            [PrireLin.Infrastructure.Helper.EnumEntryLabel("In front of the coupler")]
            FrontOfCoupler,

            /// <summary>No position chosen (the upload leaves the report's own).</summary>
            NotSet = Undefined
        }
    }
}
