using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Services.Application.DataAccess;


namespace PrireLin.Services.Implementation.Application.DataAccess.BaseSubscriptionService
{
  /// <summary>
  /// Client-side wrapper proxy for IBaseSubscriptionClient.
  /// </summary>
  public class BaseSubscriptionClientWrapper :
    BrinoLin.Services.Implementation.ServiceBase,
    IBaseSubscriptionClient
  {
    private readonly IBaseSubscriptionClient _implementation;

    /// <summary>
    /// Initializes a new instance of the BaseSubscriptionClientWrapper class.
    /// </summary>
    /// <param name="implementation">Actual data point client instance to forward every method call to.</param>
    public BaseSubscriptionClientWrapper(IBaseSubscriptionClient implementation)
    {
      // No null check here, unlike the proxy; a null implementation fails only on the first
      // forwarded call.
      _implementation = implementation;
    }

    #region IBaseSubscriptionClient methods
    /// <summary>
    /// Publishes data as a response to IBaseSubscriptionServer.
    /// </summary>
    /// <param name="requestId">Request identifier, provided by client and corresponding to request ID in IBaseSubscriptionServer.</param>
    /// <param name="result">Result of the corresponding request, providing either failure details or success.</param>
    /// <param name="data">Publication data, containing for every data point a data point name as well as either an exception reflecting the data point status or meaningful last-known-value data.</param>
    public void PublishResponse(int requestId, CoDIAException result, PublishNotificationData[] data)
    {
      _implementation.PublishResponse(requestId, result, data);
    }

    /// <summary>
    /// Publishes data independently from any IBaseSubscriptionServer method call.
    /// </summary>
    /// <param name="data">Publication data, containing for every data point a data point name as well as either an exception reflecting the data point status or meaningful last-known-value data.</param>
    public void PublishNotification(PublishNotificationData[] data)
    {
      _implementation.PublishNotification(data);
    }

    /// <summary>
    /// Response to IBaseSubscriptionServer::Subscribe().
    /// </summary>
    /// <param name="requestId">Request identifier, provided by client and corresponding to request ID in IBaseSubscriptionServer::Subscribe().</param>
    /// <param name="result">Result of the corresponding request, providing either failure details or success. The general exceptions of the server's management interface may be returned.</param>
    /// <param name="clientReferences">Client references referred to in the IBaseSubscriptionServer::Subscribe() request.</param>
    /// <param name="subscriptionId">Subscription identifier reported with the following IBaseSubscriptionClient::PublishResponse() or IBaseSubscriptionClient::PublishNotification() events.</param>
    public void SubscribeResponse(int requestId, CoDIAException result, int[] clientReferences, int subscriptionId)
    {
      _implementation.SubscribeResponse(requestId, result, clientReferences, subscriptionId);
    }

    /// <summary>
    /// Response to IBaseSubscriptionServer::Unsubscribe().
    /// </summary>
    /// <param name="requestId">Request identifier, provided by client and corresponding to request ID in IBaseSubscriptionServer::Unsubscribe().</param>
    /// <param name="result">Result of the corresponding request, providing either failure details or success. The general exceptions of the server's management interface may be returned.</param>
    public void UnsubscribeResponse(int requestId, CoDIAException result)
    {
      _implementation.UnsubscribeResponse(requestId, result);
    }
    #endregion
  }
}
