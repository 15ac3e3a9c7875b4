/*
 * Enumerates nine status outcomes, 0 to 8, each pairing a quality of GOOD, UNCERTAIN or BAD with a
 * maintenance, process or function check reason, as the label texts from the Profibus Strings
 * resources show. One value stands for one outcome. The values are not bits and are not grouped by
 * quality.
 */
namespace PrireLin.Services.ProtocolSpecific.Profibus
{
    public enum EDiagStatusLinkStatus : int
    {
        /// <summary>
        /// Good_Ok is 0 and so the default. Values 0 to 2 are GOOD, but so is 8, so a range test
        /// such as value &lt;= 2 misses Good_FunctionCheck.
        /// </summary>
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "DiagStatusLinkStatus.Good_Ok", "d8b68467-8414-46a5-8551-246d1a2bc118",
            "GOOD - ok", ".")]
        Good_Ok = 0,

        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "DiagStatusLinkStatus.Good_MaintenanceRequired", "de52f0b7-9844-4a72-9ba1-b9f77958d9b4",
            "GOOD - maintenance required", ".")]
        Good_MaintenanceRequired = 1,

        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "DiagStatusLinkStatus.Good_MaintenanceDemanded", "cd964d23-5b9d-4d65-ba96-eaed517f819f",
            "GOOD - maintenance demanded", ".")]
        Good_MaintenanceDemanded = 2,

        /// <summary>
        /// UNCERTAIN appears at 3 and 5, and BAD at 4, 6 and 7. Quality therefore has to be read
        /// per member, for example with a switch, and not from a numeric range.
        /// </summary>
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "DiagStatusLinkStatus.Uncertain_MaintenanceDemanded", "ebaf4d06-73b2-4e8f-b624-6130a62635f3",
            "UNCERTAIN - maintenance demanded", ".")]
        Uncertain_MaintenanceDemanded = 3,


        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "DiagStatusLinkStatus.Bad_MaintenanceAlarm", "1935d547-d5b0-4ff4-9d4a-ae467f01d4f5",
            "BAD - maintenance alarm", ".")]
        Bad_MaintenanceAlarm = 4,

        /// <summary>
        /// The labels of values 5 and 6 name the same two process related qualities that the help
        /// text of DIA_INV_PRO_COND in EDiagnosis_PAProfile refers to.
        /// </summary>
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "DiagStatusLinkStatus.Uncertain_ProcessRelated", "ce9d45ee-9f01-41ed-8e3c-2b99c5c989f3",
            "UNCERTAIN - process related, no maintenance", ".")]
        Uncertain_ProcessRelated = 5,


        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "DiagStatusLinkStatus.Bad_ProcessRelated", "99c20161-1be6-43a3-817c-a01324c4747a",
            "BAD - process related, no maintenance", ".")]
        Bad_ProcessRelated = 6,

        /// <summary>
        /// By its label, Bad_FunctionCheck also covers local override. Good_FunctionCheck at 8 is
        /// the GOOD form of the same reason.
        /// </summary>
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "DiagStatusLinkStatus.Bad_FunctionCheck", "fa9a75f4-472c-4a55-96c5-f6dd43fb051c",
            "BAD - function check / local override", ".")]
        Bad_FunctionCheck = 7,

        [PrireLin.Infrastructure.Helper.EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings",
            "DiagStatusLinkStatus.Good_FunctionCheck", "3c65a897-eca4-40c5-88ea-635eec2766e4",
            "GOOD - function check", ".")]
        Good_FunctionCheck = 8     
    }
}
