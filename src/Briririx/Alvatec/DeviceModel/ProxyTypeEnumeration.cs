/*
 * Supplies the three proxy choices (default system proxy, no proxy, manual configuration) as
 * localized enumeration entries. Each entry has a label and a help text, and its value is the
 * matching enumSoapProxy member cast to Int32.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BrinoLin.BasicDataTypes;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

using Briririx.Services.Communication.AlvatecCommunicationService;

namespace Briririx.Alvatec.DeviceModel
{
    /// <summary>
    /// Provider used for the proxy types.
    /// </summary>
    public class ProxyTypeEnumeration : IEnumerationListProvider
    {
        /// <summary>
        /// Proxy type.
        /// </summary>
        public enumSoapProxy Enumeration;

        #region IEnumerationListProvider Members

        /// <summary>
        /// Gets the proxy type enumeration list.
        /// </summary>
        /// <returns></returns>
        public IList<EnumerationListEntry> GetList()
        {
            // Each entry is written to the slot equal to its enum value. The three members must
            // therefore map to 0, 1 and 2; a value of 3 or more would throw
            // IndexOutOfRangeException, and two equal values would overwrite a slot.
            EnumerationListEntry[] result = new EnumerationListEntry[3];

            // The first LocalizedStringValue is the label (key ProxyTypeEnumDefault) and the
            // second is the help text (key ProxyTypeEnumDefaultHelp). The value equals the slot
            // index.
            result[(int)enumSoapProxy.DefaultProxy] = 
                new EnumerationListEntry(
                new LocalizedStringValue(
                "Alvatec.Strings", "ProxyTypeEnumDefault", "e9fd77c5-e52d-4669-801c-b82b601291e8",
                "Default Windows Proxy",
                "ProxyTypeEnumeration Default help"),
                new LocalizedStringValue(
                "Alvatec.Strings", "ProxyTypeEnumDefaultHelp", "99a4509b-5f96-4d57-ae6b-9bff45c9c19e",
                "Default Windows Proxy",
                "ProxyTypeEnumeration Default"),
                (Int32) enumSoapProxy.DefaultProxy);

            result[(int)enumSoapProxy.NoProxy] =
                new EnumerationListEntry(
                new LocalizedStringValue(
                "Alvatec.Strings", "ProxyTypeEnumNoProxy", "1af2c4f5-2560-4d57-a749-1bd2e092428a",
                "No Proxy",
                "ProxyTypeEnumeration no Proxy help"),
                new LocalizedStringValue(
                "Alvatec.Strings", "ProxyTypeEnumNoProxyHelp", "12d0ac41-85a5-4d61-bda9-be2021dc027d",
                "No Proxy",
                "ProxyTypeEnumeration No Proxy"),
                (Int32)enumSoapProxy.NoProxy);

            result[(int)enumSoapProxy.ManualProxy] =
                new EnumerationListEntry(
                new LocalizedStringValue(
                "Alvatec.Strings", "ProxyTypeEnumManual", "a3c41ca8-2bab-4f4d-8042-25af8ce19bdc",
                "Manual Proxy Configuration",
                "ProxyTypeEnumeration Manual help"),
                new LocalizedStringValue(
                "Alvatec.Strings", "ProxyTypeEnumManualHelp", "fb5f2a77-2864-4906-9065-42d7a424450a",
                "Manual Proxy Configuration",
                "ProxyTypeEnumeration Manual"),
                (Int32)enumSoapProxy.ManualProxy);
            
            // The array is returned as the IList, ordered by enum value rather than by the order
            // of the assignments above.
            return result;
        }

        #endregion
    }
}
