/*
 * Declares a segment's noise-level warning limit, hysteresis and alarm limit. They use the same
 * device-parameter, constraint, persistence and hardware-refresh binding as the jitter parameters.
 * The only filter here is U16ToDouble, so a raw 35 is shown as 35 rather than 3.5. The offline
 * subclass adds an alarm configuration parameter.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using static Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_NOISE_LEVEL;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Services.Implementation.Application.Communication;
using DeviceModelCommunicationService = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;

namespace Briririx.Adm.DeviceModel
{
    /// <summary>
    /// Noise uses the same scheme as jitter but without a scaler, so raw U16 values are shown
    /// unscaled.
    /// </summary>
    public abstract class DmaSegment_H1_NOISE_LEVEL : DataObjectContainerBase
    {
        /// <summary>
        /// The lower bound comes from AdmMaxCalcDependency, using this field's AbsMin and the
        /// Hysteresis value. Only one filter is declared, and it is given without an index.
        /// </summary>
        [DeviceParameterWritable("C_H1_NOISE_LEVEL_MAX")]
        [ConstantDeviceFilter(typeof(U16ToDouble))]
        [Constraint(typeof(MinMaxConstraint), Usage = EConstraintDependencyUsage.UsesMinOfArgument)]
        [AttributeDependency("Min", typeof(AdmMaxCalcDependency), "WarningHighLimit.AbsMin", "Hysteresis")]
        [ConstantContextEntry(DeviceModelCommunicationService.CommunicationContext.Constants.RefreshType, DeviceModelCommunicationService.CommunicationContext.RefreshType.RefreshHardware)]
        [Persistent, ProcessClassAttributes]
        public WarningHighLimit WarningHighLimit;

        /// <summary>
        /// The upper bound is derived by HysteresisHighWarningRule from WarningHighLimit and this
        /// field's AbsMax. Together with the dependency above, this makes the limit and the
        /// hysteresis bound each other.
        /// </summary>
        [DeviceParameterWritable("C_H1_NOISE_LEVEL_HYS")]
        [ConstantDeviceFilter(typeof(U16ToDouble))]
        [Constraint(typeof(MinMaxConstraint), Usage = EConstraintDependencyUsage.UsesMinOfArgument)]
        [AttributeDependency("Max", typeof(HysteresisHighWarningRule), "WarningHighLimit", "Hysteresis.AbsMax")]
        [ConstantContextEntry(DeviceModelCommunicationService.CommunicationContext.Constants.RefreshType, DeviceModelCommunicationService.CommunicationContext.RefreshType.RefreshHardware)]
        [Persistent, ProcessClassAttributes]
        public Hysteresis Hysteresis;

        /// <summary>
        /// This alarm limit carries no constraint relating it to the warning limit.
        /// </summary>
        [DeviceParameterWritable("C_H1_NOISE_LEVEL_MAX_A")]
        [ConstantDeviceFilter(typeof(U16ToDouble))]
        [ConstantContextEntry(DeviceModelCommunicationService.CommunicationContext.Constants.RefreshType, DeviceModelCommunicationService.CommunicationContext.RefreshType.RefreshHardware)]
        [Persistent, ProcessClassAttributes]
        public AlarmHighLimit AlarmHighLimit;
    }

    /// <summary>
    /// This is the concrete noise type that the offline measured-data container holds for each
    /// segment.
    /// </summary>
    public class DmaSegmentOffline_H1_NOISE_LEVEL : DmaSegment_H1_NOISE_LEVEL
    {
        /// <summary>
        /// This offline alarm configuration has no filter, constraint, Persistent attribute or
        /// board-type dependency.
        /// </summary>
        [DeviceParameterWritable("AC_H1_NOISE_HIGH")]
        [ProcessClassAttributes]
        public AlarmHighConfigOffline AlarmHighConfig;
    }
}
