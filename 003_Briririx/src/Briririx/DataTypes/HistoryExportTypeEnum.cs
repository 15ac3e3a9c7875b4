namespace Briririx.DataTypes
{
    /// <summary>
    /// The kinds of history export (directly to Excel, CSV file, history file, text file, none).
    /// </summary>
    public enum HistoryExportTypeEnum
    {
        DIRECTLY_TO_EXCEL,
        CSV,
        HIS,
        TXT,
        NONE
    }
}
