/*
 * Configures the upper warning record for H1 DC unbalance in percent. It applies a default of 84
 * and an absolute range of -100 to 100. Its lower bound is dynamic, taken from the sibling
 * WarningLow value, its enable flag and Hysteresis.
 */
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;
using PrireLin.Services.Units;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment
{
  /// <summary>
  /// The attributes only retarget members of I8WarningConfigRecord. Value's minimum is dynamic
  /// while its maximum is constant, so the low warning settings can raise the floor of the high
  /// limit. The IgnoreZero rule and constraint are named for special handling of zero; that
  /// handling lives in those rule types.
  /// </summary>
  [ApplyTo("Value", typeof(ConstantDoubleDefaultAttribute), 84)]
  [ApplyTo("Value", typeof(ConstantDoubleMaxAttribute), 100)]
  [ApplyTo("Value", typeof(DynamicDoubleMinAttribute), -100)]
  [ApplyTo("Value", typeof(DependencyAttribute), typeof(WarningMinLimitRuleIgnoreZero), "^.WarningLow.Value", "^.WarningLow.WarningEnabled", "^.Hysteresis")]
  [ApplyTo("Value", typeof(ConstantLabelAttribute), "Briririx.ZenraFen.DeviceModel.Strings", "WarningHighValue", "695368cc-6aea-46e3-a48e-5fdad1ce14bb", "Warning High Limit", "H1_DC_UNBALANCE_MAX_WarningConfigRecord ")]
  [ApplyTo("WarningEnabled", typeof(ConstantLabelAttribute), "Briririx.ZenraFen.DeviceModel.Strings", "WarningHighEnabled", "b553da48-6de6-44fc-91b6-06e4069fd72c", "Warning High Enabled", "H1_DC_UNBALANCE_MAX_WarningConfigRecord ")]
  [ApplyTo("Value", typeof(ConstantDoubleAbsMaxAttribute), 100)]
  [ApplyTo("Value", typeof(ConstantDoubleAbsMinAttribute), -100)]
  [ApplyTo("Value", typeof(ConstraintAttribute), typeof(MinMaxConstraintIgnoreZero), EConstraintDependencyUsage.Required)]
  [ApplyTo("Value", typeof(ConstantUnitAttribute), UnitEnum.UnitPercent)]
  public class H1_DC_UNBALANCE_MAX_WarningConfigRecord : I8WarningConfigRecord
  {
  }
}
