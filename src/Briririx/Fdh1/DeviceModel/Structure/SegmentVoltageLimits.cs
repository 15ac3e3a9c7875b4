/*
 * Groups the limit settings for segment voltage, with limit types from the H1_U template. Its
 * warning limit and hysteresis dependencies are the same as in the unbalance limits, but here the
 * alarm high and low limits carry NoConstraints, so no constraint is attached to them.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using static Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_U;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies; 


namespace Briririx.Fdh1.DeviceModel.Structure
{
    public class SegmentVoltageLimits: DataObjectContainerBase
    {
        [ProcessClassAttributes()]
        public AlarmHighConfigOnline AlarmHighConfig;

        [ProcessClassAttributes()]
        public AlarmLowConfigOnline AlarmLowConfig;

        /// <summary>
        /// Marked NoConstraints, like AlarmLowLimit below.
        /// </summary>
        [NoConstraints()]
        [ProcessClassAttributes()]
        public AlarmHighLimit AlarmHighLimit;

        [ProcessClassAttributes()]
        [NoConstraints()]
        public AlarmLowLimit AlarmLowLimit;

        /// <summary>
        /// Min is set by WarningMaxLimitMinRule from WarningLowLimit and Hysteresis and enforced by
        /// MinMaxConstraint.
        /// </summary>
        [ProcessClassAttributes()]
        [Constraint(typeof(MinMaxConstraint))]
        [RevertToDefault()]
        [AttributeDependency("Min", typeof(WarningMaxLimitMinRule), new string[]
        {
            "WarningLowLimit",
            "Hysteresis"
        })]
        public WarningHighLimit WarningHighLimit;

        /// <summary>
        /// Max is set by WarningMinLimitMaxRule from WarningHighLimit and Hysteresis, so the two
        /// warning limits keep each other in range.
        /// </summary>
        [ProcessClassAttributes()]
        [RevertToDefault()]
        [AttributeDependency("Max", typeof(WarningMinLimitMaxRule), new string[]
        {
            "WarningHighLimit",
            "Hysteresis"
        })]
        [Constraint(typeof(MinMaxConstraint))]
        public WarningLowLimit WarningLowLimit;

        /// <summary>
        /// Max is derived by HysteresisLowHighWarningRule from both warning limits and its own
        /// AbsMax; it starts as not writable and can revert to its default.
        /// </summary>
        [ProcessClassAttributes()]
        [Constraint(typeof(MinMaxConstraint))]
        [DAWritable(Initial=false)]
        [RevertToDefault()]
        [AttributeDependency("Max", typeof(HysteresisLowHighWarningRule), new string[]{"WarningLowLimit","WarningHighLimit","Hysteresis.AbsMax"})]
        public Hysteresis Hysteresis;
    }
}
