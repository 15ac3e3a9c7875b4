namespace PrireLin.Frameworks.DataObjects.DefaultTrees
{
	/// <summary>
	/// The DTM a device model belongs to (its version, written into reports and snapshots).
	/// </summary>
	public class DtmInformationContainer : DataObjectContainerBase
	{
		[NoConstraints]
		public StringDataObject Version;
	}
}
