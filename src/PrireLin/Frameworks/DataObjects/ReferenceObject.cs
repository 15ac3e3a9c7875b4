using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Data object whose value is a reference type; the subclass sets the initial value and reads it
	/// through VariantValue (a copy) or UnclonedVariantValue.
	/// </summary>
	public abstract class ReferenceObject : DataObjectBase
	{
	}
}
