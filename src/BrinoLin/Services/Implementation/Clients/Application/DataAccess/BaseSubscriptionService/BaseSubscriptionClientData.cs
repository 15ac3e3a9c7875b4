/*
 * Turns subscription-service replies for publish, subscribe and unsubscribe into typed client
 * responses. Each type passes its request id and CoDIAException result to ServiceClientBaseData
 * and keeps any payload in readonly fields. Each also has a static FromResult that takes the
 * ExecutionResult of an asynchronous call. FromResult casts that result's Result to the expected
 * response type, hands the cast's success to DbC.Ensure and returns the cast value.
 */
using System;
using PrireLin.Services.Application.DataAccess;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.AsynchronousExecution;

namespace BrinoLin.Services.Implementation.Clients.Application.DataAccess.BaseSubscriptionService
{
	#region Class ClientData Definition ---------------------------------------

	public static class BaseSubscriptionClientData
	{
		#region Nested Class PublishResponse Definition ---------------------------

		public sealed class PublishResponse : ServiceClientBaseData
		{
			#region Fields ------------------------------------------------------------

			/// <summary>
			/// Notification entries delivered by the publish; the constructor keeps the caller's
			/// array reference, so the contents are shared rather than copied.
			/// </summary>
			public readonly PublishNotificationData[] Data;

			#endregion Fields ---------------------------------------------------------

			#region Constructors ------------------------------------------------------

			public PublishResponse(int requestId,
				CoDIAException result,
				PublishNotificationData[] data)
				: base(requestId, result)
			{
				Data = data;
			}

			#endregion Constructors ---------------------------------------------------

			#region Methods -----------------------------------------------------------

			public static PublishResponse FromResult(ExecutionResult executionResult)
			{
				// The as cast yields null both when Result is null and when it holds another
				// response type; a null executionResult throws NullReferenceException on this line
				// instead.
				PublishResponse result = executionResult.Result as PublishResponse;
				// The cast outcome, this type and the message go to DbC.Ensure; the method has no
				// other branch, so on return result holds whatever the cast produced.
				DbC.Ensure(typeof(PublishResponse), result != null, "unexpected async result");
				return result;
			}

			#endregion Methods --------------------------------------------------------
		}

		#endregion Nested Class PublishResponse Definition ------------------------
		#region Nested Class SubscribeResponse Definition -------------------------

		/// <summary>
		/// Marked [Serializable], unlike the other responses in this file; its int array and int
		/// fields are serializable types, and any field added here must be too for runtime
		/// serialization to keep working.
		/// </summary>
		[Serializable]
		public sealed class SubscribeResponse : ServiceClientBaseData
		{
			#region Fields ------------------------------------------------------------

			/// <summary>
			/// Client references from the reply, held by array reference; SubscriptionId is a
			/// separate single value set alongside it.
			/// </summary>
			public readonly int[] ClientReferences;
			public readonly int SubscriptionId;

			#endregion Fields ---------------------------------------------------------

			#region Constructors ------------------------------------------------------

			public SubscribeResponse(int requestId,
				CoDIAException result,
				int[] clientReferences,
				int subscriptionId)
				: base(requestId, result)
			{
				ClientReferences = clientReferences;
				SubscriptionId = subscriptionId;
			}

			#endregion Constructors ---------------------------------------------------

			#region Methods -----------------------------------------------------------

			public static SubscribeResponse FromResult(ExecutionResult executionResult)
			{
				SubscribeResponse result = executionResult.Result as SubscribeResponse;
				DbC.Ensure(typeof(SubscribeResponse), result != null, "unexpected async result");
				return result;
			}

			#endregion Methods --------------------------------------------------------
		}

		#endregion Nested Class SubscribeResponse Definition ----------------------
		#region Nested Class UnsubscribeResponse Definition -----------------------

		public sealed class UnsubscribeResponse : ServiceClientBaseData
		{
			#region Constructors ------------------------------------------------------

			public UnsubscribeResponse(int requestId, CoDIAException result)
				: base(requestId, result)
			{
			}

			#endregion Constructors ---------------------------------------------------

			#region Methods -----------------------------------------------------------

			public static UnsubscribeResponse FromResult(ExecutionResult executionResult)
			{
				UnsubscribeResponse result = executionResult.Result as UnsubscribeResponse;
				DbC.Ensure(typeof(UnsubscribeResponse), result != null, "unexpected async result");
				return result;
			}

			#endregion Methods --------------------------------------------------------
		}

		#endregion Nested Class UnsubscribeResponse Definition --------------------
	}

	#endregion Class ClientData Definition ------------------------------------
}
