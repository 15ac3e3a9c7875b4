/*
 * Adapts one data object to whether the user is in service mode, and acts according to the
 * target's Tag. RecordCount gets a maximum of 999 in service mode and 20 otherwise. Amplitude gets
 * a newly generated enum range; in service mode its third entry is visible only when bit 64 of the
 * session capabilities is set, and outside service mode a selected value of 2 is reset to the
 * default. Osci_RecordDataSize is applicable only in service mode, and targets with any other tag
 * are left unchanged.
 */
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Infrastructure.Helper;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
    public class OsciServiceModeAdaption : ArgumentListeningDependencyBase
    {
        #region Implementation of ADataObjectDependencyBase

        /// <summary>
        /// Checks that the user capabilities and the session capabilities are given as arguments.
        /// </summary>
        public override void PerformDbCChecks()
        {
            // Order matters: Calculate reads the user capabilities from index 0 and the session
            // capabilities from index 1.
            DbC.Require(this, Arguments.Length == 2, "Exactly two argument are required!");
            DbC.Require(this, Arguments[0] is GenericEnumDataObject<EUserCapabilities>,
                "Argument must be of type 'GenericEnumDataObject<EUserCapabilities>'!");
            DbC.Require(this, Arguments[1] is CapabilitiesDataObject, "Argument must be of type 'CapabilitiesDataObject");
        }

        public override void Calculate(object sender)
        {
            //Typecast for easier handling
            DataObjectBase currentDataObject = DataObject as DataObjectBase;

            //Arguments[0] contains the Current EUserCapabilities, Arguments[1] contains the current Session Capabilities.
            bool isServiceMode = ((GenericEnumDataObject<EUserCapabilities>) Arguments[0]).Value == EUserCapabilities.Service;
            // Only bit 64 of this mask is used, and only for the Amplitude target.
            ulong capabilities = ((CapabilitiesDataObject) Arguments[1]).Value;

            //check current data object
            if (currentDataObject.Tag == "RecordCount")
            {
                DbC.Require(this, currentDataObject is U32DataObject, "Wrong target type!");

                if (isServiceMode)                
                    (currentDataObject as U32DataObject).Max = 999;                
                else                
                    (currentDataObject as U32DataObject).Max = 20;                
            }
            else
                if (currentDataObject.Tag == "Amplitude")
                {
                    // The as-cast gives null for a wrong type, and the Require below reports that
                    // null.
                    OsciRecordAmplitudeDataObject target = currentDataObject as OsciRecordAmplitudeDataObject;
                    DbC.Require(this, target != null, "Wrong target type!");

                    //get the actual bit   
                    bool recordAmplRaw = (capabilities & 64ul) > 0;
                
                    //refresh the Range                
                    EnumerationListValue enumItems = new EnumerationListValue(EnumListGenerator.CreateEnumerationList(typeof(OsciRecordAmplitude)));

                    // Example: in service mode with capabilities 0x40 the third entry is visible,
                    // and with 0x00 it is hidden. Outside service mode its visibility is not
                    // changed here.
                    if (isServiceMode)
                    {
                        enumItems[2].Visible = recordAmplRaw;
                    }
                    else if (target.Value == 2)
                    {
                        //outside service mode reset the selected enum item to the default value
                        target.SetVariantValueAndFlags( target.DefaultValue, EDataObjectFlags.None, EDataObjectFlags.IsModified);
                    }

                    // The new list replaces the range on every run, after any reset of the value,
                    // so a change in the capabilities takes effect on the next Calculate.
                    target.EnumEntries = enumItems;
                }
                else
                    if (currentDataObject.Tag == "Osci_RecordDataSize")
                    {              
                        currentDataObject.IsApplicable = isServiceMode;
                    }                       
        }

        #endregion
    }
}
