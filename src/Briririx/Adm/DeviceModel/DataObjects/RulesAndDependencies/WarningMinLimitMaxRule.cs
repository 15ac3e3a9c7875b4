/*
 * Derives a warning low limit from a warning high limit and a hysteresis value as the high limit
 * minus twice the hysteresis, rounded down to one decimal place. The checks pin down exactly two
 * double arguments and a writable double destination. The calculation runs only once every
 * argument reports that its source is synchronized.
 */
using System;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.Framework;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.DataTypes;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
    public class WarningMinLimitMaxRule : ArgumentListeningDependencyBase
    {
        override public void PerformDbCChecks()
        {
            DbC.Require(this, this.Arguments.Length == 2,
                "WarningMinLimitMaxRule requires exactly two arguments - WarningHighLimit and Hysteresis");
            DbC.Require(this, this.DataObject is DoubleDataObject,
                "Destination data objects shall be from type DoubleDataObject");
            DbC.Require(this, this.Arguments[0] is DoubleDataObject,
                "Source data objects shall be from type DoubleDataObject");
            DbC.Require(this, this.Arguments[1] is DoubleDataObject,
                "Source data objects shall be from type DoubleDataObject");
            DbC.Require(this, this.DataObject.Writable, "Destination data object must be writeable");
        }

        /// <summary>
        /// Returns false as soon as any argument is not source-synchronized, so no low limit is
        /// written from partly loaded values.
        /// </summary>
        public override bool Calculatable()
        {
            foreach (IAttribute iAttribute in Arguments)
            {
                // Each argument must implement IDataObjectStateWritable for this cast to succeed.
                if(!((IDataObjectStateWritable) iAttribute).IsSourceSynchronized)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Arguments are read by position: index 0 is the high limit and index 1 is the hysteresis.
        /// </summary>
        public override void Calculate(object sender)
        {
            double warningHighLimit = (Arguments[0] as DoubleDataObject).Value;
            // Example: high limit 50.07 and hysteresis 1.25 give 50.07 - 2.5 = 47.57, then 475.7,
            // floored to 475, so the result is 47.5. Math.Floor rounds toward negative infinity,
            // so -1.23 becomes -1.3.
            double hysteresis = (Arguments[1] as DoubleDataObject).Value;
            // need to round downwards
            var warningLowLimit = Math.Floor((warningHighLimit - (2 * hysteresis))*10)/10;
            (DataObject as DoubleDataObject).Value = warningLowLimit;
        }
    }
}
