/*
 * Holds the module's two persisted string values: a tag defaulting to "DM-AM" and a unique
 * identifier kept as text.
 */
using PrireLin.Frameworks.FdtParametersAdapter;
using BrinoLin.Frameworks.BasicDataObjects;
using BrinoLin.Frameworks.BasicDataObjects.Framework;
using PrireLin.Frameworks.DataObjects;

namespace Briririx.Dmam.FdtAdapter
{
	public class DmamFdtParametersAdapterDataset : BasicDataObjectContainerBase
	{

		[Persistent]
		[StringDefault("DM-AM")]
		public StringDataObject Tag;

		[Persistent]
		public StringDataObject Uuid;
		
		
	} 
}
