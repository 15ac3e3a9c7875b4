using PrireLin.Infrastructure.Helper;

namespace PrireLin.Services.ProtocolSpecific.Profinet
{
    /// <summary>
    /// Error code 1 of PNIO status values
    /// </summary>
    /// <remarks>
    /// Based of 'PROFINET-Technologie und Anwendung' - Fritz Schoenning/Stefan Hoos - 2. Edition
    /// </remarks>
    public enum EPnioErrorCode1 : byte
    {
        /// <summary>
        /// The high nibble groups the codes: 0xa_ are application errors, 0xb_ access errors and
        /// 0xc_ resource errors. Values are fixed to fit in the byte underlying type.
        /// </summary>
        Application_ReadError = 0xa0,
        Application_WriteError = 0xa1,
        Application_ModuleFailure = 0xa2,
        Application_VersionConflict = 0xa3,
        Application_FeatureNotSupported = 0xa9,

        /// <summary>
        /// Access codes skip 0xb3 and 0xb4, so unlisted bytes cast to this enum have no name.
        /// </summary>
        Access_InvalidIndex = 0xb0,
        Access_WriteLength = 0xb1,
        Access_InvalidSlot = 0xb2,
        Access_StateConflict = 0xb5,
        Access_AccessDenied = 0xb6,
        Access_InvalidRange = 0xb7,
        Access_InvalidParameter = 0xb8,

        /// <summary>
        /// The resource group jumps from 0xc3 to 0xc8 for the version conflict entry.
        /// </summary>
        Resource_ReadConstraintConflict = 0xc0,
        Resource_WriteConstraintConflict = 0xc1,
        Resource_ResourceBusy = 0xc2,
        Resource_ResourceUnavailable = 0xc3,
        Resource_VersionConflict = 0xc8,

    }
}
