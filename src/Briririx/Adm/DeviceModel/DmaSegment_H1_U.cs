/*
 * Abstract container for the H1_U limits of a segment: two warning limits, two alarm limits and a
 * hysteresis. Every field depends on the board's C_BOARD_TYPE through
 * DataObjectNotApplicableOnDartBoard. Each device value passes through two ordered filters:
 * U16ToDouble at index 0, then DoubleScaler with arguments 0.1 and 1 at index 1. The warning
 * limits and the hysteresis derive each other's bounds, and MinMaxConstraint runs after global
 * validation.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Implementation.Application.Communication;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using static Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_U;

namespace Briririx.Adm.DeviceModel
{
  /// <summary>
  /// <para>Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_U</para>
  /// <para>DataObjectBase Name: SEGMENT</para>
  /// <para>Tag Name: Segment</para>
  /// <para>Variable Name: C_H1_U [H1_U]</para>
  /// <para>C_H1_U</para>
  /// </summary>
  public abstract class DmaSegment_H1_U : DataObjectContainerBase
  {
    /// <summary>
    /// Bound to C_H1_U_MIN. Its Max comes from WarningMinLimitMaxRule over WarningHighLimit and
    /// Hysteresis. Filter indices 0 and 1 fix the order: the 16-bit conversion comes before the
    /// scaler.
    /// </summary>
    [Dependency(typeof(DataObjectNotApplicableOnDartBoard), "$.Board.C_BOARD_TYPE")]
    [PersistentAttribute, ApplicablePropagationInhibited, ProcessClassAttributes, ConstantContextEntryAttribute("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.Cyclic)]
    [DeviceParameterWritableAttribute("C_H1_U_MIN"), ConstantDeviceFilter(0, typeof(U16ToDouble)), ConstantDeviceFilter(1, typeof(DoubleScaler), 0.1, 1)]
    [AttributeDependency("Max", typeof(WarningMinLimitMaxRule), "WarningHighLimit", "Hysteresis")]
    [Constraint(typeof(MinMaxConstraint), Usage = PrireLin.Frameworks.DataObjects.RulesAndDependencies.EConstraintDependencyUsage.AfterGlobalValidation)]
    public WarningLowLimit WarningLowLimit;
    /// <summary>
    /// Bound to C_H1_U_MAX. WarningMaxLimitMinRule derives its Min from WarningLowLimit and
    /// Hysteresis, so the two warning limits bound each other.
    /// </summary>
    [Dependency(typeof(DataObjectNotApplicableOnDartBoard), "$.Board.C_BOARD_TYPE")]
    [PersistentAttribute, ApplicablePropagationInhibited, ProcessClassAttributes, ConstantContextEntryAttribute("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.Cyclic)]
    [DeviceParameterWritableAttribute("C_H1_U_MAX"), ConstantDeviceFilter(0, typeof(U16ToDouble)), ConstantDeviceFilter(1, typeof(DoubleScaler), 0.1, 1)]
    [AttributeDependency("Min", typeof(WarningMaxLimitMinRule), "WarningLowLimit", "Hysteresis")]
    [Constraint(typeof(MinMaxConstraint), Usage = PrireLin.Frameworks.DataObjects.RulesAndDependencies.EConstraintDependencyUsage.AfterGlobalValidation)]
    public WarningHighLimit WarningHighLimit;
    /// <summary>
    /// Bound to C_H1_U_MIN_A. It has the same filters and board dependency as the warnings but no
    /// rule or constraint linking it to them.
    /// </summary>
    [Dependency(typeof(DataObjectNotApplicableOnDartBoard), "$.Board.C_BOARD_TYPE")]
    [PersistentAttribute, ApplicablePropagationInhibited, ProcessClassAttributes, ConstantContextEntryAttribute("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.Cyclic)]
    [DeviceParameterWritableAttribute("C_H1_U_MIN_A"), ConstantDeviceFilter(0, typeof(U16ToDouble)), ConstantDeviceFilter(1, typeof(DoubleScaler), 0.1, 1)]
    public AlarmLowLimit AlarmLowLimit;
    /// <summary>
    /// Bound to C_H1_U_MAX_A and configured like AlarmLowLimit.
    /// </summary>
    [Dependency(typeof(DataObjectNotApplicableOnDartBoard), "$.Board.C_BOARD_TYPE")]
    [PersistentAttribute, ApplicablePropagationInhibited, ProcessClassAttributes, ConstantContextEntryAttribute("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.Cyclic)]
    [DeviceParameterWritableAttribute("C_H1_U_MAX_A"), ConstantDeviceFilter(0, typeof(U16ToDouble)), ConstantDeviceFilter(1, typeof(DoubleScaler), 0.1, 1)]
    public AlarmHighLimit AlarmHighLimit;
    /// <summary>
    /// Bound to C_H1_U_HYS. HysteresisLowHighWarningRule derives its Max from both warning limits
    /// and Hysteresis.AbsMax. Both warning rules read this field back, which closes the dependency
    /// cycle.
    /// </summary>
    [Dependency(typeof(DataObjectNotApplicableOnDartBoard), "$.Board.C_BOARD_TYPE")]
    [PersistentAttribute, ApplicablePropagationInhibited, ProcessClassAttributes, ConstantContextEntryAttribute("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.Cyclic)]
    [DeviceParameterWritableAttribute("C_H1_U_HYS"), ConstantDeviceFilter(0, typeof(U16ToDouble)), ConstantDeviceFilter(1, typeof(DoubleScaler), 0.1, 1)]
    [AttributeDependency("Max", typeof(HysteresisLowHighWarningRule), "WarningLowLimit", "WarningHighLimit", "Hysteresis.AbsMax")]
    [Constraint(typeof(MinMaxConstraint), Usage = PrireLin.Frameworks.DataObjects.RulesAndDependencies.EConstraintDependencyUsage.AfterGlobalValidation)]
    public Hysteresis Hysteresis;
  }
}
