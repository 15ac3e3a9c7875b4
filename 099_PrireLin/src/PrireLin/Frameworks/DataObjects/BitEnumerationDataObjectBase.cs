namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Base of the bit enumeration data objects: an unsigned 32 bit value whose set bits select
	/// entries (several at once).
	/// </summary>
	public abstract class BitEnumerationDataObjectBase : U32DataObject
	{
	}
}
