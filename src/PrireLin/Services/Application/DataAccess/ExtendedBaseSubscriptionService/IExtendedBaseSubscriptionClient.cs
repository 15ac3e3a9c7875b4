using BrinoLin.Infrastructure.Exceptions;

namespace PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService
{
	/// <summary>
	/// Public interface for a concrete implementation of the extended base subscription service client.
	/// The concrete client implementation has to implement one of the following methods:
	/// - ReceiveResponse for synchronous message delivery
	/// - ReceiveRequest for asynchronous message delivery
	/// </summary>
	public interface IExtendedBaseSubscriptionClient : BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.IBaseSubscriptionClient
	{
		/// <summary>
		/// Answers one ExecuteMultipleRequest: the subscribe and unsubscribe results come back
		/// together, and result carries the overall failure, if any, for the whole batch.
		/// </summary>
		void ExecuteMultipleResponse(int requestId, CoDIAException result, SubscribeResponseContainer[] subscribeResponses, UnsubscribeResponseContainer[] unsubscribeResponses);
	}
}
