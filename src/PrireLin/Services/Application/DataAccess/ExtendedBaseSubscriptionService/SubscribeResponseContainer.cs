using System;
using System.Collections;
using BrinoLin.Infrastructure.Exceptions;

namespace PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService
{
    /// <summary>
    /// The answer to one SubscribeRequestContainer, as IBaseSubscriptionClient.SubscribeResponse
    /// gives it: the result, the client references of the subscribed items and the new
    /// subscription's id.
    /// </summary>
    [Serializable]
    public class SubscribeResponseContainer : GuiBaseSubscriptionRequestResponseBase
    {
        public readonly CoDIAException Result;
        public readonly int[] ClientReferences;
        public readonly int SubscriptionId;

        public SubscribeResponseContainer(int clientReference, CoDIAException result, int[] clientReferences, int subscriptionId)
            : base(clientReference)
        {
            Result = result;
            ClientReferences = clientReferences;
            SubscriptionId = subscriptionId;
        }

        protected override void OnGetHashData(ArrayList customHashFields)
        {
            base.OnGetHashData(customHashFields);
            customHashFields.Add(Result);
            customHashFields.Add(ClientReferences);
            customHashFields.Add(SubscriptionId);
        }
    }
}
