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
    }
}
