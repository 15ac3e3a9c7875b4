/*
 * Builds the selectable list of ADM Modbus addresses 1 to 247. Each entry shows its number as
 * unlocalized text and carries the same number as its value.
 */
using System.Collections.Generic;

using PrireLin.Frameworks.DataObjects;
using PrireLin.DataTypes;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;

namespace Briririx.Alvatec.DeviceModel.DataObjects
{
    /// <summary>
    /// Provider used for ADM Modbus addresses.
    /// </summary>
    public class AdmAddressEnumList : IEnumerationListProvider
    {
        #region IEnumerationListProvider Members

        /// <summary>
        /// Gets the adm address enumeration list.
        /// </summary>
        /// <returns></returns>
        public IList<EnumerationListEntry> GetList() 
        {
            // The array length matches the loop bound. Slot i-1 holds address i, so address 1
            // lands in slot 0 and address 247 in slot 246.
            EnumerationListEntry[] result = new EnumerationListEntry[247];

            for (int i = 1; i <= 247; i++)
            {
                result[i - 1] =
                    new EnumerationListEntry(
                        new LocalizedStringValue(
                            new UnlocalizedString("{0}", i)), i);
            }    

            return result;
        }

        #endregion
    }
}
