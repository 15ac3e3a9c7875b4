namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Bit enumeration data object whose entries stay those of its enum.
	/// </summary>
	public class NonExtendableBitEnumerationDataObject : BitEnumerationDataObject
	{
	}
}
