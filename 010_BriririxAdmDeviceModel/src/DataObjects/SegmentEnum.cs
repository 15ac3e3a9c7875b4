using PrireLin.Infrastructure.Helper;

namespace Briririx.Adm.DeviceModel.DataObjects
{
    /// <summary>
    /// The negative values are selectors rather than segments, and segment numbers are zero-based,
    /// so Segment1 is 0.
    /// </summary>
    public enum SegmentEnum : int
    {
        /// <summary>
        /// DontCare, at -2, is a separate value from None, at -1, and the two must be told apart.
        /// </summary>
        [EnumEntryLabel]
        DontCare = -2,

        [EnumEntryLabel]
        None = -1,

        [EnumEntryLabel]
        Segment1 = 0,

        [EnumEntryLabel]
        Segment2 = 1,

        [EnumEntryLabel]
        Segment3 = 2,

        [EnumEntryLabel]
        Segment4 = 3
    }
}
