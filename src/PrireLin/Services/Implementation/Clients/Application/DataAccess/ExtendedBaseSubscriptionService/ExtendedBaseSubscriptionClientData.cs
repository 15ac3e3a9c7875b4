using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Implementation.Clients;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;

namespace PrireLin.Services.Implementation.Clients.Application.DataAccess.ExtendedBaseSubscriptionService
{
	/// <summary>
	/// Holds the replies of the extended base subscription service that continue the waiting
	/// sequence.
	/// </summary>
	public static class ExtendedBaseSubscriptionClientData
	{
		/// <summary>
		/// Reply to an ExecuteMultipleRequest: the answers to its subscribe and unsubscribe parts.
		/// </summary>
		public sealed class ExecuteMultipleResponse : ServiceClientBaseData
		{
			public readonly SubscribeResponseContainer[] SubscribeResponses;
			public readonly UnsubscribeResponseContainer[] UnsubscribeResponses;

			public ExecuteMultipleResponse(int requestId,
				CoDIAException result,
				SubscribeResponseContainer[] subscribeResponses,
				UnsubscribeResponseContainer[] unsubscribeResponses)
				: base(requestId, result)
			{
				SubscribeResponses = subscribeResponses;
				UnsubscribeResponses = unsubscribeResponses;
			}
		}
	}
}
