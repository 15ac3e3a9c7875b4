namespace PrireLin.Frameworks.Communication.DeviceModelCommunicationService.Transactions
{
    /// <summary>
    /// A device transaction of the application's device communication configuration (the read or write of a device parameter), given its carrying types by DMCommMasterServer.PrepareTransactionTypes.
    /// </summary>
    public class Transaction
    {
    }
}
