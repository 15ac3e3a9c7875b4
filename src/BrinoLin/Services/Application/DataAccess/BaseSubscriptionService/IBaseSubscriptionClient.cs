/*
 * Declares the three callbacks of a base subscription client, each carrying the requestId it
 * answers and a CoDIAException result, plus the publish data, or the client references and
 * subscription id, where they apply.
 */
namespace BrinoLin.Services.Application.DataAccess.BaseSubscriptionService
{
	using BrinoLin.Services.AbstractService;

	/// <summary>
	/// The client interface of the base subscription service.
	/// </summary>
	public interface IBaseSubscriptionClient : IAbstractClient
	{
    void PublishResponse(
      int requestId,
      BrinoLin.Infrastructure.Exceptions.CoDIAException result,
      PrireLin.Services.Application.DataAccess.PublishNotificationData[] data);

    void SubscribeResponse(
      int requestId,
      BrinoLin.Infrastructure.Exceptions.CoDIAException result,
      int[] references,
      int subscriptionId);

    void UnsubscribeResponse(
      int requestId,
      BrinoLin.Infrastructure.Exceptions.CoDIAException result);
  }
}
