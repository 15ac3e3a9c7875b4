namespace PrireLin.Services.Application.StartStopServerService
{
	/// <summary>
	/// Public interface for a concrete implementation of the service start stop server
	/// The concrete server implementation has to implement one of the following methods:
	/// - SendResponse for immediate replying
	/// - SendAsyncResponse to buffer one response
	/// - SendErrorResponse if an internal error had happend
	/// </summary>
	public interface IStartStopServerServer: BrinoLin.Services.AbstractService.IAbstractServer
	{
		/// <summary>
		/// No arguments besides the requestId; the outcome arrives in StartServerResponse.
		/// </summary>
		void StartServerRequest(int requestId);
		/// <summary>
		/// The outcome arrives in StopServerResponse with the same requestId.
		/// </summary>
		void StopServerRequest(int requestId);
	}
}
