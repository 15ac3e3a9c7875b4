/*
 * Lists the board types an ADM can report as an enum whose entries each carry a label attribute.
 */
using PrireLin.Infrastructure.Helper;

namespace Briririx.DataTypes
{
    /// <summary>
    /// Choices for the board type of an ADM (high byte of the combined board type).
    /// </summary>
    public class BoardTypeEnumList
    {
        /// <summary>
        /// No value is given explicitly, so the entries count up from Unknown = 0 in declaration
        /// order (DualSegmentModule is 13); inserting or reordering an entry shifts the numbers of
        /// all entries after it.
        /// </summary>
        public enum BoardTypeEnum
        {
            [EnumEntryLabel]
            Unknown,
            [EnumEntryLabel]
            NotAvailable,
            [EnumEntryLabel]
            INVALID,
            [EnumEntryLabel]
            BIS,
            [EnumEntryLabel]
            Uis,
            [EnumEntryLabel]
            Rev30Bis,
            [EnumEntryLabel]
            Ps4bis,
            [EnumEntryLabel]
            ProfiBisCard,
            [EnumEntryLabel]
            SAA2006,
            [EnumEntryLabel]
            Dart,
            [EnumEntryLabel]
            PC3E,
            [EnumEntryLabel]
            H_HART_USB_MODEM,
            [EnumEntryLabel]
            NoTrunkModule,
            [EnumEntryLabel]
            DualSegmentModule
        }
    }
}
