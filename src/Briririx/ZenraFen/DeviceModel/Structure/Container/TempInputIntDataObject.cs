/*
 * Defines the internal temperature input. It adds a constant localized label to Value and binds
 * MRActive and OOSActive to the FD active bitfields and the TEMP_INPUT_INT_SETTINGS limits, with
 * LimitBreach1 and LimitBreach2 as failure values. It also drives the dynamic unit of Value from
 * TEMP_INPUT_INT_SETTINGS_DM.UNIT via TempUnitForwarder.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    using Briririx.DataTypes;
    using BrinoLin.Infrastructure.Localization;
    using PrireLin.DataTypes;
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
    using PrireLin.Services.Units;

    /// <summary>
    /// The unit path points to TEMP_INPUT_INT_SETTINGS_DM, while the limits come from
    /// TEMP_INPUT_INT_SETTINGS. Adapting this class for another input means changing both.
    /// </summary>
    [ProcessClassAttributes, ApplyTo("Value", typeof(DynamicAttributeAttribute), "Unit"), ApplyTo("Value", typeof(ConstantLabelAttribute), "Briririx.ZenraFen.DeviceModel.Strings", "TBIO.TEMP_INPUT_INT.Label", "db4b8604-dd22-4545-b25d-2cf672d6b1a6", "TEMP_INPUT_INT", "TEMP_INPUT_INT.Value Label"), ApplyTo("MRActive", typeof(AnalogFDActiveDependencyAttribute), "^.FD_MR_ACTIVE", "^.TEMP_INPUT_INT_SETTINGS.HI_MR", "^.TEMP_INPUT_INT_SETTINGS.LO_MR", ENamurStatus.LimitBreach1), ApplyTo("OOSActive", typeof(AnalogFDActiveDependencyAttribute), "^.FD_OOS_ACTIVE", "^.TEMP_INPUT_INT_SETTINGS.HI_HI_OOS", "^.TEMP_INPUT_INT_SETTINGS.LO_LO_OOS", ENamurStatus.LimitBreach2), ApplyTo("Value", typeof(DependencyAttribute), typeof(TempUnitForwarder), EConstraintDependencyUsage.Using, "^.TEMP_INPUT_INT_SETTINGS_DM.UNIT")]
    public class TempInputIntDataObject : TempInputDS65DataObject
    {
    }

}
