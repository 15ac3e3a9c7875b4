namespace PrireLin.Frameworks.Communication.DeviceModelCommunicationService.Transactions
{
    /// <summary>
    /// The device communication configuration of a device model communication: the transactions
    /// that read and write the device's parameters (DMCommMasterServer.Initialize).
    /// </summary>
    public class DeviceCommunication
    {
        public Transaction[] Transactions = new Transaction[0];
    }
}
