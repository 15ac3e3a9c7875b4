/*
 * Binds the inherited MRActive and OOSActive statuses to AnalogFDActiveDependencyAttribute. The
 * attribute reads the FD active bitfields and the limits in BINARY_INPUT_1_SETTINGS, with
 * LimitBreach1 and LimitBreach2 as failure values.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    using Briririx.DataTypes;
    using PrireLin.DataTypes;
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

    [ProcessClassAttributes, ApplyTo("MRActive", typeof(AnalogFDActiveDependencyAttribute), "^.FD_MR_ACTIVE", "^.BINARY_INPUT_1_SETTINGS.HI_MR", "^.BINARY_INPUT_1_SETTINGS.LO_MR", ENamurStatus.LimitBreach1), ApplyTo("OOSActive", typeof(AnalogFDActiveDependencyAttribute), "^.FD_OOS_ACTIVE", "^.BINARY_INPUT_1_SETTINGS.HI_HI_OOS", "^.BINARY_INPUT_1_SETTINGS.LO_LO_OOS", ENamurStatus.LimitBreach2)]
    public class FreqInput1DS65DataObject : FreqInputDS65DataObject
    {
    }

}
