using System;
using System.Collections;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
// included for the Tracing
using BrinoLin.Infrastructure.Logging;

namespace PrireLin.Services.Application.Communication.TransactionManagementService
{
    /// <summary>
    /// Represents a detailed communication error.
    /// </summary>
    [Serializable]
    public class CommErrorTransactionResponse : TransactionResponseBase
    {
        /// <summary>
        /// The communication error description.
        /// </summary>
        public readonly string CommunicationError;
        /// <summary>
        /// Only the description is required; the remaining fields default to null and are included
        /// in hashing and ToString as they are.
        /// </summary>
        public readonly string ErrorDescription;
        public readonly byte[] ErrorCode;
        public readonly string Tag;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommErrorTransactionResponse"/> class.
        /// </summary>
        /// <param name="errorDescription">The error description.</param>
        /// <param name="communicationError">The communication error.</param>
        /// <param name="errorCode">The error code.</param>
        /// <param name="tag">The tag.</param>
        public CommErrorTransactionResponse (
            string errorDescription,
            string communicationError = null,
            byte[] errorCode = null,
            string tag = null)
		{
            this.ErrorDescription = errorDescription;
            this.CommunicationError = communicationError;
            this.ErrorCode = errorCode;
            this.Tag = tag;
		}

        /// <summary>
        /// All four fields take part in the hash data, so two responses differing only in error
        /// code or tag hash differently.
        /// </summary>
        protected override void OnGetHashData(ArrayList customHashFields)
        {
            base.OnGetHashData(customHashFields);
            customHashFields.Add(ErrorDescription);
            customHashFields.Add(CommunicationError);
            customHashFields.Add(ErrorCode);
            customHashFields.Add(Tag);
        }

        public override string ToString ()
        {
            // make hex-string
            String errorCode = "";
            // A null or empty error code yields an empty string rather than throwing.
            if (ErrorCode != null && ErrorCode.Length > 0)
            {
                for (int i = 0; i < ErrorCode.Length; i++)
                {
                    // Each byte becomes two lowercase hex digits without separators, e.g. { 0x0A,
                    // 0xFF } gives "0aff".
                    errorCode += ErrorCode [i].ToString ("x2");
                }
            }
            return base.ToString () + "; ErrorDescription: " + ErrorDescription 
                + "; CommunicationError: " + CommunicationError + "; ErrorCode: " + errorCode + "; Tag: " + Tag;
        }
    }
}
