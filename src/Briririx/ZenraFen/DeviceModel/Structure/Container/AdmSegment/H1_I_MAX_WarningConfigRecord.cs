/*
 * Describes the high warning limit for a current value purely through ApplyTo metadata on the
 * Value and WarningEnabled members inherited from U16WarningConfigRecord; the class itself adds no
 * code.
 */
using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Units;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment
{
    [ApplyTo("Value", typeof(ConstantLabelAttribute), "Briririx.ZenraFen.DeviceModel.Strings", "WarningHighValue", "c1d7c4ff-65f9-49eb-8764-150b12c12886", "Warning High Limit", "H1_I_MAX_WarningConfigRecord")]
    [ApplyTo("Value", typeof(ConstraintAttribute), typeof(MinMaxConstraintIgnoreZero), EConstraintDependencyUsage.Always)]
    [ApplyTo("Value", typeof(ConstantDoubleAbsMaxAttribute), 6500.0)]
    [ApplyTo("WarningEnabled", typeof(ConstantLabelAttribute), "Briririx.ZenraFen.DeviceModel.Strings", "WarningHighEnabled", "1cb8179d-e300-4527-b5e9-324e807200fc", "Warning High Enabled", "H1_I_MAX_WarningConfigRecord")]
    [ApplyTo("Value", typeof(DynamicDoubleMinAttribute), 0.0)]
    [ApplyTo("Value", typeof(ConstantDoubleMaxAttribute), 6500.0)]
    [ApplyTo("Value", typeof(DependencyAttribute), typeof(WarningMinLimitRuleIgnoreZero), "^.WarningLow.Value", "^.WarningLow.WarningEnabled", "^.Hysteresis")]
    [ApplyTo("Value", typeof(ConstantDoubleAbsMinAttribute), 0.0)]
    [ApplyTo("Value", typeof(ConstantUnitAttribute), UnitEnum.Current)]
    public class H1_I_MAX_WarningConfigRecord : U16WarningConfigRecord
    {
    }
}
