/*
 * Declares a segment's jitter-level warning limit, hysteresis and alarm limit as device
 * parameters. Each value is read from and written to its named device parameter, converted from
 * U16 to double at filter index 0 and then scaled by 0.1 at index 1. Each one is persisted and
 * tagged for a hardware refresh. The warning limit and the hysteresis each take part of their
 * allowed range from the other. The offline subclass adds an alarm configuration parameter.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using static Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_JITTER_LEVEL;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Services.Implementation.Application.Communication;
using DeviceModelCommunicationService = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;

namespace Briririx.Adm.DeviceModel
{
    /// <summary>
    /// Jitter only has an upper warning, so its hysteresis is bound to the high limit alone.
    /// </summary>
    public abstract class DmaSegment_H1_JITTER_LEVEL : DataObjectContainerBase
    {
        /// <summary>
        /// Raw U16 values are scaled by 0.1, so a raw 35 is shown as 3.5.
        /// </summary>
        [DeviceParameterWritable("C_H1_JITTER_LEVEL_MAX")]
        [ConstantDeviceFilter(0, typeof(U16ToDouble))]
        [ConstantDeviceFilter(1, typeof(DoubleScaler), 0.1, 1)]
        [Constraint(typeof(MinMaxConstraint), Usage = EConstraintDependencyUsage.UsesMinOfArgument)]
        [AttributeDependency("Min", typeof(AdmMaxCalcDependency), "WarningHighLimit.AbsMin", "Hysteresis")]
        [ConstantContextEntry(DeviceModelCommunicationService.CommunicationContext.Constants.RefreshType, DeviceModelCommunicationService.CommunicationContext.RefreshType.RefreshHardware)]
        [Persistent, ProcessClassAttributes]
        public WarningHighLimit WarningHighLimit;

        /// <summary>
        /// The upper bound comes from HysteresisHighWarningRule, using WarningHighLimit and this
        /// field's own AbsMax. WarningHighLimit in turn takes its lower bound from this hysteresis,
        /// so a change to either field affects the other's range. The same scaling applies here, so
        /// a raw 12 is shown as 1.2.
        /// </summary>
        [DeviceParameterWritable("C_H1_JITTER_LEVEL_HYS")]
        [ConstantDeviceFilter(0, typeof(U16ToDouble))]
        [ConstantDeviceFilter(1, typeof(DoubleScaler), 0.1, 1)]
        [Constraint(typeof(MinMaxConstraint), Usage = EConstraintDependencyUsage.UsesMinOfArgument)]
        [AttributeDependency("Max", typeof(HysteresisHighWarningRule), "WarningHighLimit", "Hysteresis.AbsMax")]
        [ConstantContextEntry(DeviceModelCommunicationService.CommunicationContext.Constants.RefreshType, DeviceModelCommunicationService.CommunicationContext.RefreshType.RefreshHardware)]
        [Persistent, ProcessClassAttributes]
        public Hysteresis Hysteresis;

        /// <summary>
        /// The alarm limit has no constraint or dependency, so it is not checked against the
        /// warning limit here.
        /// </summary>
        [DeviceParameterWritable("C_H1_JITTER_LEVEL_MAX_A")]
        [ConstantDeviceFilter(0, typeof(U16ToDouble))]
        [ConstantDeviceFilter(1, typeof(DoubleScaler), 0.1, 1)]
        [ConstantContextEntry(DeviceModelCommunicationService.CommunicationContext.Constants.RefreshType, DeviceModelCommunicationService.CommunicationContext.RefreshType.RefreshHardware)]
        [Persistent, ProcessClassAttributes]
        public AlarmHighLimit AlarmHighLimit;
    }

    /// <summary>
    /// This is the concrete jitter type that the offline measured-data container holds for each
    /// segment.
    /// </summary>
    public class DmaSegmentOffline_H1_JITTER_LEVEL : DmaSegment_H1_JITTER_LEVEL
    {
        /// <summary>
        /// Unlike the inherited fields, this configuration has no Persistent, filter or constraint
        /// attribute. Unlike the H1_I offline configurations, it has no board-type dependency
        /// marking it not applicable.
        /// </summary>
        [DeviceParameterWritable("AC_H1_JITTER_HIGH")]
        [ProcessClassAttributes]
        public AlarmHighConfigOffline AlarmHighConfig;
    }    
}
