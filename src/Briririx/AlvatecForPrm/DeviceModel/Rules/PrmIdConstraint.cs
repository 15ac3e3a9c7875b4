using System;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects;

namespace Briririx.AlvatecForPrm.DeviceModel.Rules
{
    /// <summary>
    /// A constraint that checks id-values for PRM topology
    /// Allowed range is 0 for topology without PRM and 1000..4999 for PRM topology
    /// </summary>
    public class PrmIdConstraint : ConstraintBase
    {
        /// <summary>
        /// This method will be called to ensure the correct specification
        /// of connected data objects in DataObject and Arguments.
        /// </summary>
        public override void PerformDbCChecks()
        {
            // Takes no arguments; only the U32 value of the target is checked.
            DbC.Require(this, Arguments.Length == 0, "PrmIdConstraint requires no argument");
            DbC.Require(this, DataObject is U32DataObject, "PrmIdConstraint can only be applied to U32DataObjects");
        }

        /// <summary>
        /// This function will be called by DataObjects to check the constraint.
        /// </summary>
        public override bool Calculate()
        {
            UInt32 value = (DataObject as U32DataObject).Value;
            bool isValid = false;

            // Test if value is in range
            if (value == 0)
                isValid = true;
            else if (value >= 1000 && value < 5000)
                isValid = true;

            return isValid;
        }
    }
}
