/*
 * Abstract container for five signal-level limits of a configured node. Each limit is stored with
 * the project, tied to a device variable, refreshed cyclically and converted from a 16-bit device
 * value to double. The two warning limits and the hysteresis depend on one another: a rule derives
 * each one's bound from the other two, and MinMaxConstraint checks it after global validation. The
 * alarm limits have no such link.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Implementation.Application.Communication;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using static Briririx.Adm.DeviceModel.ParameterTemplates.Node.SIGNAL_LEVEL;

namespace Briririx.Adm.DeviceModel
{
  /// <summary>
  /// <para>Briririx.Adm.DeviceModel.ParameterTemplates.Node.SIGNAL_LEVEL</para>
  /// <para>DataObjectBase Name: NODE_CONFIGURED</para>
  /// <para>Tag Name: Node</para>
  /// <para>Variable Name: C_NODE_SIGNAL_LEVEL [SIGNAL_LEVEL]</para>
  /// <para>C_NODE_SIGNAL_LEVEL</para>
  /// </summary>
  public abstract class DmaNodeConfigured_SIGNAL_LEVEL : DataObjectContainerBase
  {
    /// <summary>
    /// Bound to C_NODE_SIGNAL_LEVEL_MIN. WarningMinLimitMaxRule derives its Max from
    /// WarningHighLimit and Hysteresis, so editing either of those can move this field's upper
    /// bound. Applicability follows the IsListEntryValid item that the relative path reaches.
    /// </summary>
    [NodeItemApplicable("^.^.IsListEntryValid")]
    [PersistentAttribute, ProcessClassAttributes, ConstantContextEntryAttribute("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.Cyclic)]
    [DeviceParameterWritableAttribute("C_NODE_SIGNAL_LEVEL_MIN"), ConstantDeviceFilter(typeof(U16ToDouble))]
    [AttributeDependency("Max", typeof(WarningMinLimitMaxRule), "WarningHighLimit", "Hysteresis")]
    [Constraint(typeof(MinMaxConstraint), Usage = PrireLin.Frameworks.DataObjects.RulesAndDependencies.EConstraintDependencyUsage.AfterGlobalValidation)]
    public WarningLowLimit WarningLowLimit;
    /// <summary>
    /// Counterpart of WarningLowLimit, bound to C_NODE_SIGNAL_LEVEL_MAX. WarningMaxLimitMinRule
    /// derives its Min from WarningLowLimit and Hysteresis. The field names appear here as strings,
    /// so the compiler does not check them, and renaming a field needs matching edits.
    /// </summary>
    [NodeItemApplicable("^.^.IsListEntryValid")]
    [PersistentAttribute, ProcessClassAttributes, ConstantContextEntryAttribute("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.Cyclic)]
    [DeviceParameterWritableAttribute("C_NODE_SIGNAL_LEVEL_MAX"), ConstantDeviceFilter(typeof(U16ToDouble))]
    [AttributeDependency("Min", typeof(WarningMaxLimitMinRule), "WarningLowLimit", "Hysteresis")]
    [Constraint(typeof(MinMaxConstraint), Usage = PrireLin.Frameworks.DataObjects.RulesAndDependencies.EConstraintDependencyUsage.AfterGlobalValidation)]
    public WarningHighLimit WarningHighLimit;
    /// <summary>
    /// Alarm limits are persisted and refreshed like the warnings but have no AttributeDependency
    /// or Constraint. Nothing here ties them to the warning limits or to each other.
    /// </summary>
    [PersistentAttribute, ProcessClassAttributes, ConstantContextEntryAttribute("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.Cyclic)]
    [NodeItemApplicable("^.^.IsListEntryValid")]
    [DeviceParameterWritableAttribute("C_NODE_SIGNAL_LEVEL_MIN_A"), ConstantDeviceFilter(typeof(U16ToDouble))]
    public AlarmLowLimit AlarmLowLimit;
    /// <summary>
    /// Bound to C_NODE_SIGNAL_LEVEL_MAX_A, with the same attributes as AlarmLowLimit.
    /// </summary>
    [PersistentAttribute, ProcessClassAttributes, ConstantContextEntryAttribute("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.Cyclic)]
    [NodeItemApplicable("^.^.IsListEntryValid")]
    [DeviceParameterWritableAttribute("C_NODE_SIGNAL_LEVEL_MAX_A"), ConstantDeviceFilter(typeof(U16ToDouble))]
    public AlarmHighLimit AlarmHighLimit;
    /// <summary>
    /// HysteresisLowHighWarningRule derives its Max from both warning limits and from this field's
    /// own AbsMax. Both warning rules also read Hysteresis, so the three fields form a dependency
    /// cycle.
    /// </summary>
    [PersistentAttribute, ProcessClassAttributes, ConstantContextEntryAttribute("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.Cyclic)]
    [NodeItemApplicable("^.^.IsListEntryValid")]
    [DeviceParameterWritableAttribute("C_NODE_SIGNAL_LEVEL_HYS"), ConstantDeviceFilter(typeof(U16ToDouble))]
    [AttributeDependency("Max", typeof(HysteresisLowHighWarningRule), "WarningLowLimit", "WarningHighLimit", "Hysteresis.AbsMax")]
    [Constraint(typeof(MinMaxConstraint), Usage = PrireLin.Frameworks.DataObjects.RulesAndDependencies.EConstraintDependencyUsage.AfterGlobalValidation)]
    public Hysteresis Hysteresis;
  }
}
