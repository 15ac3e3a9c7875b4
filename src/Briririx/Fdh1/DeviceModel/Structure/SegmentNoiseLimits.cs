/*
 * Noise-level limits for a segment: alarm and warning high limits, hysteresis, and a warning
 * offset. WarningHighLimit's Min comes from MaxCalcDependency, using its AbsMin and Hysteresis.
 * Hysteresis's Max comes from HysteresisHighWarningRule, using WarningHighLimit and its AbsMax. A
 * change to either one reshapes the other's range.
 */
using Briririx.Adm.DeviceModel;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using static Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_NOISE_LEVEL;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Units;

namespace Briririx.Fdh1.DeviceModel.Structure
{
    public class SegmentNoiseLimits : DataObjectContainerBase
    {
        [ProcessClassAttributes]
        public AlarmHighLimit AlarmHighLimit;

        [ProcessClassAttributes]
        public AlarmHighConfigOnline AlarmHighConfig;

        [ProcessClassAttributes]
        [AttributeDependency("Min", typeof(MaxCalcDependency), new[] { "WarningHighLimit.AbsMin", nameof(Hysteresis) })]
        [Constraint(typeof(MinMaxConstraint))]
        [RevertToDefault]
        public WarningHighLimit WarningHighLimit;

        [ProcessClassAttributes]
        [DAWritable(Initial = false)]
        [Constraint(typeof(MinMaxConstraint))]
        [AttributeDependency("Max", typeof(HysteresisHighWarningRule), new[] { nameof(WarningHighLimit), "Hysteresis.AbsMax" })]
        [RevertToDefault]
        public Hysteresis Hysteresis;

        /// <summary>
        /// Plain offset in dB, default 40. It has no constraints and no dependency on the limits
        /// above.
        /// </summary>
        [ConstantDoubleDefault(40)]
        [NoConstraints]
        [ConstantUnit(UnitEnum.dB)]
        public DoubleDataObject WarningLimitOffset;
    }
}
