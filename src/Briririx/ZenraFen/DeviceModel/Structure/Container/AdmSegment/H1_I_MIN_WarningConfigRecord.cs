/*
 * Describes the low warning limit for a current value as metadata on the inherited Value and
 * WarningEnabled members, mirroring H1_I_MAX_WarningConfigRecord with the roles of minimum and
 * maximum swapped.
 */
using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Units;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment
{
    [ApplyTo("Value", typeof(ConstantUnitAttribute), UnitEnum.Current)]
    [ApplyTo("Value", typeof(ConstraintAttribute), typeof(MinMaxConstraintIgnoreZero), EConstraintDependencyUsage.Always)]
    [ApplyTo("Value", typeof(ConstantDoubleMinAttribute), 0.0)]
    [ApplyTo("Value", typeof(DynamicDoubleMaxAttribute), 6500.0)]
    [ApplyTo("Value", typeof(ConstantLabelAttribute), "Briririx.ZenraFen.DeviceModel.Strings", "WarningLowValue", "28301edd-1118-4f87-b11e-472a90ac8c7c", "Warning Low Limit", "H1_I_MIN_WarningConfigRecord")]
    [ApplyTo("WarningEnabled", typeof(ConstantLabelAttribute), "Briririx.ZenraFen.DeviceModel.Strings", "WarningLowEnabled", "0184510c-7533-4f0b-a893-a9cc6c69eaa3", "Warning Low Enabled", "H1_I_MIN_WarningConfigRecord")]
    [ApplyTo("Value", typeof(ConstantDoubleAbsMinAttribute), 0.0)]
    [ApplyTo("Value", typeof(ConstantDoubleAbsMaxAttribute), 6500.0)]
    [ApplyTo("Value", typeof(DependencyAttribute), typeof(WarningMaxLimitRuleIgnoreZero), "^.WarningHigh.Value", "^.WarningHigh.WarningEnabled", "^.Hysteresis")]
    public class H1_I_MIN_WarningConfigRecord : U16WarningConfigRecord
    {
    }
}
