/*
 * Defines the internal humidity input: a two-decimal value with its unit fixed to percent and a
 * constant localized label. MRActive and OOSActive are computed from the FD active bitfields and
 * the HUMIDITY_INPUT_INT_SETTINGS limits. ConnectionError is declared without a dependency here.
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
    /// Value gets a constant label, and ValueTag also binds Value.Label. Unlike
    /// FreqInputDS65DataObject, this class applies no DynamicAttributeAttribute for Label. MR uses
    /// LimitBreach1 and OOS uses LimitBreach2.
    /// </summary>
    [ProcessClassAttributes, ApplyTo("Value", typeof(ConstantUnitAttribute), UnitEnum.Percent), ApplyTo("Value", typeof(ConstantLabelAttribute), "Briririx.ZenraFen.DeviceModel.Strings", "TBIO.HUMIDITY_INPUT_INT.Label", "5577f1ed-d5c8-4a59-857a-2373d74ee4fc", "HUMIDITY_INPUT_INT", "HUMIDITY_INPUT_INT.Value Label"), ApplyTo("MRActive", typeof(AnalogFDActiveDependencyAttribute), "^.FD_MR_ACTIVE", "^.HUMIDITY_INPUT_INT_SETTINGS.HI_MR", "^.HUMIDITY_INPUT_INT_SETTINGS.LO_MR", ENamurStatus.LimitBreach1), ApplyTo("OOSActive", typeof(AnalogFDActiveDependencyAttribute), "^.FD_OOS_ACTIVE", "^.HUMIDITY_INPUT_INT_SETTINGS.HI_HI_OOS", "^.HUMIDITY_INPUT_INT_SETTINGS.LO_LO_OOS", ENamurStatus.LimitBreach2)]
    public class HumidityInputDS65DataObject : FormatedDS65DataObject
    {
        #region Label
        [Dependency(typeof(VariantValueForwarder), "Value.Label"), NoConstraints]
        public LocalizedStringDataObject ValueTag;
        #endregion Label

        #region Status

        // MR Status
        [NoConstraints]
        public GenericNonExtendableEnumerationDataObject<ENamurStatus> MRActive;

        // OOS-Status
        [NoConstraints]
        public GenericNonExtendableEnumerationDataObject<ENamurStatus> OOSActive;

        // connection error
        [NoConstraints]
        public GenericNonExtendableEnumerationDataObject<ENamurStatus> ConnectionError;

        #endregion Status
    }

}
