namespace PrireLin.Frameworks.Communication.DeviceModelCommunicationService.Transactions
{
    /// <summary>
    /// The protocol form of a TransactionEntry that a device model communication server sends down and evaluates the answer of (DMCommMasterServer.ProcessTransactionResponse).
    /// </summary>
    public abstract class DeviceTransactionBase
    {
    }
}
