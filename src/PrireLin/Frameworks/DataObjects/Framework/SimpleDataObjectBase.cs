namespace PrireLin.Frameworks.DataObjects.Framework
{
	/// <summary>
	/// Base of the data objects of a single value of a device model's own type (the snapshot arrays):
	/// the subclass sets the value in its constructor and gives it typed.
	/// </summary>
	public abstract class SimpleDataObjectBase : DataObjectBase
	{
	}
}
