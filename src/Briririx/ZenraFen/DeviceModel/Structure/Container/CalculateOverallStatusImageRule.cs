/*
 * Writes into a NAMUR-status enumeration object the worst status found among its arguments, each
 * of which must also be a NAMUR-status enumeration. PerformDbCChecks validates the argument count,
 * the types and the target's writability. Calculate folds the argument values pairwise with
 * NamurStatus.Worst.
 */
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.DataTypes;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
	public class CalculateOverallStatusImageRule : ArgumentListeningDependencyBase
    {

        public override void PerformDbCChecks()
        {
            // The condition Arguments.Length > 1 means two or more arguments are needed.
            DbC.Require(this, Arguments.Length > 1, "CalculateOverallStatusImageRule requires at least one argument");
            DbC.Require(this, (DataObject is GenericNonExtendableEnumerationDataObject<ENamurStatus>), "CalculateOverallStatusImageRule can only be applied to GenericLabeledNonExtendableEnumerationDataObject<ENamurStatus>");
            // Calculate assigns the target's Value, so a read-only target would fail there.
            DbC.Require(this, ((DataObjectBase)DataObject).Writable, "Target DataObject must be writable");

		    foreach(IAttribute attr in Arguments)
		    {
                DbC.Require(this, (attr is GenericNonExtendableEnumerationDataObject<ENamurStatus>), "CalculateOverallStatusImageRule can only be used with GenericLabeledNonExtendableEnumerationDataObject<ENamurStatus>s");
		    }
		}

        /// <summary>
        /// Returns true unconditionally, so the rule never reports itself as unable to calculate.
        /// </summary>
        public override bool Calculatable()
        {
            return true;
        }

        public override void Calculate(object sender)
        {
            GenericNonExtendableEnumerationDataObject<ENamurStatus> sourceWorst = (GenericNonExtendableEnumerationDataObject<ENamurStatus>)DataObject;
            // Starts from None so that the result is determined by the arguments as combined by
            // NamurStatus.Worst, taken in argument order.
            ENamurStatus worst = ENamurStatus.None; 
            for(int i = 0; i < Arguments.Length; i++)
            {
                GenericNonExtendableEnumerationDataObject<ENamurStatus> ns = (GenericNonExtendableEnumerationDataObject<ENamurStatus>)Arguments[i];
                worst = NamurStatus.Worst(worst, ns.Value);
            }

            // The target is assigned once, after every argument has been folded in.
            sourceWorst.Value = worst;
        }
	}
}
