/*
 * Builds the entries of an enumeration-list data object from OutputSourceSettingsEnum, driven by
 * one or two enumeration arguments. An optional second argument with value 1 narrows the list to a
 * fixed set of values. A first argument with value 1 hides one entry by index. PerformDbCChecks
 * fixes the argument count and the types Calculate casts to.
 */
using System.Collections.Generic;
using Briririx.ZenraFen.DeviceModel.DataObjects;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Infrastructure.Helper;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
	public class OutputSourceSettingsEnumDependency : ArgumentListeningDependencyBase
	{
        public override void PerformDbCChecks()
        {
            DbC.Require(this, (Arguments.Length==1 || Arguments.Length==2), 
                "Exactly one or two argument expected!");
            DbC.Require(this, Arguments[0] is EnumerationDataObjectBase, 
                "Argument have to be a EnumerationDataObjectBase");
            if(Arguments.Length==2)
	            DbC.Require(this, Arguments[1] is EnumerationDataObjectBase, 
	                "Argument have to be a EnumerationDataObjectBase");
            DbC.Require(this, DataObject is EnumerationListAttributeDataObject, 
                "Destination data object has to be a EnumerationListAttributeDataObject");
            DbC.Require(this, DataObject.Writable, "Destination data object must be writable");
        }
		public override bool Calculatable()
		{
			return true;
		}

		public override void Calculate(object sender)
        {
            EnumerationDataObjectBase argument1 = Arguments[0] as EnumerationDataObjectBase;
            // Stays null with one argument, so the reduced list is only built when a second
            // argument exists and equals 1.
            EnumerationDataObjectBase argument2 = null;
            if(Arguments.Length==2)
                argument2 = Arguments[1] as EnumerationDataObjectBase;
            EnumerationListAttributeDataObject data = DataObject as EnumerationListAttributeDataObject;
            
            IList<EnumerationListEntry> list;
            // Value 1 is passed last in the reduced set, which the index chosen below for hiding
            // depends on.
            if(argument2 != null && argument2.Value == 1) // includeAO
                list = EnumListGenerator.CreateEnumerationList(
                    typeof(OutputSourceSettingsEnum), 
                    0, 38, 39, 32, 33, 36, 37, 34, 35, 1);
            else
                list = EnumListGenerator.CreateEnumerationList(
                    typeof(OutputSourceSettingsEnum));
            
            // Hides by position and not by value; in the reduced list Actual is the last entry,
            // otherwise it is at index 1.
            if(argument1.Value == 1)
                list[(argument2 != null && argument2.Value == 1) ? list.Count - 1 : 1].Visible = false; // Actual
			
			// The list is regenerated and the hiding step rerun on each call, so the result
			// follows the current argument values only.
			data.Value = list;
        }
	}
}
