/*
 * Holds the answer to one unsubscribe, a client reference plus a CoDIAException result, as a
 * serializable container whose hash data includes that result.
 */
using System;
using System.Collections;
using BrinoLin.Infrastructure.Exceptions;

namespace PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService
{
    /// <summary>
    /// The answer to one UnsubscribeRequestContainer: its result.
    /// </summary>
    [Serializable]
    public class UnsubscribeResponseContainer : GuiBaseSubscriptionRequestResponseBase
    {
        public readonly CoDIAException Result;

        public UnsubscribeResponseContainer(int clientReference, CoDIAException result)
            : base(clientReference)
        {
            Result = result;
        }

        protected override void OnGetHashData(ArrayList customHashFields)
        {
            base.OnGetHashData(customHashFields);
            // Added after the base's fields, so the result takes part in the hash data along with
            // what the base contributes for the client reference.
            customHashFields.Add(Result);
        }
    }
}
