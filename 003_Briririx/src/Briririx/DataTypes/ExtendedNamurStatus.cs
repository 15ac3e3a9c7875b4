namespace Briririx.DataTypes
{
    /// <summary>
    /// The extended NAMUR status of a device, segment or diagnostic item. The numbers 1 to 6 are
    /// those of the ADM device model's status list (ExtendedNamurStatusEnumList); the names the
    /// callers use for one state stand as aliases of it (an ADM alarm shows as off-specification,
    /// a warning as maintenance required). The states of items of another segment than the one
    /// shown, and the suppressed error alarms, are numbered in order after them.
    /// </summary>
    public enum ExtendedNamurStatus
    {
        None = 0,
        Disabled = 1,
        DisabledFailure = 2,

        Ok = 3,
        Good = Ok,
        Normal = Ok,
        NoAlarm = Ok,
        IsInMyOkSegment = Ok,

        MaintenanceRequired = 4,
        Warning = MaintenanceRequired,
        IsInMyWarningSegment = MaintenanceRequired,

        OutOfSpecification = 5,
        OutOfSpec = OutOfSpecification,
        OffSpec = OutOfSpecification,
        Alarm = OutOfSpecification,
        IsInMyAlarmSegment = OutOfSpecification,

        Failure = 6,
        OutOfOperation = Failure,
        IsInMyErrorSegment = Failure,

        IsInOtherOkSegment = 7,
        IsInOtherWarningSegment = 8,
        IsInOtherAlarmSegment = 9,
        IsInOtherErrorSegment = 10,
        SuppressedErrorAlarms = 11
    }
}
