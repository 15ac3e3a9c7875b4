namespace PrireLin.Frameworks.Communication.DeviceModelCommunicationService.Transactions
{
    /// <summary>
    /// One queued use of a configured Transaction, which DMCommMasterServer.TransactionEntries2DeviceTransactions turns into device transactions.
    /// </summary>
    public class TransactionEntry
    {
    }
}
