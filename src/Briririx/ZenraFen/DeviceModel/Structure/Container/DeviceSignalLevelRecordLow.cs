/*
 * Mirrors the high record for the lower warning by labelling WarningEnabled and Value and bounding
 * Value between 100 and 2200.
 */
using PrireLin.Frameworks.DataObjects;
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;
using PrireLin.Services.Units;
using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    [ApplyTo("Value", typeof(DynamicDoubleMaxAttribute), 2200d)]
    [ApplyTo("Value", typeof(ConstantLabelAttribute), "Briririx.ZenraFen.DeviceModel.Strings", "WarningLowValue", "a2fdc614-9828-43e7-8cf2-dcdba242f77d", "Warning Low Limit", "DeviceSignalLevelRecordLow")]
    [ApplyTo("WarningEnabled", typeof(ConstantLabelAttribute), "Briririx.ZenraFen.DeviceModel.Strings", "WarningLowEnabled", "bca5b209-6afa-4ec0-abde-ead8e81bedcd", "Warning Low Enabled", "DeviceSignalLevelRecordLow")]
    [ApplyTo("Value", typeof(ConstantDoubleMinAttribute), 100d)]
    [ApplyTo("Value", typeof(DependencyAttribute), typeof(WarningMaxLimitRuleIgnoreZero), "^.WarningHigh.Value", "^.WarningHigh.WarningEnabled", "^.Hysteresis")]
    public class DeviceSignalLevelRecordLow : DeviceSignalLevelRecord
    {
    }
}
