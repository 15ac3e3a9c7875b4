#region Using Directives

using System;
using System.Collections;

using BrinoLin.Services.Application.Communication.CommunicationManagementService;

#endregion

namespace PrireLin.Services.ProtocolSpecific.Profinet
{
    /// <summary>
    /// <Font color=red><Font size=+2>Don't edit this file - it will be overwritten by the CoDIA tooling!</Font></Font>
	/// The class ProfinetCloseRequestParameters.
    /// </summary>
	[Serializable]
    public sealed class ProfinetCloseRequestParameters : CloseRequestParameters
    {
        #region Methods

        /// <summary>
        /// Returns a string representation of the struct value.
        /// </summary>
        /// <returns>A string value that presents the value of the struct.</returns>
        public override string ToString()
        {
            // The result is a fixed text, because this type carries no fields of its own to show.
            return string.Format(
                "ProfinetCloseRequestParameters");
        }

        /// <summary>
        /// Adds the concrete type to the hash data, so that two requests of different subclasses
        /// with equal base data still hash differently.
        /// </summary>
        protected override void OnGetHashData(ArrayList customHashFields)
        {
            base.OnGetHashData(customHashFields);

            // The type object is the only extra hash field; every instance of this class therefore
            // gives the same extra contribution.
            customHashFields.Add(typeof(ProfinetCloseRequestParameters));
        }

        #endregion
    }
}
