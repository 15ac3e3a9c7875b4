/*
 * Configures a high warning limit for jitter in microseconds on a FloatWarningConfigRecord, shown
 * with one decimal and defaulting to 2.4; unlike the current and voltage limits it has no
 * dependency on a low limit or on hysteresis.
 */
using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Units;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment
{
    /// <summary>
    /// Editable values run from 0.5 to 7.0, but the absolute minimum stays at 0.0, so a zero
    /// remains representable, which FloatWarningConfigRecord treats as a disabled warning.
    /// </summary>
    [ApplyTo("Value", typeof(ConstraintAttribute), typeof(MinMaxConstraintIgnoreZero), EConstraintDependencyUsage.Always)]
    [ApplyTo("Value", typeof(ConstantDoubleMaxAttribute), 7.0)]
    [ApplyTo("WarningEnabled", typeof(ConstantLabelAttribute), "Briririx.ZenraFen.DeviceModel.Strings", "WarningHighEnabled", "59a7e622-eff6-4261-a13b-c06839f4a828", "Warning High Enabled", "Alarm parameter")]
    [ApplyTo("Value", typeof(ConstantDoubleAbsMaxAttribute), 7.0)]
    [ApplyTo("Value", typeof(ConstantFormatStringAttribute), "{0:0.0}")]
    [ApplyTo("Value", typeof(ConstantDoubleDefaultAttribute), 2.4)]
    [ApplyTo("Value", typeof(ConstantDoubleAbsMinAttribute), 0.0)]
    [ApplyTo("Value", typeof(ConstantLabelAttribute), "Briririx.ZenraFen.DeviceModel.Strings", "WarningHighValue", "19e62d1b-c230-421f-a6ca-0c8f982adce2", "Warning High Limit", "Alarm parameter")]
    [ApplyTo("Value", typeof(ConstantDoubleMinAttribute), 0.5)]
    [ApplyTo("Value", typeof(ConstantUnitAttribute), UnitEnum.MicroSecond)]
    public class H1_JITTER_LEVEL_WarningHighConfigRecord : FloatWarningConfigRecord
    {
    }
}
