/*
 * Supplies the two choices for where the ALVATEC installation runs. Each choice pairs a localized
 * label and help text with an integer value: Local is 0 and Remote is 1.
 */
using System.Collections.Generic;
using PrireLin.Frameworks.DataObjects;
using PrireLin.DataTypes;
using BrinoLin.BasicDataTypes;

namespace Briririx.Alvatec.DeviceModel
{
    public class AlvatecLocationEnumeration : PrireLin.Frameworks.DataObjects.IEnumerationListProvider
    {
        #region IEnumerationListProvider Members

        public IList<EnumerationListEntry> GetList()
        {
            // A new array is built on each call. The last argument of each entry is the value that
            // identifies the choice.
            EnumerationListEntry[] elist =
              new EnumerationListEntry[]
              {
                  new EnumerationListEntry(new LocalizedStringValue("Alvatec.Strings", "enumAlvatecLocation.Local", "13c9ca59-d768-40b5-8362-360ddc1f2f79", "Local", "enumAlvatecLocation Local label", new object[0]),
                      new LocalizedStringValue("Alvatec.Strings", "enumAlvatecLocation.Local.Help", "4c36a121-1cb7-4a46-ada0-2e869996a155", "ALVATEC is installed on same PC", "enumAlvatecLocation Local help", new object[0]),
                       0),
                  new EnumerationListEntry(new LocalizedStringValue("Alvatec.Strings", "enumAlvatecLocation.Remote", "7295a836-ec21-48a3-b0bf-d47829cbf4ab", "Remote", "enumAlvatecLocation Remote label", new object[0]),
                      new LocalizedStringValue("Alvatec.Strings", "enumAlvatecLocation.Remote.Help", "179c9638-a05c-408d-9c8f-1a4be82e87fd", "ALVATEC is installed on a remote PC", "enumAlvatecLocation Remote help", new object[0]),
                       1)
              };

            // The array is returned directly as the IList, so its size is fixed, and Add or Remove
            // through the returned list throws.
            return elist;
        }

        #endregion
    }
}
