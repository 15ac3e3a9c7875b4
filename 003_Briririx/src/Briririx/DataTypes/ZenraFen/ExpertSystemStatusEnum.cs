namespace Briririx.DataTypes.ZenraFen
{
    /// <summary>
    /// The expert system's status of the gateway's system and segments (XDStatusRecord's bytes), the
    /// members in the order XDStatusRecord ranks them, least severe first (numbers chosen here).
    /// </summary>
    public enum ExpertSystemStatusEnum
    {
        GOOD = 0,
        INIT = 1,
        WARNING = 2,
        MINOR_ERROR = 3,
        NoSegment = 4,
        Invalid = 5,
        Missing = 6,
        MAJOR_ERROR = 7,
        CRITICAL_ERROR = 8,
        OUT_OF_SERVICE = 9,
        /// <summary>
        /// The names the other callers give (a device's coupler and overall state, the power supplies,
        /// the segments' XD states); numbers chosen here, after the ranked ones.
        /// </summary>
        OK = 10,
        NOT_OK = 11,
        Warning = 12,
        Problem = 13,
        Maintenance = 14,
        NONE = 15,
        NO_ALERT_STATUS_AVAILABLE = 16,
        COUPLER_OUT_OF_SPECIFICATION = 17,
        MAINTENANCE_REQUIRED = 18,
        MR = 19,
        OOS = 20,
        SegmentIsSimulating = 21,
        XDStatus_NONE = 22,
        XDStatus_NOREP = 23,
    }
}
