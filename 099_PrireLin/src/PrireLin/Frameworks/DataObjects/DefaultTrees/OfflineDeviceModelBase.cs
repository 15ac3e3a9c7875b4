namespace PrireLin.Frameworks.DataObjects.DefaultTrees
{
	/// <summary>
	/// Root of an offline device model (the dataset a DTM keeps and persists).
	/// </summary>
	public abstract class OfflineDeviceModelBase : DataObjectContainerBase
	{
		public EnvironmentInformationContainer EnvironmentInformation;

		public CommunicationInformationContainer CommunicationInformation;
	}
}
