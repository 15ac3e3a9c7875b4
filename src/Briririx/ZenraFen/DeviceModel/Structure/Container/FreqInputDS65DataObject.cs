/*
 * Defines the frequency input record: a two-decimal value with its unit fixed to Hz and a dynamic
 * label fed by ValueTag. It declares the MRActive, OOSActive and ConnectionError status fields
 * without dependencies. Subclasses attach the per-input limit dependencies through ApplyTo on
 * their own class.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    using BrinoLin.Infrastructure.Localization;
    using PrireLin.DataTypes;
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
    using PrireLin.Services.Units;

    /// <summary>
    /// Both ApplyTo entries target Value: one marks its Label dynamic, the other fixes its unit.
    /// </summary>
    [ProcessClassAttributes, ApplyTo("Value", typeof(DynamicAttributeAttribute), "Label"), ApplyTo("Value", typeof(ConstantUnitAttribute), UnitEnum.Hz)]
    public class FreqInputDS65DataObject : FormatedDS65DataObject
    { 
        #region Label
        [Dependency(typeof(VariantValueForwarder), "Value.Label"),NoConstraints]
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
