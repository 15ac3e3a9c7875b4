using BrinoLin.Frameworks.BasicDataObjects;
using PrireLin.Frameworks.DataObjects;

namespace Briririx.ZenraFen.FdtAdapter
{
	/// <summary>
	/// The FF parameters adapter's shadow of the device model's address: the node address and the
	/// physical device tag the FDT frame sees as the DTM's bus address and tag.
	/// </summary>
	public class FFShadowDataset : BasicDataObjectContainerBase
	{
		[Persistent]
		public U8DataObject Address;

		[Persistent]
		public StringDataObject PDTag;
	}
}
