/*
 * Requests to start a function named by a FunctionIdentifier with parameters, or to cancel an
 * instance by its handle.
 */
using BrinoLin.Services.AbstractService;

namespace BrinoLin.Services.Application.UserInteraction.FunctionExecutionService
{
    public interface IFunctionExecutionServer : IAbstractServer
    {
        void InvokeFunctionRequest(int requestId, FunctionIdentifier functionIdentifier, FunctionParameters parameters);
        void CancelRequest(int requestId, FunctionInstanceHandle functionHandle);
    }
}
