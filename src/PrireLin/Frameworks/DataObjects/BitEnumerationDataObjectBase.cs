using PrireLin.DataTypes;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Base of the bit enumeration data objects: an unsigned 32 bit value whose set bits select
	/// entries (several at once); a dependency may replace the entries.
	/// </summary>
	public abstract class BitEnumerationDataObjectBase : U32DataObject
	{
		protected EnumerationListValue _enumEntries = EnumerationListValue.DefaultInstance;

		public EnumerationListValue EnumEntries
		{
			get { return _enumEntries; }
			set { _enumEntries = value; OnAttributeChanged("EnumerationList"); }
		}
	}
}
