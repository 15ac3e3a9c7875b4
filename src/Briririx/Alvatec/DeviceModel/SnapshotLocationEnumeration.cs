/*
 * Supplies the two choices for where snapshots are kept, each a localized label and help text
 * paired with an integer value. The dataset option is 0 and manual configuration is 1.
 */
using System.Collections.Generic;
using PrireLin.Frameworks.DataObjects;
using PrireLin.DataTypes;
using BrinoLin.BasicDataTypes;

namespace Briririx.Alvatec.DeviceModel
{
    public class SnapshotLocationEnumeration : PrireLin.Frameworks.DataObjects.IEnumerationListProvider
    {
        #region IEnumerationListProvider Members

        public IList<EnumerationListEntry> GetList()
        {
            // The last argument of each entry is its value. The internal entry's label and help
            // share the same default text.
            EnumerationListEntry[] elist =
              new EnumerationListEntry[]
              {
                  new EnumerationListEntry(new LocalizedStringValue("Alvatec.Strings", "SnapshotLocationInternal", "71119355-ab10-4550-bf6b-740b6b312842", "DTM Dataset (Default)", "SnapshotLocationEnumeration Default help", new object[0]),
                      new LocalizedStringValue("Alvatec.Strings", "SnapshotLocationInternalHelp", "0bbae4b2-f2f5-4c89-959b-83faf80ff8de", "DTM Dataset (Default)", "SnapshotLocationEnumeration Default", new object[0]),
                       0),
                  new EnumerationListEntry(new LocalizedStringValue("Alvatec.Strings", "SnapshotLocationExternal", "8e4ef36b-7445-4f2b-8532-a7cc377fe75d", "Manual Configuration (HD2-DM-A only)", "SnapshotLocationEnumeration Manual help", new object[0]),
                      new LocalizedStringValue("Alvatec.Strings", "SnapshotLocationExternalHelp", "9cbeed4b-4a8b-48d8-b32d-e1bbf131a458", "Manual Configuration", "SnapshotLocationEnumeration Manual", new object[0]),
                       1)
              };

            // A new array is returned on each call. As an IList it has a fixed size, so Add or
            // Remove throws.
            return elist;
        }

        #endregion
    }
}
