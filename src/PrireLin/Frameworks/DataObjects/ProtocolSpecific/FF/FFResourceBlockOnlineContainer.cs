namespace PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF
{
	/// <summary>
	/// The resource block's parameters as read from the device (the same parameters as offline;
	/// the online block's session writes them to the device).
	/// </summary>
	public class FFResourceBlockOnlineContainer : FFResourceBlockOfflineContainer
	{
	}
}
