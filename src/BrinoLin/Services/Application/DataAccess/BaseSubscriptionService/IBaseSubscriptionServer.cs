/*
 * Requests to subscribe to a set of data references, then publish or unsubscribe by subscription
 * id.
 */
using BrinoLin.Services.AbstractService;

namespace BrinoLin.Services.Application.DataAccess.BaseSubscriptionService
{
    public interface IBaseSubscriptionServer : IAbstractServer
    {
        void PublishRequest(int requestId, int subscriptionId);
        void SubscribeRequest(int requestId, DataReference[] dataReferences);
        void UnsubscribeRequest(int requestId, int subscriptionId);
    }
}
