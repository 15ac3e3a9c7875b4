/*
 * Supplies 255 enumeration entries labelled COM1 to COM255, each using its port number as its
 * value, with unlocalized labels.
 */
namespace Briririx.Shared.DataObjects
{
	using BrinoLin.BasicDataTypes;
	using BrinoLin.Infrastructure.Localization;
	using PrireLin.Frameworks.DataObjects;
	using PrireLin.DataTypes;
	using System.Collections;
    using System.Collections.Generic;

	public class PortEnumList : IEnumerationListProvider
	{
		public IList<EnumerationListEntry> GetList()
		{
			EnumerationListEntry[] entryList = new EnumerationListEntry[255];

			for (int i = 1; i <= 255; i++)
			{
                // Slot i-1 holds port i; for example, i = 3 gives the label built from "COM{0}"
                // with 3 at index 2 and value 3.
                entryList[i - 1] = new EnumerationListEntry(new LocalizedStringValue(new UnlocalizedString("COM{0}", i)), i);
            }

			return entryList;
		}
	}
}
