/*
 * Specializes H1_SIGNAL_LEVEL_WarningConfigRecord as the low signal-level warning, changing only
 * the labels of Value and WarningEnabled and giving Value a default of 400.0; all other metadata
 * is inherited from that base record.
 */
using PrireLin.Frameworks.DataObjects;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment
{
    [ApplyTo("Value", typeof(ConstantLabelAttribute), "Briririx.ZenraFen.DeviceModel.Strings", "WarningLowValue", "0fb51a54-5f7b-4d27-a60a-d30e08693705", "Warning Low Limit", "H1_SIGNAL_LEVEL_MIN_WarningConfigRecord")]
    [ApplyTo("Value", typeof(ConstantDoubleDefaultAttribute), 400.0)]
    [ProcessClassAttributes]
    [ApplyTo("WarningEnabled", typeof(ConstantLabelAttribute), "Briririx.ZenraFen.DeviceModel.Strings", "WarningLowEnabled", "bcd7a1ca-9085-490b-b575-0d6cee1ca963", "Warning Low Enabled", "H1_SIGNAL_LEVEL_MIN_WarningConfigRecord")]
    public class H1_SIGNAL_LEVEL_MIN_WarningConfigRecord : H1_SIGNAL_LEVEL_WarningConfigRecord
    {
    }
}
