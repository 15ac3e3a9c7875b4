namespace Briririx.DataTypes.ZenraFen
{
    /// <summary>
    /// The expert system's status of the gateway's system and segments (XDStatusRecord's bytes), the
    /// members in the order XDStatusRecord ranks them, least severe first (numbers chosen here).
    /// </summary>
    public enum ExpertSystemStatusEnum
    {
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("Good")]
        GOOD = 0,
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("Init")]
        INIT = 1,
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("Warning")]
        WARNING = 2,
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("Minor error")]
        MINOR_ERROR = 3,
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("No segment")]
        NoSegment = 4,
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("Invalid")]
        Invalid = 5,
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("Missing")]
        Missing = 6,
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("Major error")]
        MAJOR_ERROR = 7,
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("Critical error")]
        CRITICAL_ERROR = 8,
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("Out of service")]
        OUT_OF_SERVICE = 9,
        /// <summary>
        /// The names the other callers give (a device's coupler and overall state, the power supplies,
        /// the segments' XD states); numbers chosen here, after the ranked ones.
        /// </summary>
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("OK")]
        OK = 10,
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("Not OK")]
        NOT_OK = 11,
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("Warning")]
        Warning = 12,
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("Problem")]
        Problem = 13,
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("Maintenance")]
        Maintenance = 14,
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("None")]
        NONE = 15,
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("No alert status available")]
        NO_ALERT_STATUS_AVAILABLE = 16,
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("Coupler out of specification")]
        COUPLER_OUT_OF_SPECIFICATION = 17,
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("Maintenance required")]
        MAINTENANCE_REQUIRED = 18,
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("Maintenance required (MR)")]
        MR = 19,
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("Out of service (OOS)")]
        OOS = 20,
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("Segment is simulating")]
        SegmentIsSimulating = 21,
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("XD status none")]
        XDStatus_NONE = 22,
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("XD status norep")]
        XDStatus_NOREP = 23,
    }
}
