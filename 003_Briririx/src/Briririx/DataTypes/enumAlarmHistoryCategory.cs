namespace Briririx.DataTypes
{
    /// <summary>
    /// What an alarm history entry records (its "actual" byte): bit 0 set when the alarm or warning
    /// appears, bit 1 set for a warning (maintenance required) rather than an alarm (out of
    /// specification).
    /// </summary>
    public enum enumAlarmHistoryCategory : byte
    {
        AlarmGoing = 0,
        AlarmComing = 1,
        WarningGoing = 2,
        WarningComing = 3
    }
}
