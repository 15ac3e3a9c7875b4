using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using static Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_I;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Services.Implementation.Application.Communication;
using PrireLin.Frameworks.BaseModules;
using DeviceModelCommunicationService = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;

namespace Briririx.Adm.DeviceModel
{
#if H1_I_SECOND_COPY // repeat of DmaSegment_H1_I.cs, which names the limit rules that exist (WarningMinLimitMaxRule, WarningMaxLimitMinRule)
    /// <summary>
    /// Segment current has warning and alarm limits on both sides. The warning limits take both a
    /// min and a max constraint from their arguments.
    /// </summary>
    public abstract class DmaSegment_H1_I : DataObjectContainerBase
    {
        [DeviceParameterWritable("C_H1_I_MAX")]
        [ConstantDeviceFilter(typeof(U16ToDouble))]
        [ConstantDeviceFilter(typeof(DoubleScaler), 0.1, 1)]
        [Constraint(typeof(MinMaxConstraint), Usage = EConstraintDependencyUsage.UsesMinOfArgument)]
        [Constraint(typeof(MinMaxConstraint), Usage = EConstraintDependencyUsage.UsesMaxOfArgument)]
        [AttributeDependency("Max", typeof(AdmMaxCalcDependency), "WarningHighLimit.AbsMin", "Hysteresis")]
        [AttributeDependency("Min", typeof(HysteresisHighWarningLowRule), "WarningHighLimit", "WarningLowLimit", "Hysteresis.AbsMax")]
        [ConstantContextEntry(DeviceModelCommunicationService.CommunicationContext.Constants.RefreshType, DeviceModelCommunicationService.CommunicationContext.RefreshType.RefreshHardware)]
        [Persistent, ProcessClassAttributes]
        public WarningHighLimit WarningHighLimit;

        [DeviceParameterWritable("C_H1_I_MIN")]
        [ConstantDeviceFilter(typeof(U16ToDouble))]
        [ConstantDeviceFilter(typeof(DoubleScaler), 0.1, 1)]
        [Constraint(typeof(MinMaxConstraint), Usage = EConstraintDependencyUsage.UsesMinOfArgument)]
        [Constraint(typeof(MinMaxConstraint), Usage = EConstraintDependencyUsage.UsesMaxOfArgument)]
        [AttributeDependency("Max", typeof(AdmMaxCalcDependency), "AlarmLowLimit.AbsMin", "Hysteresis")]
        [AttributeDependency("Min", typeof(HysteresisLowWarningHighRule), "WarningLowLimit", "WarningHighLimit", "Hysteresis.AbsMax")]
        [ConstantContextEntry(DeviceModelCommunicationService.CommunicationContext.Constants.RefreshType, DeviceModelCommunicationService.CommunicationContext.RefreshType.RefreshHardware)]
        [Persistent, ProcessClassAttributes]
        public WarningLowLimit WarningLowLimit;

        [DeviceParameterWritable("C_H1_I_HYS")]
        [ConstantDeviceFilter(typeof(U16ToDouble))]
        [ConstantDeviceFilter(typeof(DoubleScaler), 0.1, 1)]
        [Constraint(typeof(MinMaxConstraint), Usage = EConstraintDependencyUsage.UsesMinOfArgument)]
        [AttributeDependency("Max", typeof(HysteresisLowHighWarningRule), "WarningLowLimit", "WarningHighLimit", "Hysteresis.AbsMax")]
        [ConstantContextEntry(DeviceModelCommunicationService.CommunicationContext.Constants.RefreshType, DeviceModelCommunicationService.CommunicationContext.RefreshType.RefreshHardware)]
        [Persistent, ProcessClassAttributes]
        public Hysteresis Hysteresis;

        /// <summary>
        /// Alarm limits use the same scaling and constraints but no inter-field dependency.
        /// </summary>
        [DeviceParameterWritable("C_H1_I_MAX_A")]
        [ConstantDeviceFilter(typeof(U16ToDouble))]
        [ConstantDeviceFilter(typeof(DoubleScaler), 0.1, 1)]
        [Constraint(typeof(MinMaxConstraint), Usage = EConstraintDependencyUsage.UsesMinOfArgument)]
        [Constraint(typeof(MinMaxConstraint), Usage = EConstraintDependencyUsage.UsesMaxOfArgument)]
        [ConstantContextEntry(DeviceModelCommunicationService.CommunicationContext.Constants.RefreshType, DeviceModelCommunicationService.CommunicationContext.RefreshType.RefreshHardware)]
        [Persistent, ProcessClassAttributes]
        public AlarmHighLimit AlarmHighLimit;

        [DeviceParameterWritable("C_H1_I_MIN_A")]
        [ConstantDeviceFilter(typeof(U16ToDouble))]
        [ConstantDeviceFilter(typeof(DoubleScaler), 0.1, 1)]
        [Constraint(typeof(MinMaxConstraint), Usage = EConstraintDependencyUsage.UsesMinOfArgument)]
        [Constraint(typeof(MinMaxConstraint), Usage = EConstraintDependencyUsage.UsesMaxOfArgument)]
        [ConstantContextEntry(DeviceModelCommunicationService.CommunicationContext.Constants.RefreshType, DeviceModelCommunicationService.CommunicationContext.RefreshType.RefreshHardware)]
        [Persistent, ProcessClassAttributes]
        public AlarmLowLimit AlarmLowLimit;

    }
#endif

    /// <summary>
    /// Offline alarm configuration is not applicable on DART or standalone boards.
    /// </summary>
    public class DmaSegmentOffline_H1_I : DmaSegment_H1_I
    {
        [DeviceParameterWritable("AC_H1_I_HIGH")]
        [ApplicablePropagationInhibited]
        [ProcessClassAttributes]
        [Dependency(typeof(DataObjectNotApplicableOnDartAndStandaloneBoard), "$.Board.C_BOARD_TYPE")]
        public AlarmHighConfigOffline AlarmHighConfig;

        [Dependency(typeof(DataObjectNotApplicableOnDartAndStandaloneBoard), "$.Board.C_BOARD_TYPE")]
        [DeviceParameterWritable("AC_H1_I_LOW")]
        [ApplicablePropagationInhibited]
        [ProcessClassAttributes]
        public AlarmLowConfigOffline AlarmLowConfig;
    }

}
