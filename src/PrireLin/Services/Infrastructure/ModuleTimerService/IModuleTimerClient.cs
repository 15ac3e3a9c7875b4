using BrinoLin.Infrastructure.Exceptions;

namespace PrireLin.Services.Infrastructure.ModuleTimerService
{
	/// <summary>
	/// Public interface for a concrete implementation of the service module timer.
	/// The concrete client implementation has to implement one of the following methods:
	/// - ReceiveResponse for synchronous message delivery
	/// - ReceiveRequest for asynchronous message delivery
	/// </summary>
    public interface IModuleTimerClient: BrinoLin.Services.AbstractService.IAbstractClient    
    {
        /// <summary>
        /// result reports the outcome of the matching DelayRequest.
        /// </summary>
        void DelayResponse(int requestId, CoDIAException result);
        void SynchronizeResponse(int requestId, CoDIAException result);
    }
}
