namespace Briririx.DataTypes.ZenraFen
{
    /// <summary>
    /// The expert system status shown in the navigation tree: the ExpertSystemStatusEnum values of
    /// XD_STATUS, and Bit31 (int.MaxValue) while the resource block is out of service.
    /// </summary>
    public enum TreeExpertSystemStatusEnum
    {
        GOOD = ExpertSystemStatusEnum.GOOD,
        INIT = ExpertSystemStatusEnum.INIT,
        WARNING = ExpertSystemStatusEnum.WARNING,
        MINOR_ERROR = ExpertSystemStatusEnum.MINOR_ERROR,
        NoSegment = ExpertSystemStatusEnum.NoSegment,
        Invalid = ExpertSystemStatusEnum.Invalid,
        Missing = ExpertSystemStatusEnum.Missing,
        MAJOR_ERROR = ExpertSystemStatusEnum.MAJOR_ERROR,
        CRITICAL_ERROR = ExpertSystemStatusEnum.CRITICAL_ERROR,
        OUT_OF_SERVICE = ExpertSystemStatusEnum.OUT_OF_SERVICE,
        OK = ExpertSystemStatusEnum.OK,
        NOT_OK = ExpertSystemStatusEnum.NOT_OK,
        Warning = ExpertSystemStatusEnum.Warning,
        Problem = ExpertSystemStatusEnum.Problem,
        Maintenance = ExpertSystemStatusEnum.Maintenance,
        NONE = ExpertSystemStatusEnum.NONE,
        NO_ALERT_STATUS_AVAILABLE = ExpertSystemStatusEnum.NO_ALERT_STATUS_AVAILABLE,
        COUPLER_OUT_OF_SPECIFICATION = ExpertSystemStatusEnum.COUPLER_OUT_OF_SPECIFICATION,
        MAINTENANCE_REQUIRED = ExpertSystemStatusEnum.MAINTENANCE_REQUIRED,
        MR = ExpertSystemStatusEnum.MR,
        OOS = ExpertSystemStatusEnum.OOS,
        SegmentIsSimulating = ExpertSystemStatusEnum.SegmentIsSimulating,
        XDStatus_NONE = ExpertSystemStatusEnum.XDStatus_NONE,
        XDStatus_NOREP = ExpertSystemStatusEnum.XDStatus_NOREP,
        Bit31 = int.MaxValue
    }
}
