/*
 * Uses the same binding as the first frequency input, but takes the MR and OOS limits from
 * BINARY_INPUT_2_SETTINGS. The FD active bitfield paths are shared between the two inputs.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    using Briririx.DataTypes;
    using PrireLin.DataTypes;
    using PrireLin.Frameworks.DataObjects;

    [ProcessClassAttributes, ApplyTo("MRActive", typeof(AnalogFDActiveDependencyAttribute), "^.FD_MR_ACTIVE", "^.BINARY_INPUT_2_SETTINGS.HI_MR", "^.BINARY_INPUT_2_SETTINGS.LO_MR", ENamurStatus.LimitBreach1), ApplyTo("OOSActive", typeof(AnalogFDActiveDependencyAttribute), "^.FD_OOS_ACTIVE", "^.BINARY_INPUT_2_SETTINGS.HI_HI_OOS", "^.BINARY_INPUT_2_SETTINGS.LO_LO_OOS", ENamurStatus.LimitBreach2)]
    public class FreqInput2DS65DataObject : FreqInputDS65DataObject
    {
    }
}
