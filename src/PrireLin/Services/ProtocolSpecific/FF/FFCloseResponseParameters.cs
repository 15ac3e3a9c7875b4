#region Using Directives

using System;
using System.Collections;

using BrinoLin.Services.Application.Communication.CommunicationManagementService;

#endregion

namespace PrireLin.Services.ProtocolSpecific.FF
{
    /// <summary>
    /// <Font color=red><Font size=+2>Don't edit this file - it will be overwritten by the CoDIA tooling!</Font></Font>
    /// The class FFCloseResponseParameters.
    /// </summary>
    [Serializable]
    public class FFCloseResponseParameters : CloseResponseParameters
    {
        #region Methods

        /// <summary>
        /// The type is added as a marker, because this class has no fields that could tell
        /// instances apart.
        /// </summary>
        protected override void OnGetHashData(ArrayList customHashFields)
        {
            base.OnGetHashData(customHashFields);

            customHashFields.Add(typeof(FFCloseResponseParameters));
        }

        #endregion
    }
}
