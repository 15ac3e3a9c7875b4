/*
 * Carries the replies to creating, updating and closing a progress display. Each passes the
 * request id and CoDIAException result to ServiceClientBaseData. Only the create response carries
 * data: a ProgressInformationHandle taken from the reply. The update and close responses have no
 * payload.
 */
using BrinoLin.Infrastructure.Exceptions;
using ProgressInformationHandle = BrinoLin.Services.Application.UserInteraction.ProgressInformationService.ProgressInformationHandle;

namespace BrinoLin.Services.Implementation.Clients.Application.UserInteraction.ProgressInformationService
{
	#region Class ClientData Definition ---------------------------------------

	public static class ProgressInformationClientData
	{
		#region Nested Class CreateProgressResponse Definition ---------------------

		public sealed class CreateProgressResponse : ServiceClientBaseData
		{
			/// <summary>
			/// Handle from the create reply, stored as given without checks; the alias at the top
			/// of the file points it at the application-level ProgressInformationHandle type.
			/// </summary>
			public readonly ProgressInformationHandle Handle;

			public CreateProgressResponse(int requestId,
				CoDIAException result,
				ProgressInformationHandle handle)
				: base(requestId, result)
			{
				Handle = handle;
			}
		}

		#endregion Nested Class CreateProgressResponse Definition ------------------
		#region Nested Class UpdateProgressResponse Definition -------------------

		public sealed class UpdateProgressResponse : ServiceClientBaseData
		{
			public UpdateProgressResponse(int requestId,
				CoDIAException result)
				: base(requestId, result)
			{
			}
		}

		#endregion Nested Class UpdateProgressResponse Definition ----------------
		#region Nested Class CloseProgressResponse Definition ---------------------

		public sealed class CloseProgressResponse : ServiceClientBaseData
		{
			public CloseProgressResponse(int requestId,
				CoDIAException result)
				: base(requestId, result)
			{
			}
		}

		#endregion Nested Class CloseProgressResponse Definition ------------------
	}

	#endregion Class ClientData Definition ------------------------------------
}
