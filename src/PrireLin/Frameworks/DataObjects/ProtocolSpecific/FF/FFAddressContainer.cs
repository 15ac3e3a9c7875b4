namespace PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF
{
	/// <summary>
	/// Where an FF device is found on its H1 link: link id, node address, selector and its physical
	/// device tag (PDTag the tag the DTM gives it, PDTagDevice the one read from the device).
	/// </summary>
	public class FFAddressContainer : DataObjectContainerBase
	{
		[NoConstraints]
		[DAWritable]
		[Persistent]
		public U16DataObject LinkId;

		[NoConstraints]
		[DAWritable]
		[Persistent]
		public U8DataObject Address;

		[NoConstraints]
		[DAWritable]
		[Persistent]
		public U32DataObject Selector;

		[NoConstraints]
		[DAWritable]
		[Persistent]
		public StringDataObject PDTag;

		[NoConstraints]
		public StringDataObject PDTagDevice;
	}
}
