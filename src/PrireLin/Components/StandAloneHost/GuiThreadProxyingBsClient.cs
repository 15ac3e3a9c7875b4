/*
 * Forwards every base-subscription client callback (publish response, publish notification,
 * subscribe response and unsubscribe response) to the client given at construction. Arguments pass
 * through unchanged, and the next client is called directly on the calling thread. The
 * constructor's null check and the per-call member check together ensure that no callback is
 * handed to a missing next client.
 */
#region Using Directives


using PrireLin.Services.Application.DataAccess;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Services.Implementation;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
#endregion

namespace PrireLin.Components.StandAloneHost
{
    /// <summary>
    /// This proxy class forwards the calls of the <see cref="IBaseSubscriptionClient"/> interface to a next client.
    /// </summary>
    public class GuiThreadProxyingBsClient : ServiceBase, IBaseSubscriptionClient
    {
        /// <summary>
        /// Target of all forwarded calls; assigned once in the constructor and never reassigned in
        /// this class, so one proxy always forwards to the same client.
        /// </summary>
        private IBaseSubscriptionClient _nextClient;

        #region constructor
        /// <summary>
        /// This constructor creates a new instance of the <see cref="GuiThreadProxyingBsClient"/> class.
        /// </summary>
        /// <param name="nextClient">The interface to which calls are forwarded.</param>
        public GuiThreadProxyingBsClient (IBaseSubscriptionClient nextClient)
        {
            // Rejecting a null target here makes a misconfigured chain fail when it is built
            // rather than at the first callback.
            DbC.RequireParameterNotNull(this, nextClient);
            _nextClient = nextClient;
        }
        #endregion constructor

        #region IBaseSubscriptionClient methods collection

        /// <summary>
        /// Explicit interface implementation, so these methods are reachable only through
        /// IBaseSubscriptionClient. The request id, result and data array are handed on exactly as
        /// they arrived, including a null or empty array.
        /// </summary>
        void IBaseSubscriptionClient.PublishResponse(int requestId, CoDIAException result, PublishNotificationData[] data)
        {
            DbC.RequireMemberNotNull(this, _nextClient);
            _nextClient.PublishResponse(requestId, result, data);
        }

        void IBaseSubscriptionClient.PublishNotification(PublishNotificationData[] data)
        {
            DbC.RequireMemberNotNull(this, _nextClient);
            _nextClient.PublishNotification(data);
        }

        void IBaseSubscriptionClient.SubscribeResponse(int requestId, CoDIAException result, int [] clientReferences, int subscriptionId)
        {
            DbC.RequireMemberNotNull(this, _nextClient);
            _nextClient.SubscribeResponse(requestId, result, clientReferences, subscriptionId);
        }

        void IBaseSubscriptionClient.UnsubscribeResponse(int requestId, CoDIAException result)
        {
            DbC.RequireMemberNotNull(this, _nextClient);
            _nextClient.UnsubscribeResponse(requestId, result);
        }
        #endregion IBaseSubscriptionClient methods collection
    }
}
