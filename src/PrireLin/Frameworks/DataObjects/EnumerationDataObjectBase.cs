using System;
using PrireLin.DataTypes;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Base of the enumeration data objects: an integer value that selects one of the entries. The
	/// entries may be replaced at run time (a dependency rebuilding the list); replacing them is no
	/// change of the value, so it calculates no rule: EnumEntriesChanged tells the subscribers of the
	/// EnumerationList attribute.
	/// </summary>
	public abstract class EnumerationDataObjectBase : I32DataObject
	{
		protected EnumerationListValue _enumEntries = EnumerationListValue.DefaultInstance;

		public EnumerationListValue EnumEntries
		{
			get { return _enumEntries; }
			set
			{
				if (Equals(_enumEntries, value))
					return;
				_enumEntries = value;
				OnAttributeChanged("EnumerationList");
				EventHandler handler = EnumEntriesChanged;
				if (handler != null)
					handler(this, EventArgs.Empty);
			}
		}

		/// <summary>Raised when the enumeration entries are replaced.</summary>
		public event EventHandler EnumEntriesChanged;
	}
}
