namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Base of the enumeration data objects: an integer value that selects one of the entries.
	/// </summary>
	public abstract class EnumerationDataObjectBase : I32DataObject
	{
	}
}
