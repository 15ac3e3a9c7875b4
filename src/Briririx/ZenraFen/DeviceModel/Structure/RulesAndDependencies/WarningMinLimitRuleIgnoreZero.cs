using System;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.Framework;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies
{
    /// <summary>
    /// This class implements a data object dependency rule {two sanity values}, used for configuring a dependency between a 
    /// low limit warning/alarm threshold and the hysteresis
    /// </summary>
    public class WarningMinLimitRuleIgnoreZero : ArgumentListeningDependencyBase
    {
        /// <summary>
        /// Initializes member
        /// </summary>
        public WarningMinLimitRuleIgnoreZero() { }

        /// <summary>
        /// Performs checks whether members are initialized
        /// </summary>
        public override void PerformDbCChecks()
        {
            // Argument order is fixed: 0 is the alarm threshold, 1 is the enable flag and 2 is the
            // hysteresis; Calculate casts them by these positions.
            DbC.Require(this, Arguments.Length == 3, @"WarningMinLimitMaxRule requires exactly 3 arguments - Value, WarningEnabled and Hysteresis");
            DbC.Require(this, DataObject is DoubleDataObject, @"Destination data objects shall be from type DoubleDataObject");
            DbC.Require(this, Arguments[0] is DoubleDataObject, @"Source data objects shall be from type DoubleDataObject");
            DbC.Require(this, Arguments[1] is BooleanDataObject, @"Source data objects shall be from type BooleanDataObject");
            DbC.Require(this, Arguments[2] is DoubleDataObject, @"Source data objects shall be from type DoubleDataObject");
            DbC.Require(this, DataObject.Writable, @"Destination data object must be writeable");
        }

        /// <summary>
        /// Determines whether calculation can be executed
        /// </summary>
        /// <returns>true -> Calculation can be executed
        ///          false -> Calculation can not be executed</returns>
        public override bool Calculatable()
        {
            // test if all arguments are sysnchronized
            foreach (IAttribute argument in Arguments)
                if (((IDataObjectStateWritable)argument).IsSourceSynchronized == false)
                    return false;

            // The rule runs only after every argument has been synchronized from its source, so
            // limits are never computed from stale values.
            return true;
        }

        /// <summary>
        /// Calculates the destination data object
        /// </summary>
        /// <param name="sender">Sender</param>
        public override void Calculate(object sender)
        {
            // The destination is the warning threshold whose lower bound depends on the alarm
            // threshold.
            DoubleDataObject dObjAlarmThreshold = Arguments[0] as DoubleDataObject;
            BooleanDataObject bObjAlarmEnable = Arguments[1] as BooleanDataObject;
            DoubleDataObject dObjHysteresis = Arguments[2] as DoubleDataObject;
            DoubleDataObject dObjThreshold = this.DataObject as DoubleDataObject;

            // The warning minimum keeps two hysteresis bands above the alarm threshold, rounded to
            // one decimal, e.g. alarm 10.0 and hysteresis 1.25 give 12.5.
            if (true == bObjAlarmEnable.Value)
            {
                /// Lower bound{must be modified} + Twice the hysteresis
                dObjThreshold.Min = Math.Round(dObjAlarmThreshold.Value + (2.0 * dObjHysteresis.Value), 1);
            }
            else
            {
                /// doen't matter because ignored if feature is not enabled, but nevertheless, set a valid value
                dObjAlarmThreshold.Max = dObjAlarmThreshold.AbsMax;
                // When disabled, the alarm threshold's maximum and the warning's minimum are reset
                // to their absolute limits, lifting the coupling.
                dObjThreshold.Min = dObjThreshold.AbsMin;
            }
        }
    }
}
