namespace Briririx.DataTypes
{
    /// <summary>
    /// Choices for the board redundancy of an ADM (low byte of the combined board type).
    /// </summary>
    public class BoardRedEnumList
    {
        public enum BoardRedEnum
        {
            NotAvailable,
            INVALID,
            RED,
            RedundantBus,
            RedundantIn_AB_Out,
            NotRedundant_AB_Out
        }
    }
}
