/*
 * Appends its own type after the base hash fields, so the concrete type becomes part of the data
 * hashed for an abort response.
 */
using System;
using System.Collections;

namespace Briririx.Services.Communication.AlvatecCommunicationService.Transactions
{
    [Serializable]
    public class AlvatecAbortResponseParameters : ModbusAbortResponseParameters
    {
        protected override void OnGetHashData(ArrayList customHashFields)
        {
            base.OnGetHashData(customHashFields);
            customHashFields.Add(typeof(AlvatecAbortResponseParameters));
        }
    }
}
