#region Using Directives

using System;
using System.Collections;

using BrinoLin.Services.Application.Communication.CommunicationManagementService;

#endregion

namespace PrireLin.Services.ProtocolSpecific.Profinet
{
    /// <summary>
    /// <Font color=red><Font size=+2>Don't edit this file - it will be overwritten by the CoDIA tooling!</Font></Font>
    /// The class ProfinetCloseResponseParameters.
    /// </summary>
    [Serializable]
    public sealed class ProfinetCloseResponseParameters : CloseResponseParameters
    {
        #region Fields

        /// <summary>
        /// Readonly and set once in the constructor, so the response stays tied to one request for
        /// its whole life.
        /// </summary>
        public readonly ProfinetCloseRequestParameters RelatedRequest;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of <see cref="ProfinetCloseResponseParameters"/> class.
        /// </summary>
        /// <param name="relatedRequest">The close request this response belongs to.</param>
        public ProfinetCloseResponseParameters(ProfinetCloseRequestParameters relatedRequest)
        {
            // Null is not rejected here; ToString and the hash data then carry a null entry.
            this.RelatedRequest = relatedRequest;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a string representation of the struct value.
        /// </summary>
        /// <returns>A string value that presents the value of the struct.</returns>
        public override string ToString()
        {
            // String concatenation turns a null RelatedRequest into an empty text rather than
            // throwing.
            return "ProfinetCloseResponseParameters: " +
                "RelatedRequest: " + RelatedRequest;
        }

        /// <summary>
        /// Hashes the related request instead of the type, so responses to different requests give
        /// different hash data.
        /// </summary>
        protected override void OnGetHashData(ArrayList customHashFields)
        {
            base.OnGetHashData(customHashFields);

            customHashFields.Add(RelatedRequest);
        }

        #endregion
    }
}
