/*
 * Holds one unsubscribe request, a client reference plus a subscription id, as a serializable
 * container whose hash data covers the subscription id as well as whatever the base adds.
 */
using System;
using System.Collections;

namespace PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService
{
    /// <summary>
    /// One unsubscribe request of an ExecuteMultipleRequest, as for
    /// IBaseSubscriptionServer.UnsubscribeRequest.
    /// </summary>
    [Serializable]
    public class UnsubscribeRequestContainer : GuiBaseSubscriptionRequestResponseBase
    {
        public readonly int SubscriptionId;

        public UnsubscribeRequestContainer(int clientReference, int subscriptionId)
            : base(clientReference)
        {
            SubscriptionId = subscriptionId;
        }

        protected override void OnGetHashData(ArrayList customHashFields)
        {
            base.OnGetHashData(customHashFields);
            // Added after the base's fields, so two requests give equal hash data only when the
            // base data and the subscription id both agree.
            customHashFields.Add(SubscriptionId);
        }
    }
}
