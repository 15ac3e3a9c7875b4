/*
 * Profinet abort response parameters, sealed so no subclass can extend its hash data further. It
 * adds its own type after the base fields, which keeps it distinct from the FF variant.
 */
using System;
using System.Collections;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;


namespace PrireLin.Services.ProtocolSpecific.Profinet
{
    [Serializable]
    public sealed class ProfinetAbortResponseParameters : AbortResponseParameters
    {
        protected override void OnGetHashData(ArrayList customHashFields)
        {
            base.OnGetHashData(customHashFields);
            customHashFields.Add(typeof(ProfinetAbortResponseParameters));
        }
    }
}
