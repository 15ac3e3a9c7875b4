/*
 * An exception for an ASN.1 element that fails validation; Source is set from source.ToString(),
 * so source must not be null.
 */
using System;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    public class Asn1ValidationException : Exception
    {
        #region Construction

        public Asn1ValidationException(Asn1Element source, string message, Exception innerException = null) : base(message, innerException)
        {
            Source = source.ToString();
        }

        #endregion Construction
    }
}
