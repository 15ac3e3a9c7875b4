namespace PrireLin.Frameworks.DataObjects.DefaultTrees
{
    /// <summary>
    /// Root of the data objects of an online session: what a port of a device model module (a
    /// GUI, the upload and download) works on while the device is online.
    /// </summary>
    public abstract class OnlineSessionBase : DataObjectContainerBase
    {
        /// <summary>
        /// The communication state of the device model (follows the dataset's).
        /// </summary>
        public CommunicationInformationContainer CommunicationInformation;

        public SessionStateContainer SessionState;

        /// <summary>
        /// As the online device model's: the device's type, the DTM's and the environment's
        /// information, the device's capability bits.
        /// </summary>
        public DeviceTypeInformationContainer DeviceTypeInformation;

        public DtmInformationContainer DtmInformation;

        public EnvironmentInformationContainer EnvironmentInformation;

        public CapabilitiesDataObject Capabilities;

        public UserInformationContainer UserInformation;
    }
}
