/*
 * Callbacks for a subscription: SubscribeResponse returns client references plus the
 * subscriptionId that publish and unsubscribe requests name. Published data arrives either as the
 * answer to a PublishRequest or as an unsolicited notification.
 */
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;

namespace BrinoLin.Services.Application.DataAccess.BaseSubscriptionService
{
    public interface IBaseSubscriptionClient : IAbstractClient
    {
        void PublishResponse(int requestId, CoDIAException result, PrireLin.Services.Application.DataAccess.PublishNotificationData[] data);
        void PublishNotification(PrireLin.Services.Application.DataAccess.PublishNotificationData[] data);
        void SubscribeResponse(int requestId, CoDIAException result, int[] clientReferences, int subscriptionId);
        void UnsubscribeResponse(int requestId, CoDIAException result);
    }
}
