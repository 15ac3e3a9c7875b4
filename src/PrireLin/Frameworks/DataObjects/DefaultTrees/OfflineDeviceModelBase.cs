namespace PrireLin.Frameworks.DataObjects.DefaultTrees
{
	/// <summary>
	/// Root of an offline device model (the dataset a DTM keeps and persists).
	/// </summary>
	public abstract class OfflineDeviceModelBase : DataObjectContainerBase
	{
		public EnvironmentInformationContainer EnvironmentInformation;

		public CommunicationInformationContainer CommunicationInformation;

		/// <summary>
		/// The capability bits of the device (what its firmware supports), as the device model works them out.
		/// </summary>
		public CapabilitiesDataObject Capabilities;
	}
}
