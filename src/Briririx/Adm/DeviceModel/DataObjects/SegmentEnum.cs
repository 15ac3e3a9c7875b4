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
        /// <summary>
        /// ModeBlock stands for the segment of the mode block: the selected segment, or the one
        /// last written to the device (resolved by the UI mode session).
        /// </summary>
        [EnumEntryVisible(false)]
        [EnumEntryLabel]
        ModeBlock = -3,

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
