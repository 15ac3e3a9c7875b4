/*
 * Copies a unit from an enumeration argument onto the Unit of its target data object. Calculate
 * reads the argument's integer value and casts it to FFUnitEnum. It looks up that entry's label
 * with EnumAttributeExtractor and stores the label as a LocalizedStringValue. Each recalculation
 * replaces the target's previous unit.
 */
using PrireLinHelper = PrireLin.Infrastructure.Helper;
using PrireLin.Frameworks.Communication;

using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
#region Forwarding of the Unit of an IDataObjectBase

    /// <summary>
    /// this class implements a unit forwarding
    /// </summary>
    public class TempUnitForwarder : ArgumentListeningDependencyBase
    {
        /// <summary>
        /// see base class for documentation
        /// </summary>
        public override void PerformDbCChecks()
        {
            DbC.Require(this, Arguments.Length == 1, "TempUnitForwarder requires one argument");
            DbC.Require(this, DataObject is DataObjectBase, "TempUnitRule can only be applied to DataObjectBase");
            // Calculate assigns the target's Unit, so a target with a fixed unit cannot be used.
            DbC.Require(this, (DataObject as DataObjectBase).Writable, "Unit of the Target DataObject must be writable (dynamic)");
            // Calculate also reads the argument as I32DataObject; an enumeration of another kind
            // yields null there and the value access throws.
            DbC.Require(this, Arguments[0] is EnumerationDataObjectBase, "TempUnitForwarder can only be used with EnumerationDataObjectBase");
        }

        /// <summary>
        /// see base class
        /// </summary>
        public override bool Calculatable()
        {
            // Returns true unconditionally, so the unit is forwarded whenever the rule is asked to
            // calculate.
            return true;
        }

        /// <summary>
        /// see base class
        /// </summary>
        public override void Calculate(object sender)
        {
            // The integer value is taken as an FFUnitEnum entry, so the argument's numbering must
            // match that enum for the label lookup to find the right entry.
            EnumerationDataObjectBase unitArg = Arguments[0] as EnumerationDataObjectBase;
            DataObjectBase thisDO = DataObject as DataObjectBase;

            //set new Unit
            thisDO.Unit = new LocalizedStringValue(PrireLinHelper.EnumAttributeExtractor.GetEnumEntryLabel((FFUnitEnum)(unitArg as I32DataObject).Value));
        }
    }

#endregion

}
