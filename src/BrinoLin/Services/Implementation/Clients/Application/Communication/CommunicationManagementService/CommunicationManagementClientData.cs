/*
 * Carries the results of connection open, close and abort requests back to a client. Each response
 * passes its request id and CoDIAException result to the ServiceClientBaseData base constructor.
 * It keeps its extra payload in readonly fields that are set once in the constructor. An open
 * response adds a ConnectionHandle and OpenResponseParameters, while close and abort responses
 * each carry only their own parameter object.
 */
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Infrastructure.Exceptions;
using ConnectionHandle = BrinoLin.Services.Application.Communication.ConnectionHandle;

namespace BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService
{
	#region Class ClientData Definition ---------------------------------------

	public static class CommunicationManagementClientData
	{
		#region Nested Class AbortConnectionResponse Definition -------------------

		public class AbortConnectionResponse : ServiceClientBaseData
		{
			public readonly AbortResponseParameters Parameters;

			public AbortConnectionResponse(int requestId,
				CoDIAException result,
				AbortResponseParameters parameters
				)
				: base(requestId, result)
			{
				Parameters = parameters;
			}
		}

		#endregion Nested Class AbortConnectionResponse Definition ----------------
		#region Nested Class CloseConnectionResponse Definition -------------------

		public class CloseConnectionResponse : ServiceClientBaseData
		{
			public readonly CloseResponseParameters Parameters;

			/// <summary>
			/// Stores the parameters object as given, with no null check, next to the id and result
			/// kept by the base class.
			/// </summary>
			public CloseConnectionResponse(int requestId,
				CoDIAException result,
				CloseResponseParameters parameters
				)
				: base(requestId, result)
			{
				Parameters = parameters;
			}
		}

		#endregion Nested Class CloseConnectionResponse Definition ----------------
		#region Nested Class OpenConnectionResponse Definition --------------------

		public class OpenConnectionResponse : ServiceClientBaseData
		{
			public readonly ConnectionHandle Handle;
			public readonly OpenResponseParameters ResponseData;

			/// <summary>
			/// Stores handle and responseData exactly as passed, with no null or validity checks,
			/// so a null handle reaches readers unchanged.
			/// </summary>
			public OpenConnectionResponse(int requestId,
				CoDIAException result,
				ConnectionHandle handle,
				OpenResponseParameters responseData)
				: base(requestId, result)
			{
				Handle = handle;
				ResponseData = responseData;
			}
		}

        #endregion Nested Class OpenConnectionResponse Definition -----------------
    }

	#endregion Class ClientData Definition ------------------------------------
}
