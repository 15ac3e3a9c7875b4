/*
 * Two-value switch between classic and condensed diagnosis, labelled through the Profibus Strings
 * resources under PhysicalBlock.COND_STATUS_DIAG.
 */
namespace PrireLin.Services.ProtocolSpecific.Profibus
{
    public enum ECondensedStatusDiag : int
    {
        /// <summary>
        /// DefaultDiagnosis is 0 and so is the default of the type. Its label key and text say
        /// 'Classic', not 'Default'.
        /// </summary>
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", 
            "PhysicalBlock.COND_STATUS_DIAG.Classic.Label", "fe71b7e8-2a0b-4128-9f46-04d72a90908d",
            "Classic Diagnosis", "Label for entry of PhysicalBlock 'COND_STATUS_DIAG' field")]
        DefaultDiagnosis = 0,

        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", 
            "PhysicalBlock.COND_STATUS_DIAG.Condensed.Label", "217a32fe-79c6-473b-9b0c-4810e1ebabae",
            "Condensed Diagnosis", "Label for entry of PhysicalBlock 'COND_STATUS_DIAG' field")]
        CondensedDiagnosis = 1
    }
}
