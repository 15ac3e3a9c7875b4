using System.Collections.Generic;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The entries of an enumeration data object as a data object of their own (its attribute
	/// "EnumerationList"): a dependency that sets it replaces the entries.
	/// </summary>
	public class EnumerationListAttributeDataObject : DataObjectBase
	{
		public EnumerationListAttributeDataObject()
		{
			_value = EnumerationListValue.DefaultInstance;
		}

		/// <summary>
		/// The list the provider gives.
		/// </summary>
		public EnumerationListAttributeDataObject(IEnumerationListProvider provider)
			: this(provider.GetList())
		{
		}

		public EnumerationListAttributeDataObject(IList<EnumerationListEntry> entries)
		{
			_value = new EnumerationListValue(entries);
		}

		public IList<EnumerationListEntry> Value
		{
			get { return ((EnumerationListValue)_value).Value; }
			set { VariantValue = new EnumerationListValue(value); }
		}
	}
}
