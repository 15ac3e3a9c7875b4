namespace Briririx.DataTypes
{
    /// <summary>
    /// Which entries an alarm list shows: all, only those in alarm now, or those that had an
    /// alarm or warning within the given time. The further names are the same filters as the
    /// alarm-filter choice list and the ALVATEC diagnostics name them.
    /// </summary>
    public enum EAlarmFilter
    {
        NoFilter,
        OnlyCurrentAlarms,
        LastHour,
        Last6Hours,
        LastDay,
        LastWeek,
        LastMonth,
        LastYear,

        ShowAll = NoFilter,
        ShowOnlyErrors = OnlyCurrentAlarms,
        ShowOnlyErrorsLastHour = LastHour,
        ShowOnlyErrorsLast6Hours = Last6Hours,
        ShowOnlyErrorsLastDay = LastDay,
        ShowOnlyErrorsLastWeek = LastWeek,
        ShowOnlyErrorsLastMonth = LastMonth,
        ShowOnlyErrorsLastYear = LastYear,

        AllEntries = NoFilter,
        NAMUR_NONE = NoFilter,
        ErrorsAndWarningsOnly = OnlyCurrentAlarms
    }
}
