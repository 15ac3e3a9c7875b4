/*
 * Specializes the signal level record for the upper warning by labelling the inherited
 * WarningEnabled and Value members and bounding Value between 100 and 2200.
 */
using PrireLin.Frameworks.DataObjects;
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;
using PrireLin.Services.Units;
using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    [ApplyTo("WarningEnabled", typeof(ConstantLabelAttribute), "Briririx.ZenraFen.DeviceModel.Strings", "WarningHighEnabled", "c3d00a24-ffd0-4a03-af0a-c8a5c68b9a54", "Warning High Enabled", "DeviceSignalLevelRecordHigh")]
    [ApplyTo("Value", typeof(ConstantLabelAttribute), "Briririx.ZenraFen.DeviceModel.Strings", "WarningHighValue", "d57c0e2c-d9dd-403c-ac0f-46cf17e8835e", "Warning High Limit", "DeviceSignalLevelRecordHigh")]
    [ApplyTo("Value", typeof(DynamicDoubleMinAttribute), 100d)]
    [ApplyTo("Value", typeof(ConstantDoubleMaxAttribute), 2200d)]
    [ApplyTo("Value", typeof(DependencyAttribute), typeof(WarningMinLimitRuleIgnoreZero), "^.WarningLow.Value", "^.WarningLow.WarningEnabled", "^.Hysteresis")]
    public class DeviceSignalLevelRecordHigh : DeviceSignalLevelRecord
    {
    }
}
