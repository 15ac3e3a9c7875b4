/*
 * FF protocol abort response parameters. After the base fields it adds its concrete type to the
 * hash data, which separates it from other AbortResponseParameters subclasses whose fields are
 * equal.
 */
using System;
using System.Collections;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;


namespace PrireLin.Services.ProtocolSpecific.FF
{
    [Serializable]
    public class FFAbortResponseParameters : AbortResponseParameters
    {
        protected override void OnGetHashData(ArrayList customHashFields)
        {
            base.OnGetHashData(customHashFields);
            customHashFields.Add(typeof(FFAbortResponseParameters));
        }
    }
}
