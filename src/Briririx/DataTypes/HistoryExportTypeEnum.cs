using PrireLin.Infrastructure.Helper;

namespace Briririx.DataTypes
{
    /// <summary>
    /// The kinds of history export (directly to Excel, CSV file, history file, text file, none).
    /// </summary>
    public enum HistoryExportTypeEnum
    {
        [EnumEntryLabel]
        DIRECTLY_TO_EXCEL,
        [EnumEntryLabel]
        CSV,
        [EnumEntryLabel]
        HIS,
        [EnumEntryLabel]
        TXT,
        [EnumEntryLabel]
        NONE
    }
}
