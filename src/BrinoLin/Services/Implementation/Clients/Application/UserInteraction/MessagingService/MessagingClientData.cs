/*
 * Holds the replies to showing an input dialog and an error message. Both pass the request id and
 * CoDIAException result to ServiceClientBaseData. The input-dialog response also records which
 * InputDialogButton the reply reports, while the error-message response carries nothing else.
 */
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.Infrastructure.Exceptions;

namespace BrinoLin.Services.Implementation.Clients.Application.UserInteraction.MessagingService
{
	#region Class ClientData Definition ---------------------------------------

	public static class MessagingClientData
	{
		#region Nested Class ShowInputDialogResponse Definition -------------------

		public sealed class ShowInputDialogResponse : ServiceClientBaseData
		{
			/// <summary>
			/// The field's type is InputDialogButton, whatever the field name suggests; it is set
			/// once in the constructor and stored as given.
			/// </summary>
			public readonly InputDialogButton MessageBoxButton;

			public ShowInputDialogResponse(int requestId,
				CoDIAException result,
				InputDialogButton messageBoxButton)
				: base(requestId, result)
			{
				MessageBoxButton = messageBoxButton;
			}
		}

		#endregion Nested Class ShowInputDialogResponse Definition ----------------
		#region Nested Class ShowErrorMessageResponse Definition -------------------

		public sealed class ShowErrorMessageResponse : ServiceClientBaseData
		{
			public ShowErrorMessageResponse(int requestId,
				CoDIAException result)
				: base(requestId, result)
			{
			}
		}

		#endregion Nested Class ShowErrorMessageResponse Definition ----------------
	}

	#endregion Class ClientData Definition ------------------------------------
}
