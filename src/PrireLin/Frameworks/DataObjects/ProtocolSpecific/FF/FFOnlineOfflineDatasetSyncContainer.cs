namespace PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF
{
	/// <summary>
	/// What the last upload or download found: the serial number of the device the dataset was
	/// exchanged with.
	/// </summary>
	public class FFOnlineOfflineDatasetSyncContainer : DataObjectContainerBase
	{
		[NoConstraints]
		[Persistent]
		public StringDataObject LastUpDownloadSerial;
	}
}
