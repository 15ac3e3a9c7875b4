/*
 * Groups the limit settings for the minimum signal level of a segment, with limit types from the
 * H1_SIGNAL_LEVEL_MIN template. Unlike the high-limit containers, it declares no attribute
 * dependencies between the warning limit and the hysteresis; each is checked only by its own
 * MinMaxConstraint.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using static Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_SIGNAL_LEVEL_MIN;
using PrireLin.Services.Units;  


namespace Briririx.Fdh1.DeviceModel.Structure
{
    public class SegmentSignalLevelMinLimits: DataObjectContainerBase
    {
        [ProcessClassAttributes()]
        public AlarmLowConfigOnline AlarmLowConfig;

        [ProcessClassAttributes()]
        public AlarmLowLimit AlarmLowLimit;

        [ProcessClassAttributes()]
        [Constraint(typeof(MinMaxConstraint))]
        [RevertToDefault()]
        public WarningLowLimit WarningLowLimit;

        /// <summary>
        /// Starts as not writable and, like WarningLowLimit, can be reverted to its default.
        /// </summary>
        [ProcessClassAttributes()]
        [Constraint(typeof(MinMaxConstraint))]
        [RevertToDefault()]
        [DAWritable(Initial = false)]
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
