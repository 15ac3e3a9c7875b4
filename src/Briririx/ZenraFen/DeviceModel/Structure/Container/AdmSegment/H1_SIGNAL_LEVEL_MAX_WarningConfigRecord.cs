/*
 * Specializes H1_SIGNAL_LEVEL_WarningConfigRecord as the high signal-level warning, changing only
 * the labels of Value and WarningEnabled and giving Value a default of 1200.0; all other metadata
 * is inherited from that base record.
 */
using PrireLin.Frameworks.DataObjects;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment
{
    [ProcessClassAttributes]
    [ApplyTo("Value", typeof(ConstantDoubleDefaultAttribute), 1200.0)]
    [ApplyTo("Value", typeof(ConstantLabelAttribute), "Briririx.ZenraFen.DeviceModel.Strings", "WarningHighValue", "21b63107-aa91-488f-924f-16888f02b79f", "Warning High Limit", "H1_SIGNAL_LEVEL_MAX_WarningConfigRecord")]
    [ApplyTo("WarningEnabled", typeof(ConstantLabelAttribute), "Briririx.ZenraFen.DeviceModel.Strings", "WarningHighEnabled", "af045fd1-9a9f-4939-b54b-959b49759400", "Warning High Enabled", "H1_SIGNAL_LEVEL_MAX_WarningConfigRecord")]
    public class H1_SIGNAL_LEVEL_MAX_WarningConfigRecord : H1_SIGNAL_LEVEL_WarningConfigRecord
    {
    }
}
