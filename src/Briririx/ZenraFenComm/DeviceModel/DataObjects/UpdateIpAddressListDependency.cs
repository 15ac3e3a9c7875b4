/*
 * Rebuilds an enumeration object's choices from a scanned device list and a stored IP address,
 * then selects the entry matching that address. Calculatable holds the calculation back while the
 * scanned list is still marked insecure. The entries are the generated AutoDetect entry, then one
 * per scanned device, then one extra entry for the stored address when it is not among the
 * devices.
 */
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Infrastructure.Helper;
using Briririx.DataTypes;
using System.Collections.Generic;
using PrireLin.Frameworks.DataObjects.Framework;
using BrinoLin.BasicDataTypes;

namespace Briririx.ZenraFenComm.DeviceModel.DataObjects
{
    public class UpdateIpAddressListDependency : ArgumentListeningDependencyBase
    {
        public override void PerformDbCChecks()
        {
            DbC.Require(this, Arguments.Length == 2, "Exactly two arguments expected!");
            DbC.Require(this, Arguments[0] is GenericListDataObject<DgwData>, "1st argument has to be a DgwListDataObject");
            DbC.Require(this, Arguments[1] is StringDataObject, "2nd argument has to be a StringDataObject");            
            DbC.Require(this, DataObject is EnumerationDataObject, "");
        }

        public override bool Calculatable()
        {
            // we need to wait for the scan results
            return !((IDataObjectState)Arguments[0]).IsInsecure;
        }

        public override void Calculate(object sender)
        {
            // holt den Parameter
            GenericListDataObject<DgwData> dgwDataList = Arguments[0] as GenericListDataObject<DgwData>;
            StringDataObject ipAddress = Arguments[1] as StringDataObject;

            // we will modify this
            EnumerationDataObject enumDataObject = DataObject as EnumerationDataObject;

            // Read before the entry list is replaced, so the branch at the end depends on the flag
            // as it stood when this calculation began.
            bool previousSessionModifiedFlag = enumDataObject.IsSessionModified;
            // Holds the single AutoDetect entry of EnumIpAddressList, with value 0. The device
            // loop below writes from index 1, which relies on this count.
            IList<EnumerationListEntry> enumEntryList = EnumListGenerator.CreateEnumerationList(typeof(EnumIpAddressList));

            // check if the ip address does not already come from the scan
            bool foundExistingIpAddress = string.IsNullOrEmpty(ipAddress.Value);
            // An empty stored address counts as found so that no extra entry is added. Otherwise
            // the scan is searched for an exact match.
            if (foundExistingIpAddress == false)
            {
                for (int i = 0; i < dgwDataList.Value.Length; i++)
                {
                    if (dgwDataList.Value[i].IpAddress == ipAddress.Value)
                    {
                        foundExistingIpAddress = true;
                        break;
                    }
                }
            }

            // erstellt die neue Auswahlliste
            // the resulting size of EnumerationEntryList 
            EnumerationListEntry[] EnumerationEntryList;

            if (foundExistingIpAddress)
                EnumerationEntryList = new EnumerationListEntry[dgwDataList.Value.Length + enumEntryList.Count];
            else
                EnumerationEntryList = new EnumerationListEntry[dgwDataList.Value.Length + enumEntryList.Count + 1];

            // and copy enum entries
            enumEntryList.CopyTo(EnumerationEntryList, 0);

            for (int i = 0; i < dgwDataList.Value.Length; i++)
            {
                // Each device shows as address [tag] and uses its Id as the enum value. Its help
                // text is the bare address, which ForwardIpAddressDependency and the lookup below
                // read.
                EnumerationEntryList[i + 1] = new EnumerationListEntry(
                    new LocalizedStringValue(new UnlocalizedString("{0} [{1}]", dgwDataList.Value[i].IpAddress, dgwDataList.Value[i].Tag)),
                    new LocalizedStringValue(new UnlocalizedString(dgwDataList.Value[i].IpAddress)), dgwDataList.Value[i].Id);
            }

            // add the entry containing the ipaddress from project
            if(!foundExistingIpAddress)
                EnumerationEntryList[EnumerationEntryList.Length-1] = new EnumerationListEntry(
                    new LocalizedStringValue(new UnlocalizedString(ipAddress.Value)),
                    new LocalizedStringValue(new UnlocalizedString(ipAddress.Value)), int.MaxValue);

            // sets the value
            enumDataObject.EnumEntries = new EnumerationListValue(EnumerationEntryList);


            // determine value
            int value = enumDataObject.Value;

            // An empty address selects AutoDetect. Otherwise the help-text search hits either a
            // device entry or the appended entry, so the value becomes a device Id or
            // int.MaxValue.
            if (string.IsNullOrEmpty(ipAddress.Value))
                value = 0;

            // othewise we need to look for the index of an enumValue with same help label
            else
            {
                for (int i = 1; i < EnumerationEntryList.Length; i++)
                {
                    if (EnumerationEntryList[i].Help.Value.DefaultText == ipAddress.Value)
                    {
                        value = EnumerationEntryList[i].Value.Value;
                        break;
                    }
                }
            }

            // check if value has changed
            // using previousSessionModifiedFlag!
            // when frameworkDP sends new values and sets session modified to true
            if (value != enumDataObject.Value)
            {
                // If the object was already session modified, the value is assigned directly;
                // otherwise it goes through SetVariantValueAndFlags with None and IsSecure as flag
                // arguments.
                if (previousSessionModifiedFlag)
                {
                    // we can set the value directly
                    enumDataObject.Value = value;
                }
                else
                {
                    enumDataObject.SetVariantValueAndFlags(new I32Value(value), EDataObjectFlags.None, EDataObjectFlags.IsSecure);
                }
            }
        }

        public UpdateIpAddressListDependency()
        {
        }
    }
}
