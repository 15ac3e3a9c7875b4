/*
 * Defines the abstract two-decimal temperature record whose Value unit is marked dynamic, with a
 * ValueTag label binding and the MRActive, OOSActive and ConnectionError status fields. It
 * attaches no dependencies to those statuses. Concrete subclasses such as TempInputIntDataObject
 * add the unit forwarder and the limit checks for their settings block.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    using Briririx.DataTypes;
    using BrinoLin.Infrastructure.Localization;
    using PrireLin.DataTypes;
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.Framework;
    using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
    using PrireLin.Services.Units;

    /// <summary>
    /// Only the unit is made dynamic here; each subclass supplies its own label attribute.
    /// </summary>
    [ProcessClassAttributes, ApplyTo("Value", typeof(DynamicAttributeAttribute), "Unit")]
    public abstract class TempInputDS65DataObject : FormatedDS65DataObject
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
