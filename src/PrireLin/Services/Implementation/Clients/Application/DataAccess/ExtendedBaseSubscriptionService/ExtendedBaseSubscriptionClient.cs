/*
 * Receives the subscription service's callbacks on the client side. The published-data
 * notification is raised to Published subscribers. Each response instead packs its arguments into
 * a response data object and hands it to CoRoutine.ContinueSequence under its requestId, so the
 * sequence waiting on that request can resume. Every callback ends with StimulusFinished, after
 * the event or continuation has run. The response methods are explicit interface implementations,
 * so they are reachable only through IBaseSubscriptionClient or IExtendedBaseSubscriptionClient.
 */
using System;
using System.Security.Permissions;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Services.AbstractService;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Logging;
using PrireLin.Services.Application.DataAccess;
using BrinoLin.Services.Implementation.Clients.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Services.Implementation.Clients;
using BrinoLin.Services.Implementation;
using BrinoLin.Infrastructure.DesignByContract;

namespace PrireLin.Services.Implementation.Clients.Application.DataAccess.ExtendedBaseSubscriptionService
{
    /// <summary>
    /// Service that processes the asynchronous operations. Mainly this comprehends the conditional waiting
    /// that must be done in the generated code for requests.
    /// </summary>
    /// <version> $Revision: 1.0 $ </version>
    public sealed class ExtendedBaseSubscriptionClient :
        StimulusServiceBase
        , IExtendedBaseSubscriptionClient // Abstract Service: ExtendedBaseSubscription client
        , IBaseSubscriptionClient
        , IAbstractClient
    {

        #region delegate methods

        // --- OnSignalService ---
        /// <summary> Occurs if published variables are changed</summary>
        public event PublishedEventHandler Published;
        /// <summary>
        /// Delegate type for the <see cref="Published"/> event
        /// For description see <see cref="Published"/>
        /// </summary>
        public delegate void PublishedEventHandler(PublishNotificationData[] data);

        /// <summary>
        /// This notification carries no request id, so no sequence is continued; the data array
        /// goes to subscribers as received.
        /// </summary>
        public void PublishNotification(
            PublishNotificationData[] data
            )
        {
            LogTrace.Method.Enter(this, "PublishNotification", data);
            // With no subscriber the data is dropped, but StimulusFinished still runs.
            if (Published != null)
                Published(
                    data
                    );

            // End of Asynchronous Stimulus.
            StimulusFinished();
        }

        #endregion
        /// <summary>
        /// Answers a publish request. The returned data travels inside the response object to the
        /// waiting sequence, not through the Published event.
        /// </summary>
        void IBaseSubscriptionClient.PublishResponse(
                    int requestId
                    , BrinoLin.Infrastructure.Exceptions.CoDIAException result
                    , Services.Application.DataAccess.PublishNotificationData[] data
                    )
        {
            LogTrace.Method.Enter(this, "PublishResponse", requestId, result, data);
            // The result exception is stored in the response rather than thrown here, so the
            // resumed sequence decides how to handle it.
            BaseSubscriptionClientData.PublishResponse responseData = new BaseSubscriptionClientData.PublishResponse(
                requestId
                , result
                , data
                );

            // Continue sequence for the synchronous calls
            CoRoutine.ContinueSequence(requestId, responseData);

            // End of Asynchronous Stimulus.
            StimulusFinished();
        }

        /// <summary>
        /// Carries the client references and subscription id of a subscribe request back to the
        /// sequence waiting on requestId.
        /// </summary>
        void IBaseSubscriptionClient.SubscribeResponse(
                    int requestId
                    , BrinoLin.Infrastructure.Exceptions.CoDIAException result
                    , int[] clientReferences
                    , int subscriptionId
                    )
        {
            // The trace entry is written under the name SubscribeMultipleObjectsResponse, which is
            // the text to search for in logs for this callback.
            LogTrace.Method.Enter(this, "SubscribeMultipleObjectsResponse", requestId, result, clientReferences, subscriptionId);
            BaseSubscriptionClientData.SubscribeResponse responseData = new BaseSubscriptionClientData.SubscribeResponse(
                requestId
                , result
                , clientReferences
                , subscriptionId
                );

            // Continue sequence for the synchronous calls
            CoRoutine.ContinueSequence(requestId, responseData);

            // End of Asynchronous Stimulus.
            StimulusFinished();
        }
        /// <summary>
        /// Only the result comes back for an unsubscribe request, so the waiting sequence learns
        /// just success or the failure exception.
        /// </summary>
        void IBaseSubscriptionClient.UnsubscribeResponse(
                    int requestId
                    , BrinoLin.Infrastructure.Exceptions.CoDIAException result
                    )
        {
            LogTrace.Method.Enter(this, "UnsubscribeResponse", requestId, result);
            BaseSubscriptionClientData.UnsubscribeResponse responseData = new BaseSubscriptionClientData.UnsubscribeResponse(
                requestId
                , result
                );

            // Continue sequence for the synchronous calls
            CoRoutine.ContinueSequence(requestId, responseData);

            // End of Asynchronous Stimulus.
            StimulusFinished();
        }

        /// <summary>
        /// Answers a batched request of the extended service, with one container array for
        /// subscribe answers and one for unsubscribe answers.
        /// </summary>
        void IExtendedBaseSubscriptionClient.ExecuteMultipleResponse(
                    int requestId
                    , BrinoLin.Infrastructure.Exceptions.CoDIAException result
                    , SubscribeResponseContainer[] subscribeResponses
                    , UnsubscribeResponseContainer[] unsubscribeResponses
                    )
        {
            // Only requestId and result are traced; the two container arrays are left out of the
            // log entry.
            LogTrace.Method.Enter(this, "ExecuteMultipleResponse", requestId, result);
            // Uses ExtendedBaseSubscriptionClientData rather than BaseSubscriptionClientData, so
            // the waiting sequence must expect this response type.
            ExtendedBaseSubscriptionClientData.ExecuteMultipleResponse responseData = new ExtendedBaseSubscriptionClientData.ExecuteMultipleResponse(
                requestId
                , result
                , subscribeResponses
                , unsubscribeResponses
                );

            // Continue sequence for the synchronous calls
            CoRoutine.ContinueSequence(requestId, responseData);

            // End of Asynchronous Stimulus.
            StimulusFinished();
        }
    }
}
