namespace PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService
{
	/// <summary>
	/// Public interface for a concrete implementation of the extended base subscription service server.
	/// The concrete server implementation has to implement one of the following methods:
	/// - SendResponse for immediate replying
	/// - SendAsyncResponse to buffer one response
	/// - SendErrorResponse if an internal error had happend
	/// </summary>
	public interface IExtendedBaseSubscriptionServer : BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.IBaseSubscriptionServer
	{
		/// <summary>
		/// Batches subscribe and unsubscribe requests into one call, so both lists are answered by
		/// a single ExecuteMultipleResponse with the same requestId.
		/// </summary>
		void ExecuteMultipleRequest(int requestId, SubscribeRequestContainer[] subscribeRequests, UnsubscribeRequestContainer[] unsubscribeRequests);
	}
}
