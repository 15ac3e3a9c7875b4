namespace Briririx.DataTypes
{
    /// <summary>
    /// What an entry of an ADM's alarm history tells (the entry's "actual" byte): an alarm (out of
    /// specification) or a warning (maintenance required) that appeared or disappeared.
    /// </summary>
    public enum enumAlarmHistoryCategory : byte
    {
        AlarmComing = 0,
        AlarmGoing = 1,
        WarningComing = 2,
        WarningGoing = 3
    }
}
