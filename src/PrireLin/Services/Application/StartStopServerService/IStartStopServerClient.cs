using BrinoLin.Infrastructure.Exceptions;

namespace PrireLin.Services.Application.StartStopServerService
{
	/// <summary>
	/// Public interface for a concrete implementation of the service start stop server.
	/// The concrete client implementation has to implement one of the following methods:
	/// - ReceiveResponse for synchronous message delivery
	/// - ReceiveRequest for asynchronous message delivery
	/// </summary>
	public interface IStartStopServerClient: BrinoLin.Services.AbstractService.IAbstractClient
	{
		/// <summary>
		/// result holds the failure, if any; otherwise the server has started.
		/// </summary>
		void StartServerResponse(int requestId, CoDIAException result);
		/// <summary>
		/// result holds the failure, if any; otherwise the server has stopped.
		/// </summary>
		void StopServerResponse(int requestId, CoDIAException result);
	}
}
