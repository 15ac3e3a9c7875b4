/*
 * Defines the high warning limit for a DC supply voltage on a FloatWarningConfigRecord, shown with
 * one decimal, entirely through metadata on the inherited Value and WarningEnabled members.
 */
using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Units;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment
{
    /// <summary>
    /// The fixed range is 9 to 32 V DC, with a dynamic lower bound starting at 9.0 that
    /// WarningMinLimitRuleIgnoreZero links to the WarningLow value, its enable flag and Hysteresis;
    /// 0 lies outside this range, yet FloatWarningConfigRecord uses 0 to mean a disabled warning.
    /// </summary>
    [ApplyTo("Value", typeof(DynamicDoubleMinAttribute), 9.0)]
    [ApplyTo("Value", typeof(DependencyAttribute), typeof(WarningMinLimitRuleIgnoreZero), "^.WarningLow.Value", "^.WarningLow.WarningEnabled", "^.Hysteresis")]
    [ApplyTo("Value", typeof(ConstraintAttribute), typeof(MinMaxConstraintIgnoreZero), EConstraintDependencyUsage.Always)]
    [ApplyTo("Value", typeof(ConstantDoubleAbsMinAttribute), 9.0)]
    [ApplyTo("Value", typeof(ConstantDoubleAbsMaxAttribute), 32.0)]
    [ApplyTo("WarningEnabled", typeof(ConstantLabelAttribute), "Briririx.ZenraFen.DeviceModel.Strings", "WarningHighEnabled", "297029d1-b52e-4e2b-8a8d-8de6cda04f0b", "Warning High Enabled", "H1_U_MAX_WarningConfigRecord")]
    [ApplyTo("Value", typeof(ConstantUnitAttribute), UnitEnum.VoltageDirectCurrent)]
    [ApplyTo("Value", typeof(ConstantLabelAttribute), "Briririx.ZenraFen.DeviceModel.Strings", "WarningHighValue", "b1ddb7c3-807f-4aad-8a18-4f65136894a9", "Warning High Limit", "H1_U_MAX_WarningConfigRecord")]
    [ApplyTo("Value", typeof(ConstantDoubleMaxAttribute), 32.0)]
    [ApplyTo("Value", typeof(ConstantFormatStringAttribute), "{0:0.0}")]
    public class H1_U_MAX_WarningConfigRecord : FloatWarningConfigRecord
    {
    }
}
