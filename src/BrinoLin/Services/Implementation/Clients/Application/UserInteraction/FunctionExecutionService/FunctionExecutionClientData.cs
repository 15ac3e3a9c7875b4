/*
 * Data holders for two function-execution answers: each sealed class hands requestId and result to
 * ServiceClientBaseData and keeps the FunctionInstanceHandle in a readonly field. The constructor
 * parameters follow the same order as the matching IFunctionExecutionClient method.
 */
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;

namespace BrinoLin.Services.Implementation.Clients.Application.UserInteraction.FunctionExecutionService
{
    public static class FunctionExecutionClientData
    {
        public sealed class CancelResponse : ServiceClientBaseData
        {
            public readonly FunctionInstanceHandle FunctionHandle;
            public CancelResponse(int requestId, CoDIAException result, FunctionInstanceHandle functionHandle)
                : base(requestId, result)
            {
                FunctionHandle = functionHandle;
            }
        }

        /// <summary>
        /// Same shape as CancelResponse, but a separate type, so a type test tells the two answers
        /// apart.
        /// </summary>
        public sealed class InvokeFunctionResponse : ServiceClientBaseData
        {
            public readonly FunctionInstanceHandle FunctionHandle;
            public InvokeFunctionResponse(int requestId, CoDIAException result, FunctionInstanceHandle functionHandle)
                : base(requestId, result)
            {
                FunctionHandle = functionHandle;
            }
        }
    }
}
