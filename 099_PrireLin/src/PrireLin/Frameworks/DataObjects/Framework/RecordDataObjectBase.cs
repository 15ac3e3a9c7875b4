namespace PrireLin.Frameworks.DataObjects.Framework
{
	/// <summary>
	/// Base of the record data objects: one device value made of member data objects.
	/// </summary>
	public abstract class RecordDataObjectBase : DataObjectBase
	{
	}
}
