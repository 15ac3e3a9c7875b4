using PrireLin.Infrastructure.Helper;

namespace Briririx.DataTypes
{
    /// <summary>
    /// The extended NAMUR status of a device, segment or diagnostic item. The numbers 1 to 6 are
    /// those of the ADM device model's status list (ExtendedNamurStatusEnumList); the names the
    /// callers use for one state stand as aliases of it (an ADM alarm shows as off-specification,
    /// a warning as maintenance required). The states of items of another segment than the one
    /// shown, and the suppressed error alarms, are numbered in order after them. Each state is
    /// labelled by its name (an enumeration data object of it lists them; the ADM's status
    /// data object shows ExtendedNamurStatusEnumList's texts).
    /// </summary>
    public enum ExtendedNamurStatus
    {
        [EnumEntryLabel]
        None = 0,
        [EnumEntryLabel]
        Disabled = 1,
        [EnumEntryLabel]
        DisabledFailure = 2,

        [EnumEntryLabel]
        Ok = 3,
        Good = Ok,
        Normal = Ok,
        NoAlarm = Ok,
        IsInMyOkSegment = Ok,

        [EnumEntryLabel]
        MaintenanceRequired = 4,
        Warning = MaintenanceRequired,
        IsInMyWarningSegment = MaintenanceRequired,

        [EnumEntryLabel]
        OutOfSpecification = 5,
        OutOfSpec = OutOfSpecification,
        OffSpec = OutOfSpecification,
        Alarm = OutOfSpecification,
        IsInMyAlarmSegment = OutOfSpecification,

        [EnumEntryLabel]
        Failure = 6,
        OutOfOperation = Failure,
        IsInMyErrorSegment = Failure,

        [EnumEntryLabel]
        IsInOtherOkSegment = 7,
        [EnumEntryLabel]
        IsInOtherWarningSegment = 8,
        [EnumEntryLabel]
        IsInOtherAlarmSegment = 9,
        [EnumEntryLabel]
        IsInOtherErrorSegment = 10,
        [EnumEntryLabel]
        SuppressedErrorAlarms = 11
    }
}
