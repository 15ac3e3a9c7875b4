namespace PrireLin.Frameworks.DataObjects.DefaultTrees
{
	/// <summary>
	/// Root of the data objects of an offline session, shared by the sub modules of an application
	/// module.
	/// </summary>
	public abstract class OfflineSessionBase : DataObjectContainerBase
	{
		/// <summary>
		/// The communication state of the device model (follows the dataset's).
		/// </summary>
		public CommunicationInformationContainer CommunicationInformation;

		public SessionStateContainer SessionState;

		/// <summary>
		/// As the offline device model's: the environment's information, the device's capability
		/// bits (an ADM session's device identification sets them, $.Capabilities).
		/// </summary>
		public EnvironmentInformationContainer EnvironmentInformation;

		public CapabilitiesDataObject Capabilities;
	}
}
