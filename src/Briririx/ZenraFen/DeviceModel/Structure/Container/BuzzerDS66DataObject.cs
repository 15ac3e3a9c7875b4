/*
 * Models the buzzer output as a DS-66 record whose Value carries a fixed localized label, and
 * ValueTag mirrors that label so both show the same text.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    using BrinoLin.Infrastructure.Localization;
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

    [ProcessClassAttributes, ApplyTo("Value", typeof(ConstantLabelAttribute), "Briririx.ZenraFen.DeviceModel.Strings", "TBIO.BUZZER_OUTPUT.Label", "e71e845e-815e-4ab7-8e92-06ff28d397e6", "BUZZER_OUTPUT", "BUZZER_OUTPUT.Value Label")]
    public class BuzzerDS66DataObject : DS_66_DataObjectRecord
    {
        #region Label

        /// <summary>
        /// Reads Value.Label, so changing the label applied above also changes this tag without
        /// further edits.
        /// </summary>
        [Dependency(typeof(VariantValueForwarder), "Value.Label"), NoConstraints]
        public LocalizedStringDataObject ValueTag;

        #endregion Label
    }


}
