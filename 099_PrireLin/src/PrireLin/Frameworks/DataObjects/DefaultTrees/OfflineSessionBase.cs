namespace PrireLin.Frameworks.DataObjects.DefaultTrees
{
	/// <summary>
	/// Root of the data objects of an offline session, shared by the sub modules of an application
	/// module.
	/// </summary>
	public abstract class OfflineSessionBase : DataObjectContainerBase
	{
	}
}
