namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Enumeration data object whose value must be one of its entries (no free values).
	/// </summary>
	public class NonExtendableEnumerationDataObject : EnumerationDataObject
	{
	}
}
