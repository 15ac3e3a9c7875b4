using PrireLin.Infrastructure.Helper;

namespace PrireLin.Services.ProtocolSpecific.Profibus
{
    //Value and description copied from profile: Profibus Profil (2003) Process Field Bus PROFIBUS PA Profile for Sensors e.g. Analog Inputs (AI)

    /// <summary>
    /// Values of <see cref="PrireLin.Bundles.ProtocolSpecific.Profibus.Block.Physical.ParameterSet.PhysicalBlockComplexset.AllP.HW_WRITE_PROTECTION"/>
    /// </summary>
    public enum EWriteProtection
    {
        /// <summary>
        /// The numeric values are the ones stored in the physical block field, so they must not be
        /// renumbered.
        /// </summary>
        [EnumEntryLabel(typeof(Strings), "PhysicalBlock.HW_WRITE_PROTECTION.Unprotected.Label", "ffe49a7b-f4e0-4d8c-8bac-2f7d2440018f", "Unprotected", "Label for entry of PhysicalBlock 'HW_WRITE_PROTECTION' field")]
        Unprotected = 0,
        /// <summary>
        /// With this setting the device is protected, but manual operation remains permitted.
        /// </summary>
        [EnumEntryLabel(typeof(Strings), "PhysicalBlock.HW_WRITE_PROTECTION.ProtectedManual.Label", "82419a77-b486-4cf5-9de8-f25d2dc1fac7", "Protected, Manual Permitted", "Label for entry of PhysicalBlock 'HW_WRITE_PROTECTION' field")]
        Protected_ManualPermitted = 1,
        /// <summary>
        /// The member name says manual is prohibited, while the label shows only "Protected". Keep
        /// the resource key in step with the label.
        /// </summary>
        [EnumEntryLabel(typeof(Strings), "PhysicalBlock.HW_WRITE_PROTECTION.Protected.Label", "b49c8de4-b25a-42f6-8185-77f97489338f", "Protected", "Label for entry of PhysicalBlock 'HW_WRITE_PROTECTION' field")]
        Protected_ManualProhibited = 2,
    }
}
