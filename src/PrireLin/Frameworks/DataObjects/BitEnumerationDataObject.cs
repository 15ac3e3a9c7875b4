/*
 * Fills a bit enumeration data object's entry list from an enum named by an attribute on it, and
 * exposes that list as the attribute "EnumerationList". ApplyAttribute builds the list,
 * GetAttributeValue reads it and SetAttributeValue replaces it; any other attribute or name goes
 * to the base class.
 */
using System;
using System.Collections.Generic;
using PrireLin.DataTypes;
using PrireLin.Infrastructure.Helper;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Bit enumeration data object whose entries (bits) come from the enum its field names
	/// (DynamicBitEnumerationEnum; ConstantBitEnumerationEnum with the bits of its mask only).
	/// </summary>
	public class BitEnumerationDataObject : BitEnumerationDataObjectBase
	{
		protected override BrinoLin.BasicDataTypes.CoDIAValue GetAttributeValue(string attributeName)
		{
			// Only "EnumerationList" is handled here; it returns the current entry list.
			return attributeName == "EnumerationList" ? _enumEntries : base.GetAttributeValue(attributeName);
		}

		protected override void SetAttributeValue(string attributeName, BrinoLin.BasicDataTypes.CoDIAValue value)
		{
			if (attributeName == "EnumerationList")
			{
				// Assigning through EnumEntries raises OnAttributeChanged, so a replaced list is
				// announced to listeners.
				EnumEntries = (EnumerationListValue)value;
			}
			else
			{
				base.SetAttributeValue(attributeName, value);
			}
		}

		protected override void ApplyAttribute(object attribute)
		{
			if (attribute is DynamicBitEnumerationEnumAttribute)
			{
				Type enumType = ((DynamicBitEnumerationEnumAttribute)attribute).Type;
				// Every entry generated from the enum is kept.
				_enumEntries = new EnumerationListValue(EnumListGenerator.CreateEnumerationList(enumType));
			}
			else if (attribute is ConstantBitEnumerationEnumAttribute)
			{
				ConstantBitEnumerationEnumAttribute bits = (ConstantBitEnumerationEnumAttribute)attribute;
				List<EnumerationListEntry> entries = new List<EnumerationListEntry>();
				foreach (EnumerationListEntry entry in EnumListGenerator.CreateEnumerationList(bits.Type))
				{
					// An entry is kept when its value shares at least one bit with the mask; with
					// mask 0x5, entries 0x1, 0x4 and 0x3 are kept and 0x2 is dropped.
					if (((uint)entry.Value.Value & bits.Mask) != 0)
					{
						entries.Add(entry);
					}
				}
				// The field is set directly, not through EnumEntries, so no attribute change is
				// raised while attributes are applied.
				_enumEntries = new EnumerationListValue(entries);
			}
			else
			{
				base.ApplyAttribute(attribute);
			}
		}
	}
}
