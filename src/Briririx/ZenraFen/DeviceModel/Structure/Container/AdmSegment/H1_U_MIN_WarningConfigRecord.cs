/*
 * Defines the low warning limit for a DC supply voltage on a FloatWarningConfigRecord, mirroring
 * H1_U_MAX_WarningConfigRecord with the roles of minimum and maximum swapped.
 */
using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Units;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment
{
    [ApplyTo("Value", typeof(ConstantDoubleAbsMinAttribute), 9.0)]
    [ApplyTo("Value", typeof(ConstantUnitAttribute), UnitEnum.VoltageDirectCurrent)]
    [ApplyTo("Value", typeof(DynamicDoubleMaxAttribute), 32.0)]
    [ApplyTo("Value", typeof(ConstraintAttribute), typeof(MinMaxConstraintIgnoreZero), EConstraintDependencyUsage.Always)]
    [ApplyTo("Value", typeof(ConstantDoubleAbsMaxAttribute), 32.0)]
    [ApplyTo("Value", typeof(ConstantDoubleMinAttribute), 9.0)]
    [ApplyTo("WarningEnabled", typeof(ConstantLabelAttribute), "Briririx.ZenraFen.DeviceModel.Strings", "WarningLowEnabled", "f598c590-e302-4204-9138-d463b5749deb", "Warning Low Enabled", "H1_U_MIN_WarningConfigRecord")]
    [ApplyTo("Value", typeof(ConstantLabelAttribute), "Briririx.ZenraFen.DeviceModel.Strings", "WarningLowValue", "1f228abc-2be3-49a9-b874-ee2827881d4d", "Warning Low Limit", "H1_U_MIN_WarningConfigRecord")]
    [ApplyTo("Value", typeof(ConstantFormatStringAttribute), "{0:0.0}")]
    [ApplyTo("Value", typeof(DependencyAttribute), typeof(WarningMaxLimitRuleIgnoreZero), "^.WarningHigh.Value", "^.WarningHigh.WarningEnabled", "^.Hysteresis")]
    public class H1_U_MIN_WarningConfigRecord : FloatWarningConfigRecord
    {
    }
}
