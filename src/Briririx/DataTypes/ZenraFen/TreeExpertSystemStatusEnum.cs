/*
 * Gives the navigation tree its own status type whose members copy ExpertSystemStatusEnum value
 * for value, so a status cast by number between the two enums keeps its meaning. Every member
 * pairs a label with the same 12 by 12 image entry marked as default. One extra member, Bit31,
 * sits at int.MaxValue, far outside the copied range 0 to 23.
 */
using PrireLin.Infrastructure.Helper;

namespace Briririx.DataTypes.ZenraFen
{
    /// <summary>
    /// The expert system status shown in the navigation tree: the ExpertSystemStatusEnum values of
    /// XD_STATUS, and Bit31 (int.MaxValue) while the resource block is out of service.
    /// </summary>
    public enum TreeExpertSystemStatusEnum
    {
        /// <summary>
        /// The labels here are the member names as written, not the readable texts
        /// ExpertSystemStatusEnum gives. GOOD stays 0, so a default or unset value of this enum
        /// reads as GOOD.
        /// </summary>
        [EnumEntryLabel("GOOD"), EnumEntryImageEntry("12px", 12, 12, IsDefault = true)]
        GOOD = ExpertSystemStatusEnum.GOOD,
        [EnumEntryLabel("INIT"), EnumEntryImageEntry("12px", 12, 12, IsDefault = true)]
        INIT = ExpertSystemStatusEnum.INIT,
        [EnumEntryLabel("WARNING"), EnumEntryImageEntry("12px", 12, 12, IsDefault = true)]
        WARNING = ExpertSystemStatusEnum.WARNING,
        [EnumEntryLabel("MINOR_ERROR"), EnumEntryImageEntry("12px", 12, 12, IsDefault = true)]
        MINOR_ERROR = ExpertSystemStatusEnum.MINOR_ERROR,
        /// <summary>
        /// Values 0 to 9 keep the order ExpertSystemStatusEnum ranks them in, so comparing two of
        /// them by number follows that ranking.
        /// </summary>
        [EnumEntryLabel("NoSegment"), EnumEntryImageEntry("12px", 12, 12, IsDefault = true)]
        NoSegment = ExpertSystemStatusEnum.NoSegment,
        [EnumEntryLabel("Invalid"), EnumEntryImageEntry("12px", 12, 12, IsDefault = true)]
        Invalid = ExpertSystemStatusEnum.Invalid,
        [EnumEntryLabel("Missing"), EnumEntryImageEntry("12px", 12, 12, IsDefault = true)]
        Missing = ExpertSystemStatusEnum.Missing,
        [EnumEntryLabel("MAJOR_ERROR"), EnumEntryImageEntry("12px", 12, 12, IsDefault = true)]
        MAJOR_ERROR = ExpertSystemStatusEnum.MAJOR_ERROR,
        [EnumEntryLabel("CRITICAL_ERROR"), EnumEntryImageEntry("12px", 12, 12, IsDefault = true)]
        CRITICAL_ERROR = ExpertSystemStatusEnum.CRITICAL_ERROR,
        /// <summary>
        /// OUT_OF_SERVICE, at 9, closes the ranked run; the members after it take 10 to 23 from the
        /// names other callers use.
        /// </summary>
        [EnumEntryLabel("OUT_OF_SERVICE"), EnumEntryImageEntry("12px", 12, 12, IsDefault = true)]
        OUT_OF_SERVICE = ExpertSystemStatusEnum.OUT_OF_SERVICE,
        /// <summary>
        /// A member added to ExpertSystemStatusEnum has no tree counterpart until it is copied
        /// here; casting its number gives an unnamed value of this enum.
        /// </summary>
        [EnumEntryLabel("OK"), EnumEntryImageEntry("12px", 12, 12, IsDefault = true)]
        OK = ExpertSystemStatusEnum.OK,
        [EnumEntryLabel("NOT_OK"), EnumEntryImageEntry("12px", 12, 12, IsDefault = true)]
        NOT_OK = ExpertSystemStatusEnum.NOT_OK,
        /// <summary>
        /// Warning (12) and WARNING (2) differ only in case, in both name and label, yet they are
        /// separate values, so parsing or matching by name must respect case.
        /// </summary>
        [EnumEntryLabel("Warning"), EnumEntryImageEntry("12px", 12, 12, IsDefault = true)]
        Warning = ExpertSystemStatusEnum.Warning,
        [EnumEntryLabel("Problem"), EnumEntryImageEntry("12px", 12, 12, IsDefault = true)]
        Problem = ExpertSystemStatusEnum.Problem,
        [EnumEntryLabel("Maintenance"), EnumEntryImageEntry("12px", 12, 12, IsDefault = true)]
        Maintenance = ExpertSystemStatusEnum.Maintenance,
        [EnumEntryLabel("NONE"), EnumEntryImageEntry("12px", 12, 12, IsDefault = true)]
        NONE = ExpertSystemStatusEnum.NONE,
        [EnumEntryLabel("NO_ALERT_STATUS_AVAILABLE"), EnumEntryImageEntry("12px", 12, 12, IsDefault = true)]
        NO_ALERT_STATUS_AVAILABLE = ExpertSystemStatusEnum.NO_ALERT_STATUS_AVAILABLE,
        [EnumEntryLabel("COUPLER_OUT_OF_SPECIFICATION"), EnumEntryImageEntry("12px", 12, 12, IsDefault = true)]
        COUPLER_OUT_OF_SPECIFICATION = ExpertSystemStatusEnum.COUPLER_OUT_OF_SPECIFICATION,
        [EnumEntryLabel("MAINTENANCE_REQUIRED"), EnumEntryImageEntry("12px", 12, 12, IsDefault = true)]
        MAINTENANCE_REQUIRED = ExpertSystemStatusEnum.MAINTENANCE_REQUIRED,
        [EnumEntryLabel("MR"), EnumEntryImageEntry("12px", 12, 12, IsDefault = true)]
        MR = ExpertSystemStatusEnum.MR,
        [EnumEntryLabel("OOS"), EnumEntryImageEntry("12px", 12, 12, IsDefault = true)]
        OOS = ExpertSystemStatusEnum.OOS,
        [EnumEntryLabel("SegmentIsSimulating"), EnumEntryImageEntry("12px", 12, 12, IsDefault = true)]
        SegmentIsSimulating = ExpertSystemStatusEnum.SegmentIsSimulating,
        [EnumEntryLabel("XDStatus_NONE"), EnumEntryImageEntry("12px", 12, 12, IsDefault = true)]
        XDStatus_NONE = ExpertSystemStatusEnum.XDStatus_NONE,
        [EnumEntryLabel("XDStatus_NOREP"), EnumEntryImageEntry("12px", 12, 12, IsDefault = true)]
        XDStatus_NOREP = ExpertSystemStatusEnum.XDStatus_NOREP,
        /// <summary>
        /// Bit31 copies nothing from ExpertSystemStatusEnum. At int.MaxValue (2147483647) it never
        /// collides with a copied status, and cast back to ExpertSystemStatusEnum it matches no
        /// member.
        /// </summary>
        [EnumEntryLabel("Bit31"), EnumEntryImageEntry("12px", 12, 12, IsDefault = true)]
        Bit31 = int.MaxValue
    }
}
