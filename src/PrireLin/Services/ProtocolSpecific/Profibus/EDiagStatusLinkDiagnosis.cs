/*
 * Lists, as plain sequential numbers 0 to 5, which diagnosis condition a status link refers to,
 * each with a label from the Profibus Strings resources. It is not a flags enum: one value picks
 * exactly one condition, and None (0), labelled 'No Effect', is the default.
 */
namespace PrireLin.Services.ProtocolSpecific.Profibus
{
    public enum EDiagStatusLinkDiagnosis : int
    {
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "DiagStatusLinkDiagnosis.None", "bcea8567-d836-45dc-b599-3aa26995715b",
            "No Effect", ".")]
        None = 0,

        /// <summary>
        /// These numbers are ordinals, not masks. DIA_MAINTENANCE is 1 here, while the bit of the
        /// same name in EDiagnosis_PAProfile is 1&lt;&lt;13 = 0x2000. A direct cast of 1 to that
        /// enum gives DIA_HW_ELECTR instead.
        /// </summary>
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "DiagStatusLinkDiagnosis.DIA_MAINTENANCE", "50d6a4bf-4558-4b60-9d3d-53781745d635",
            "DIA_MAINTENANCE", ".")]
        DIA_MAINTENANCE = 1,

        /// <summary>
        /// The PA profile bit closest in name is DIA_MAINTENANCE_DEMANDED, ending in ED, so a
        /// lookup by member name between the two enums does not find this entry.
        /// </summary>
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "DiagStatusLinkDiagnosis.DIA_MAINTENANCE_DEMAND", "d956023f-b1f3-4a20-8057-4b6a55bcb054",
            "DIA_MAINTENANCE_DEMAND", ".")]
        DIA_MAINTENANCE_DEMAND = 2,

        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "DiagStatusLinkDiagnosis.DIA_MAINTENANCE_ALARM", "94a2a58b-8b16-4b54-8090-45334b9bcecf",
            "DIA_MAINTENANCE_ALARM", ".")]
        DIA_MAINTENANCE_ALARM = 3,

        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "DiagStatusLinkDiagnosis.DIA_INV_PRO_COND", "83991d16-9fad-445f-91ab-f079cff9d2dd",
            "DIA_INV_PRO_COND", ".")]
        DIA_INV_PRO_COND = 4,

        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "DiagStatusLinkDiagnosis.DIA_FUNCTION_CHECK", "ef7ba153-ef8f-44b4-aff2-c53bdcc09029",
            "DIA_FUNCTION_CHECK", ".")]
        DIA_FUNCTION_CHECK = 5    
    }
}
