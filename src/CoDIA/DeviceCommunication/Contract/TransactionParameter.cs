namespace CoDIA.DeviceCommunication.Contract
{
    /// <summary>
    /// A device parameter carried by a configured transaction.
    /// </summary>
    public class TransactionParameter
    {
        public DeviceParameter deviceParameter;

        public TransactionParameter()
        {
        }

        public TransactionParameter(DeviceParameter deviceParameter)
        {
            this.deviceParameter = deviceParameter;
        }
    }
}
