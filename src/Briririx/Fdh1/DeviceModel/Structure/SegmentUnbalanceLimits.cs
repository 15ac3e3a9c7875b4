/*
 * Groups the limit settings for DC unbalance of a segment, with limit types from the
 * H1_DC_UNBALANCE template. It has both high and low alarm limits and configurations, and warning
 * limits on both sides whose bounds depend on each other and on the hysteresis. This container has
 * no WarningLimitOffset.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using static Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_DC_UNBALANCE;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies; 


namespace Briririx.Fdh1.DeviceModel.Structure
{
    public class SegmentUnbalanceLimits : DataObjectContainerBase
    {
        [ProcessClassAttributes()]
        public AlarmHighConfigOnline AlarmHighConfig;

        [ProcessClassAttributes()]
        public AlarmLowConfigOnline AlarmLowConfig;

        [ProcessClassAttributes()]
        public AlarmHighLimit AlarmHighLimit;

        [ProcessClassAttributes()]
        public AlarmLowLimit AlarmLowLimit;

        /// <summary>
        /// Its Min comes from WarningMaxLimitMinRule over WarningLowLimit and Hysteresis, so
        /// changing the low limit or the hysteresis moves the lowest allowed high limit.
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
        /// Its Max comes from WarningMinLimitMaxRule over WarningHighLimit and Hysteresis,
        /// mirroring the rule on the high limit.
        /// </summary>
        [ProcessClassAttributes()]
        [RevertToDefault()]
        [AttributeDependency("Max", typeof(WarningMinLimitMaxRule), new string[]{"WarningHighLimit",
            "Hysteresis"})]
        [Constraint(typeof(MinMaxConstraint))]
        public WarningLowLimit WarningLowLimit;

        /// <summary>
        /// Its Max is computed by HysteresisLowHighWarningRule from both warning limits and its own
        /// AbsMax; it starts as not writable.
        /// </summary>
        [ProcessClassAttributes()]
        [Constraint(typeof(MinMaxConstraint))]
        [DAWritable(Initial=false)]
        [RevertToDefault()]
        [AttributeDependency("Max", typeof(HysteresisLowHighWarningRule), new string[]{"WarningLowLimit","WarningHighLimit","Hysteresis.AbsMax"})]
        public Hysteresis Hysteresis;
    }
}
