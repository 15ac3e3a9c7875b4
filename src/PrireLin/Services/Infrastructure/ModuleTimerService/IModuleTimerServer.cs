using System;

namespace PrireLin.Services.Infrastructure.ModuleTimerService
{
	/// <summary>
	/// Public interface for a concrete implementation of the service module timer.
	/// The concrete server implementation has to implement one of the following methods:
	/// - SendResponse for immediate replying
	/// - SendAsyncResponse to buffer one response
	/// - SendErrorResponse if an internal error had happend
	/// </summary>
	public interface IModuleTimerServer: BrinoLin.Services.AbstractService.IAbstractServer
    {
        /// <summary>
        /// Asks for a response after the given delay; it is answered by DelayResponse with the same
        /// requestId.
        /// </summary>
        void DelayRequest(int requestId, TimeSpan delay);
        /// <summary>
        /// Answered by SynchronizeResponse with the same requestId.
        /// </summary>
        void SynchronizeRequest(int requestId);
    }
}
