/*
 * Callbacks for running a function: the invoke answer supplies the FunctionInstanceHandle that the
 * cancel answer, progress and the finished notification refer to. The finished notification brings
 * the FunctionResult with an error instead of a requestId.
 */
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;

namespace BrinoLin.Services.Application.UserInteraction.FunctionExecutionService
{
    public interface IFunctionExecutionClient : IAbstractClient
    {
        void InvokeFunctionResponse(int requestId, CoDIAException result, FunctionInstanceHandle functionHandle);
        void FunctionFinishedNotification(CoDIAException error, FunctionInstanceHandle functionHandle, FunctionResult functionResult);
        void CancelResponse(int requestId, CoDIAException result, FunctionInstanceHandle functionHandle);
        void ProgressNotification(FunctionInstanceHandle functionHandle, uint percent);
    }
}
