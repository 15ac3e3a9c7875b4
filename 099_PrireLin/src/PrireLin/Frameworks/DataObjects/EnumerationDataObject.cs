using System;
using PrireLin.DataTypes;
using PrireLin.Infrastructure.Helper;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Integer data object whose value selects one of its enumeration entries. The entries come from
	/// the field's enumeration attributes and may be replaced at run time (a dependency rebuilding the
	/// list); a new list is told to the listeners as a change of the object (as a flag change is), so
	/// that subscribers of its EnumerationList attribute get it.
	/// </summary>
	public class EnumerationDataObject : EnumerationDataObjectBase
	{
		private EnumerationListValue _enumEntries = EnumerationListValue.DefaultInstance;

		public EnumerationListValue EnumEntries
		{
			get { return _enumEntries; }
			set
			{
				if (Equals(_enumEntries, value))
					return;
				_enumEntries = value;
				OnChanged();
			}
		}

		protected override void ApplyAttribute(object attribute)
		{
			if (attribute is DynamicEnumerationEnumAttribute)
			{
				Type enumType = ((DynamicEnumerationEnumAttribute)attribute).EnumType;
				_enumEntries = new EnumerationListValue(EnumListGenerator.CreateEnumerationList(enumType));
			}
			else if (attribute is DynamicEnumerationDefaultAttribute)
			{
				_value = new BrinoLin.BasicDataTypes.I32Value(((DynamicEnumerationDefaultAttribute)attribute).Default);
			}
			else
			{
				base.ApplyAttribute(attribute);
			}
		}
	}
}
