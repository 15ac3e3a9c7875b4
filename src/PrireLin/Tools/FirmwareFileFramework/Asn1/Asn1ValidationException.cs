using System;

using PrireLin.Tools.FirmwareFileFramework.Crc;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    /// <summary>
    /// Simple exception implementation which sets the exception source string of the passed <see cref="Asn1Element"/>.
    /// </summary>
    public class Asn1ValidationException : Exception
    {
        /// <summary>
        /// Creates a new instance of the <see cref="Asn1ValidationException"/> class.
        /// </summary>
        /// <param name="source">Source element that has generated the exception</param>
        /// <param name="message">Message to be passed to base class</param>
        /// <param name="innerException">Inner exception to be passed to base class</param>
        public Asn1ValidationException(Asn1Element source, string message, Exception innerException = null)
            : base(message, innerException)
        {
            // Source holds the element's ToString text rather than an assembly name, so a caught
            // exception names the element that failed validation.
            Source = source.ToString();
        }
    }
}
