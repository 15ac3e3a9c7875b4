/*
 * Groups the limit settings for segment jitter: alarm high limit and its configuration, warning
 * high limit, hysteresis and a percent offset. The limit types come from the H1_JITTER_LEVEL
 * template through the static using, and attributes tie the bounds of the warning limit and the
 * hysteresis to each other.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using static Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_JITTER_LEVEL;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using PrireLin.Services.Units;  


namespace Briririx.Fdh1.DeviceModel.Structure
{
    public class SegmentJitterLimits : DataObjectContainerBase
    {
        [ProcessClassAttributes()]
        public AlarmHighLimit AlarmHighLimit;

        [ProcessClassAttributes()]
        public AlarmHighConfigOnline AlarmHighConfig;

        /// <summary>
        /// Its Min is recalculated by MaxCalcDependency from its own AbsMin and Hysteresis and is
        /// enforced by MinMaxConstraint, so raising the hysteresis can raise the lowest allowed
        /// warning limit.
        /// </summary>
        [ProcessClassAttributes()]
        [RevertToDefault()]
        [AttributeDependency("Min", typeof(PrireLin.Frameworks.DataObjects.RulesAndDependencies.MaxCalcDependency), new string[]{"WarningHighLimit.AbsMin",
            "Hysteresis"})]
        [Constraint(typeof(MinMaxConstraint))]
        public WarningHighLimit WarningHighLimit;


        /// <summary>
        /// Its Max is derived by HysteresisHighWarningRule from WarningHighLimit and its own
        /// AbsMax; it starts as not writable.
        /// </summary>
        [AttributeDependency("Max", typeof(HysteresisHighWarningRule), new string[]{"WarningHighLimit",
            "Hysteresis.AbsMax"})]
        [ProcessClassAttributes()]
        [Constraint(typeof(MinMaxConstraint))]
        [DAWritable(Initial = false)]
        [RevertToDefault()]
        public Hysteresis Hysteresis;


        /// <summary>
        /// Default is 1 percent, while the signal level containers default to 100.
        /// </summary>
        [ConstantUnit(UnitEnum.Percent)]
        [ConstantDoubleDefault(1)]
        [NoConstraints()]
        public DoubleDataObject WarningLimitOffset;
    }
}
