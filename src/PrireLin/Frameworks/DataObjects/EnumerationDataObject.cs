/*
 * Keeps an integer selection together with its list of entries. ApplyAttribute builds the list
 * from whichever enumeration attribute the field carries: an enum type, a provider type, or a
 * default selection. Afterwards the list can be read and replaced through the "EnumerationList"
 * attribute name. SetVisibleItems rebuilds the list from an enum type, keeping only the given
 * values.
 */
using System;
using PrireLin.DataTypes;
using PrireLin.Infrastructure.Helper;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Integer data object whose value selects one of its enumeration entries. The entries come from
	/// the field's enumeration attributes (EnumEntries of the base).
	/// </summary>
	public class EnumerationDataObject : EnumerationDataObjectBase
	{
		/// <summary>
		/// Shows only the given values of the enumeration type.
		/// </summary>
		public void SetVisibleItems(int[] visibleItems, Type enumType)
		{
			EnumEntries = new EnumerationListValue(EnumListGenerator.CreateEnumerationList(enumType, visibleItems));
		}

		protected override BrinoLin.BasicDataTypes.CoDIAValue GetAttributeValue(string attributeName)
		{
			return attributeName == "EnumerationList" ? _enumEntries : base.GetAttributeValue(attributeName);
		}

		protected override void SetAttributeValue(string attributeName, BrinoLin.BasicDataTypes.CoDIAValue value)
		{
			if (attributeName == "EnumerationList")
			{
				// Goes through EnumEntries rather than the field, so an equal list is ignored. A
				// different list raises the EnumerationList attribute change and
				// EnumEntriesChanged. The cast throws if the value is not an EnumerationListValue.
				EnumEntries = (EnumerationListValue)value;
			}
			else
			{
				base.SetAttributeValue(attributeName, value);
			}
		}

		protected override void ApplyAttribute(object attribute)
		{
			if (attribute is DynamicEnumerationEnumAttribute)
			{
				Type enumType = ((DynamicEnumerationEnumAttribute)attribute).EnumType;
				// A null type comes from the parameterless attribute constructor. It leaves the
				// current entries in place, for a dependency to supply them.
				if (enumType != null)
				{
					int[] visibleItems = ((DynamicEnumerationEnumAttribute)attribute).VisibleItems;
					// With no visible items every labelled member becomes an entry; otherwise only
					// members with the listed values do. The field is assigned directly, so no
					// change event is raised here.
					_enumEntries = new EnumerationListValue(visibleItems == null ? EnumListGenerator.CreateEnumerationList(enumType) : EnumListGenerator.CreateEnumerationList(enumType, visibleItems));
				}
			}
			else if (attribute is ConstantEnumerationEnumAttribute)
			{
				Type enumType = ((ConstantEnumerationEnumAttribute)attribute).Type;
				_enumEntries = new EnumerationListValue(EnumListGenerator.CreateEnumerationList(enumType));
			}
			else if (attribute is ConstantEnumerationListProviderAttribute || attribute is DynamicEnumerationListProviderAttribute)
			{
				Type providerType = attribute is ConstantEnumerationListProviderAttribute
					? ((ConstantEnumerationListProviderAttribute)attribute).Type
					: ((DynamicEnumerationListProviderAttribute)attribute).Type;
				// The provider type must implement IEnumerationListProvider and have a
				// parameterless constructor, or this line throws.
				IEnumerationListProvider provider = (IEnumerationListProvider)Activator.CreateInstance(providerType);
				_enumEntries = new EnumerationListValue(provider.GetList());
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
