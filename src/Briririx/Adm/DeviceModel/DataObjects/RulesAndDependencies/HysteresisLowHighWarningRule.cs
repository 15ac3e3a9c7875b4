/*
 * Computes a double from three double arguments, in order the warning low limit, the warning high
 * limit and a maximum, and writes it to the destination data object. Calculatable holds the
 * calculation back until every argument's source is synchronized.
 */
using System;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
    public class HysteresisLowHighWarningRule : ArgumentListeningDependencyBase
    {
        #region ISubscriber-implementation
        /// <summary>
        /// Performs checks of preconditions for this method before each call
        /// this method is public for class-invariant access
        /// </summary>
        public override void PerformDbCChecks()
        {
            DbC.Require(this, Arguments.Length == 3, "HysteresisLowHighWarningRule requires exactly three arguments - WarningLowLimit, WarningHighLimit and AbsMax");
            DbC.Require(this, DataObject is DoubleDataObject, "Destination data objects shall be from type DoubleDataObject");
            DbC.Require(this, Arguments[0] is DoubleDataObject, "Source data objects shall be from type DoubleDataObject");
            DbC.Require(this, Arguments[1] is DoubleDataObject, "Source data objects shall be from type DoubleDataObject");
            DbC.Require(this, Arguments[2] is DoubleDataObject, "Source data objects shall be from type DoubleDataObject");
            DbC.Require(this, DataObject.Writable, "Destination data object must be writeable");
        }

        public override bool Calculatable()
        {
            foreach (IAttribute attribute in Arguments)
                if (!((IDataObjectStateWritable)attribute).IsSourceSynchronized)
                    return false;
            return true;
        }

        public override void Calculate(object sender)
        {
            // These are direct casts: an argument value that is not a DoubleValue throws an
            // InvalidCastException.
            double warningLowLimit = ((DoubleValue)Arguments[0].VariantValue).Value;
            double warningHighLimit = ((DoubleValue)Arguments[1].VariantValue).Value;
            double absMax = ((DoubleValue)Arguments[2].VariantValue).Value;

            // Takes half the distance between the limits, capped at absMax. For example, low 0,
            // high 20.5 and absMax 50 give min(10.25, 50) = 10.25, while absMax 5 gives 5. A high
            // limit below the low limit gives a negative value, which Min keeps.
            double hystLowHighWarning = Math.Min((warningHighLimit - warningLowLimit) / 2.0, absMax);
            // Math.Round with one decimal rounds half to even by default, so 10.25 becomes 10.2,
            // not 10.3.
            hystLowHighWarning = Math.Round(hystLowHighWarning, 1);

            DataObject.VariantValue = new DoubleValue(hystLowHighWarning);
        }
        #endregion
    }
}
