using System;
using System.Collections;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;

namespace PrireLin.Services.ProtocolSpecific.FF
{
    /// <summary>
    /// Answer parameters of an FF open connection request: the description of the error when the
    /// open failed (empty on success).
    /// </summary>
    [Serializable]
    public class FFOpenResponseParameters : OpenResponseParameters
    {
        public readonly LocalizedString ErrorDescription;

        public FFOpenResponseParameters(LocalizedString errorDescription)
        {
            ErrorDescription = errorDescription;
        }

        protected override void OnGetHashData(ArrayList customHashFields)
        {
            base.OnGetHashData(customHashFields);
            customHashFields.Add(typeof(FFOpenResponseParameters));
        }
    }
}
