using PrireLin.DataTypes;

namespace PrireLin.Frameworks.DataObjects.DefaultTrees
{
	/// <summary>
	/// The state of the device model's communication: the connection state and whether communication
	/// with the device is enabled (rules make the online commands writable by it).
	/// </summary>
	public class CommunicationInformationContainer : DataObjectContainerBase
	{
		[NoConstraints]
		public GenericNonExtendableEnumerationDataObject<EConnectionState> ConnectionState;

		[NoConstraints]
		public BooleanDataObject CommunicationEnabled;
	}
}
