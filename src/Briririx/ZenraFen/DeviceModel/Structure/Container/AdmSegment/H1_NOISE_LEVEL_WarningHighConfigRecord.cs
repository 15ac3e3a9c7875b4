/*
 * Sets up the inherited warning-high record for noise level: labels for WarningEnabled and Value,
 * and limits, a default and a dB unit for Value. The normal range is 25 to 1000, while the
 * absolute range is 0 to 1000.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;
using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;
using Briririx.Adm.DeviceModel;
using PrireLin.Services.Units;


namespace Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment
{
    /// <summary>
    /// Each label names the strings resource, a key, an id and fallback text, with this record as
    /// the context.
    /// </summary>
    [ApplyTo("WarningEnabled", typeof(ConstantLabelAttribute), "Briririx.ZenraFen.DeviceModel.Strings", "WarningHighEnabled", "bc6f314b-0c2e-4a52-90cf-80ddc5cb7e3d", "Warning High Enabled", "H1_NOISE_LEVEL_WarningHighConfigRecord")]
    [ApplyTo("Value", typeof(ConstantLabelAttribute), "Briririx.ZenraFen.DeviceModel.Strings", "WarningHighValue", "badad188-b0fe-4077-a24c-1313b479c833", "Warning High Limit", "H1_NOISE_LEVEL_WarningHighConfigRecord")]
    [ApplyTo("Value", typeof(ConstantDoubleMaxAttribute), 1000d)]
    [ApplyTo("Value", typeof(ConstantDoubleAbsMaxAttribute), 1000d)]
    [ApplyTo("Value", typeof(ConstantDoubleMinAttribute), 25d)]
    [ApplyTo("Value", typeof(ConstantDoubleAbsMinAttribute), 0d)]
    [ApplyTo("Value", typeof(ConstantDoubleDefaultAttribute), 50d)]
    [ApplyTo("Value", typeof(ConstantUnitAttribute), UnitEnum.dB)]
    [ApplyTo("Value", typeof(ConstraintAttribute), typeof(MinMaxConstraintIgnoreZero), EConstraintDependencyUsage.DataChanged)]
    public class H1_NOISE_LEVEL_WarningHighConfigRecord : U16WarningConfigRecord
    {
        public H1_NOISE_LEVEL_WarningHighConfigRecord() : base() {}
    }
}
