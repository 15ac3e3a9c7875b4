namespace Briririx.DataTypes
{
    /// <summary>
    /// Choices for the board type of an ADM (high byte of the combined board type).
    /// </summary>
    public class BoardTypeEnumList
    {
        public enum BoardTypeEnum
        {
            Unknown,
            NotAvailable,
            INVALID,
            BIS,
            Uis,
            Rev30Bis,
            Ps4bis,
            ProfiBisCard,
            SAA2006,
            Dart,
            PC3E,
            H_HART_USB_MODEM,
            NoTrunkModule,
            DualSegmentModule
        }
    }
}
