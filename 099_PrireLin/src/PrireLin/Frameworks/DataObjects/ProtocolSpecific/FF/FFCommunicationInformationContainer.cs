using PrireLin.DataTypes;

namespace PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF
{
	/// <summary>
	/// Whether the device model is connected to its device.
	/// </summary>
	public class FFCommunicationInformationContainer : DataObjectContainerBase
	{
		[NoConstraints]
		public GenericNonExtendableEnumerationDataObject<EConnectionState> ConnectionState;
	}
}
