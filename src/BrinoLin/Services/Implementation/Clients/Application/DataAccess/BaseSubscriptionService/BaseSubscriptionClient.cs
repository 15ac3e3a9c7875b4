/*
 * Receives base subscription callbacks and passes them on. A publish notification goes to the
 * Published event's handlers. Each response is wrapped in the matching BaseSubscriptionClientData
 * object and handed to CoRoutine.ContinueSequence under the requestId it arrived with. Every
 * callback ends by calling StimulusFinished from StimulusServiceBase, which raises
 * ExternalStimulusFinishedEvent when a handler is attached.
 */
namespace BrinoLin.Services.Implementation.Clients.Application.DataAccess.BaseSubscriptionService
{
  using BrinoLin.Infrastructure.Logging;
  using BrinoLin.Infrastructure.AsynchronousExecution;
  using BrinoLin.Infrastructure.Exceptions;
  using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
  using BrinoLin.Services.Implementation;
  using BrinoLin.Services.Application;
  using BrinoLin.BasicDataTypes;

  using PrireLin.Infrastructure.Helper;
  using PrireLin.Services.Application.DataAccess;

	/// <summary>
	/// The client of the base subscription service.
	/// </summary>
	public sealed class BaseSubscriptionClient : StimulusServiceBase, IBaseSubscriptionClient
	{
    public delegate void PublishedEventHandler(PrireLin.Services.Application.DataAccess.PublishNotificationData[] data);
    public event BaseSubscriptionClient.PublishedEventHandler Published;

    #region Functions ...

    public void PublishNotification(PrireLin.Services.Application.DataAccess.PublishNotificationData[] data)
    {
      // PublishNotificationData[] converts to object[], so data itself becomes the params array:
      // each notification is logged as its own argument, and a null data adds no argument list.
      LogTrace.Method.Enter(this, "PublishNotification", data);
      if (Published != null)
      {
        Published(data);
      }
      // Runs only after all Published handlers return; an exception from a handler skips it.
      StimulusFinished();
    }

    public void PublishResponse(int requestId, 
            BrinoLin.Infrastructure.Exceptions.CoDIAException result, 
            PrireLin.Services.Application.DataAccess.PublishNotificationData[] data)
    {
      // Here data is a single element of the args array, so ArgsToStringBuilder prints it as "{ a;
      // b }" through each element's ToString.
      LogTrace.Method.Enter(this, "PublishResponse",
        requestId, result, data);

      BaseSubscriptionClientData.PublishResponse
        baseSubscriptionClientData = new BaseSubscriptionClientData.PublishResponse(
          requestId, 
          result, 
          data);

      // The same requestId that came with the response is passed along with the wrapped data.
      CoRoutine.ContinueSequence(requestId, baseSubscriptionClientData);
      StimulusFinished();
    }

    public void SubscribeResponse(int requestId, 
            BrinoLin.Infrastructure.Exceptions.CoDIAException result, 
            int[] clientReferences,
            int subscriptionId)
    {
      LogTrace.Method.Enter(this, "SubscribeMultipleObjectsResponse",
        requestId, result, clientReferences, subscriptionId);

      BaseSubscriptionClientData.SubscribeResponse
        baseSubscriptionClientData = new BaseSubscriptionClientData.SubscribeResponse(
          requestId, result, clientReferences,subscriptionId);

      CoRoutine.ContinueSequence(requestId, baseSubscriptionClientData);
      StimulusFinished();
    }

    public void UnsubscribeResponse(int requestId, 
            BrinoLin.Infrastructure.Exceptions.CoDIAException result)
    {
      LogTrace.Method.Enter(this, "UnsubscribeResponse",
        requestId, result);

      BaseSubscriptionClientData.UnsubscribeResponse 
        baseSubscriptionClientData = new BaseSubscriptionClientData.UnsubscribeResponse(
          requestId, result);

      CoRoutine.ContinueSequence(requestId, baseSubscriptionClientData);
      StimulusFinished();
    }

    /// <summary>
    /// base.Dispose clears ExternalStimulusFinishedEvent only when disposing is true, while
    /// Published is cleared on every call.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
      Published = null;
    }
    #endregion Functions ...

	}
}
