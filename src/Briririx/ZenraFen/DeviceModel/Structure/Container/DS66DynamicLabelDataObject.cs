/*
 * Defines a DS_66 record whose Value label is marked dynamic and is fed through the ValueTag
 * forwarder, so the label can change at runtime.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    using BrinoLin.Infrastructure.Localization;
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

    [ProcessClassAttributes, ApplyTo("Value", typeof(DynamicAttributeAttribute), "Label")]
    public class DS66DynamicLabelDataObject : DS_66_DataObjectRecord
    {
        #region Label
        [Dependency(typeof(VariantValueForwarder), "Value.Label"),NoConstraints]
        public LocalizedStringDataObject ValueTag;

        #endregion Label
    }
}
