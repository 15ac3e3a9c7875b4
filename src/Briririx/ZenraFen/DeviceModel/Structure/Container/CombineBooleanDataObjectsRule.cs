/*
 * Sets a boolean target to the logical OR of its boolean arguments. PerformDbCChecks checks the
 * argument count and types and that the target is writable. Calculate then combines the current
 * argument values.
 */
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
	public class CombineBooleanDataObjectsRule : ArgumentListeningDependencyBase
    {

        public override void PerformDbCChecks()
        {
            // The condition Arguments.Length > 1 means two or more arguments are needed.
            DbC.Require(this, Arguments.Length > 1, "CombineBooleanDataObjectsRule requires at least one argument");
            DbC.Require(this, (DataObject is BooleanDataObject), "CombineBooleanDataObjectsRule can only be applied to BooleanDataObject");
            DbC.Require(this, ((DataObjectBase)DataObject).Writable, "Target DataObject must be writable");

		    foreach(IAttribute attr in Arguments)
		    {
                DbC.Require(this, (attr is BooleanDataObject), "CombineBooleanDataObjectsRule can only be used with BooleanDataObject");
		    }
		}

        public override void Calculate(object sender)
        {
            // Starts false and ORs each value in, so the result is true if any argument is true;
            // e.g. false, true, false gives true.
            bool retVal = false;
            // Every argument is visited even after a true value has been seen.
            foreach(IAttribute attr in Arguments)
            {
                BooleanDataObject o = (BooleanDataObject)attr;
                retVal |= o.Value;
            }
            (DataObject as BooleanDataObject).Value = retVal;
        }
	}
}
