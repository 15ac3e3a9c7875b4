using PrireLin.Frameworks.DataObjects;

namespace BrinoLin.Frameworks.BasicDataObjects
{
	/// <summary>
	/// A node of a basic data object tree (the older name of the data object container): its public
	/// fields are the data objects and the child containers.
	/// </summary>
	public abstract class BasicDataObjectContainerBase : DataObjectContainerBase
	{
	}
}
