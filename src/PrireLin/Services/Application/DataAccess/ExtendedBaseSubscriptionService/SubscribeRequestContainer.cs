/*
 * Carries the data references of one subscribe request, with the client reference passed to the
 * base class. When asked for hash data, it adds the references to the custom hash fields.
 */
using System;
using System.Collections;
using BrinoLin.Services.Application.DataAccess;

namespace PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService
{
    /// <summary>
    /// One subscribe request of an ExecuteMultipleRequest: the data to subscribe, as for
    /// IBaseSubscriptionServer.SubscribeRequest.
    /// </summary>
    [Serializable]
    public class SubscribeRequestContainer : GuiBaseSubscriptionRequestResponseBase
    {
        public readonly DataReference[] DataReferences;

        public SubscribeRequestContainer(int clientReference, DataReference[] dataReferences)
            : base(clientReference)
        {
            DataReferences = dataReferences;
        }

        protected override void OnGetHashData(ArrayList customHashFields)
        {
            // The base fields go into the list first, so DataReferences always follows them.
            base.OnGetHashData(customHashFields);
            customHashFields.Add(DataReferences);
        }
    }
}
