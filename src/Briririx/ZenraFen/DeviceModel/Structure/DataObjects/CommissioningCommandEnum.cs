/*
 * Lists the commissioning commands as int-backed values, each tagged with a parameterless
 * EnumEntryLabel attribute. Each segment has three families: commissioning, snapshot only and tag
 * import. The last two families each end with a cancel code, and UpdateFirmware stands apart at
 * 240.
 */
#region Using directives

#endregion

namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
    /// <summary>
    ///  Element <see cref="CommissioningCommandEnum"/> is the Commissioning command enumeration
    /// </summary>
    public enum CommissioningCommandEnum
    {
        /// <summary>
        /// Zero is the type's default, so an uninitialized field or a raw 0 maps to DoNothing.
        /// </summary>
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabel()]
        DoNothing = 0,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabel()]
        Segment1Commissioning = 1,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabel()]
        Segment2Commissioning = 2,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabel()]
        Segment3Commissioning = 3,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabel()]
        Segment4Commissioning = 4,
        /// <summary>
        /// Snapshot-only codes are the segment number plus 4; for example, Segment1SnapshotOnly is
        /// 1 + 4 = 5.
        /// </summary>
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabel()]
        Segment1SnapshotOnly = 5,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabel()]
        Segment2SnapshotOnly = 6,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabel()]
        Segment3SnapshotOnly = 7,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabel()]
        Segment4SnapshotOnly = 8,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabel()]
        CancelSnapshot = 9,
        /// <summary>
        /// Tag import codes are the segment number plus 16; for example, Segment1TagImport is 1 +
        /// 16 = 17. The numbers 10 to 16 have no member but still cast into the type without error.
        /// </summary>
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabel()]
        Segment1TagImport = 17,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabel()]
        Segment2TagImport = 18,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabel()]
        Segment3TagImport = 19,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabel()]
        Segment4TagImport = 20,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabel()]
        CancelTagImport = 21,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabel()]
        UpdateFirmware = 240
    }
}
