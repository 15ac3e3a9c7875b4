using PrireLin.Frameworks.DataObjects.Filters;

namespace PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF
{
	/// <summary>
	/// An FF block in the offline dataset: the standard parameters every block has (block tag,
	/// static revision, tag description, strategy, alert key, block mode) and the static revision
	/// of the last upload or download, which tells whether the device's configuration changed since.
	/// </summary>
	public class FFOfflineBlock : DataObjectContainerBase
	{
		[DeviceParameter("BLOCK_TAG")]
		[ConstantDeviceFilter(0, typeof(ByteArrayToASCIIString))]
		[DAWritable]
		[NoConstraints]
		[Persistent]
		public StringDataObject BLOCK_TAG;

		[DeviceParameter("ST_REV")]
		[NoConstraints]
		public U16DataObject ST_REV;

		[DeviceParameter("TAG_DESC")]
		[ConstantDeviceFilter(0, typeof(ByteArrayToASCIIString))]
		[DAWritable]
		[NoConstraints]
		[Persistent]
		public StringDataObject TAG_DESC;

		[DeviceParameter("STRATEGY")]
		[DAWritable]
		[NoConstraints]
		[Persistent]
		public U16DataObject STRATEGY;

		[DeviceParameter("ALERT_KEY")]
		[DAWritable]
		[NoConstraints]
		[Persistent]
		public U8DataObject ALERT_KEY;

		[DeviceParameter("MODE_BLK")]
		[DAWritable]
		[NoConstraints]
		[Persistent]
		public FFModeBlockRecord MODE_BLK;

		/// <summary>
		/// ST_REV of the device's block at the last upload or download.
		/// </summary>
		[NoConstraints]
		[Persistent]
		public U16DataObject Last_UpDownload_ST_REV;
	}
}
