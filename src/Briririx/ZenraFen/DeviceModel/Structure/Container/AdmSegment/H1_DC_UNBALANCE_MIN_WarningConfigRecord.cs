/*
 * Mirror image of the high record: the lower warning limit in percent, default -84, absolute range
 * -100 to 100. Its upper bound is dynamic and comes from the sibling WarningHigh value, its enable
 * flag and Hysteresis.
 */
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;
using PrireLin.Services.Units;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment
{
  /// <summary>
  /// Here the minimum is constant at -100 and the maximum is dynamic. WarningMaxLimitRuleIgnoreZero
  /// uses the high warning settings and hysteresis, so the low limit's ceiling follows the high
  /// side.
  /// </summary>
  [ApplyTo("WarningEnabled", typeof(ConstantLabelAttribute), "Briririx.ZenraFen.DeviceModel.Strings", "WarningLowEnabled", "0c6040b9-7d93-484d-b118-bc35e11f7154", "Warning Low Enabled", "H1_DC_UNBALANCE_MIN_WarningConfigRecord")]
  [ApplyTo("Value", typeof(ConstantDoubleMinAttribute), -100)]
  [ApplyTo("Value", typeof(DynamicDoubleMaxAttribute), 100)]
  [ApplyTo("Value", typeof(ConstantDoubleDefaultAttribute), -84)]
  [ApplyTo("Value", typeof(ConstantUnitAttribute), UnitEnum.UnitPercent)]
  [ApplyTo("Value", typeof(DependencyAttribute), typeof(WarningMaxLimitRuleIgnoreZero), "^.WarningHigh.Value", "^.WarningHigh.WarningEnabled", "^.Hysteresis")]
  [ApplyTo("Value", typeof(ConstantLabelAttribute), "Briririx.ZenraFen.DeviceModel.Strings", "WarningLowValue", "3bb5603e-3f44-4d48-aef9-1aea56c56f3c", "Warning Low Limit", "H1_DC_UNBALANCE_MIN_WarningConfigRecord")]
  [ApplyTo("Value", typeof(ConstraintAttribute), typeof(MinMaxConstraintIgnoreZero), EConstraintDependencyUsage.Required)]
  [ApplyTo("Value", typeof(ConstantDoubleAbsMinAttribute), -100)]
  [ApplyTo("Value", typeof(ConstantDoubleAbsMaxAttribute), 100)]
  public class H1_DC_UNBALANCE_MIN_WarningConfigRecord : I8WarningConfigRecord
  {
  }
}
