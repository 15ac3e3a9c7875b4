/*
 * Groups the limit settings for the maximum signal level of a segment, with limit types taken from
 * the H1_SIGNAL_LEVEL_MAX template. It has the same structure and dependencies as the jitter
 * limits: alarm high limit and configuration, a warning high limit whose Min depends on the
 * hysteresis, a hysteresis whose Max depends on the warning limit, and a percent offset.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using static Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_SIGNAL_LEVEL_MAX;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using PrireLin.Services.Units;  


namespace Briririx.Fdh1.DeviceModel.Structure
{
    public class SegmentSignalLevelMaxLimits: DataObjectContainerBase
    {
        [ProcessClassAttributes()]
        public AlarmHighLimit AlarmHighLimit;

        [ProcessClassAttributes()]
        public AlarmHighConfigOnline AlarmHighConfig;

        /// <summary>
        /// Min is computed by MaxCalcDependency from its own AbsMin and Hysteresis and checked by
        /// MinMaxConstraint; it can be reverted to its default.
        /// </summary>
        [ProcessClassAttributes()]
        [RevertToDefault()]
        [AttributeDependency("Min", typeof(PrireLin.Frameworks.DataObjects.RulesAndDependencies.MaxCalcDependency), new string[]{"WarningHighLimit.AbsMin",
            "Hysteresis"})]
        [Constraint(typeof(MinMaxConstraint))]
        public WarningHighLimit WarningHighLimit;


        /// <summary>
        /// Max follows HysteresisHighWarningRule over WarningHighLimit and its own AbsMax, so the
        /// two limits constrain each other; it starts as not writable.
        /// </summary>
        [AttributeDependency("Max", typeof(HysteresisHighWarningRule), new string[]{"WarningHighLimit",
            "Hysteresis.AbsMax"})]
        [ProcessClassAttributes()]
        [Constraint(typeof(MinMaxConstraint))]
        [DAWritable(Initial = false)]
        [RevertToDefault()]
        public Hysteresis Hysteresis;

        /// <summary>
        /// Default offset is 100 percent.
        /// </summary>
        [ConstantUnit(UnitEnum.Percent)]
        [ConstantDoubleDefault(100)]
        [NoConstraints()]
        public DoubleDataObject WarningLimitOffset;
    }
}
