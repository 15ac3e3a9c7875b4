using PrireLin.Infrastructure.Helper;

namespace PrireLin.Services.ProtocolSpecific.Profinet
{
    /// <summary>
    /// Error code 2 of PNIO status values
    /// </summary>
    /// <remarks>
    /// Based of 'PROFINET-Technologie und Anwendung' - Fritz Schoenning/Stefan Hoos - 2. Edition
    /// </remarks>
    public enum EPnioErrorDecode : byte
    {
        /// <summary>
        /// PNIO is not given a value, so it is implicitly 0x81. Inserting a member between the two
        /// would shift it.
        /// </summary>
        PNIORW = 0x80,
        PNIO,
    }
}
