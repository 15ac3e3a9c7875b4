/*
 * Defines the record for a binary input whose value label is dynamic and fed through ValueTag.
 * MRActive and OOSActive are computed by BinaryFdActiveDependency from the FD active bitfields and
 * the binary maps, with LimitBreach1 and LimitBreach2 as the failure values. LBActive and SCActive
 * carry no dependency in this record.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    using Briririx.DataTypes;
    using PrireLin.DataTypes;
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

    [ApplyTo("Value", typeof(DynamicAttributeAttribute), "Label")]
    public class BinaryInputRecord : DS_66_DataObjectRecord
    {
        #region Label

        /// <summary>
        /// Bound to Value.Label through VariantValueForwarder. The class-level ApplyTo marks that
        /// label as dynamic.
        /// </summary>
        [Dependency(typeof(VariantValueForwarder), "Value.Label"), NoConstraints]
        public LocalizedStringDataObject ValueTag;

        #endregion Label
        #region Status

        // MR Status
        [NoConstraints, BinaryFdActiveDependency("^.FD_MR_ACTIVE", "^.FD_BINARY_MR_MAP", ENamurStatus.LimitBreach1)]
        public GenericNonExtendableEnumerationDataObject<ENamurStatus> MRActive;

        // OOS-Status
        [NoConstraints, BinaryFdActiveDependency("^.FD_OOS_ACTIVE", "^.FD_BINARY_OOS_MAP", ENamurStatus.LimitBreach2)]
        public GenericNonExtendableEnumerationDataObject<ENamurStatus> OOSActive;

        // LB-Status
        [NoConstraints]
        public GenericNonExtendableEnumerationDataObject<ENamurStatus> LBActive;

        // SC-Status
        [NoConstraints]
        public GenericNonExtendableEnumerationDataObject<ENamurStatus> SCActive;

        #endregion Status
    }

}
