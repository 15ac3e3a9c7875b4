using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Implementation.Clients;

namespace PrireLin.Services.Implementation.Application.StartStopServerService
{
	/// <summary>
	/// Holds the client-side response data of the start/stop server service.
	/// </summary>
	public sealed class StartStopServerClientData
	{
		/// <summary>
		/// The private constructor leaves this class as a container only; only the nested response
		/// types are meant to be instantiated.
		/// </summary>
		private StartStopServerClientData(){}

		/// <summary>
		/// Response of StartServer.
		/// </summary>
		public sealed class StartServerResponse : ServiceClientBaseData
		{
			/// <summary>
			/// Creates the response.
			/// </summary>
			/// <param name="requestId">The request ID correspondating with the request.</param>
			/// <param name="result">The result of the request.</param>
			public StartServerResponse( int requestId, CoDIAException result )
				: base(requestId, result)
			{}
		}
		/// <summary>
		/// Response of StopServer.
		/// </summary>
		public sealed class StopServerResponse : ServiceClientBaseData
		{
			/// <summary>
			/// Creates the response.
			/// </summary>
			/// <param name="requestId">The request ID correspondating with the request.</param>
			/// <param name="result">The result of the request.</param>
			public StopServerResponse( int requestId, CoDIAException result )
				: base(requestId, result)
			{}
		}
	}
}
