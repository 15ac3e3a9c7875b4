/*
 * Models the common alarm output as a DS-66 record with a constant localized label on Value,
 * copied into ValueTag by a forwarder dependency.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    using BrinoLin.Infrastructure.Localization;
    using PrireLin.DataTypes;
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

    [ProcessClassAttributes, ApplyTo("Value", typeof(ConstantLabelAttribute), "Briririx.ZenraFen.DeviceModel.Strings", "TBIO.COMMON_ALARM_OUTPUT.Label", "f6f5c35a-3f96-4987-a0f7-7a25a2d44cf2", "COMMON_ALARM_OUTPUT", "COMMON_ALARM_OUTPUT.Value Label")]
    public class CommonDS66DataObject : DS_66_DataObjectRecord
    {
        #region Label

        /// <summary>
        /// The forwarder reads Value.Label; since that label is constant here, this tag keeps the
        /// label set by the class attribute.
        /// </summary>
        [Dependency(typeof(VariantValueForwarder), "Value.Label"), NoConstraints]
        public LocalizedStringDataObject ValueTag;

        #endregion Label
    }

}
