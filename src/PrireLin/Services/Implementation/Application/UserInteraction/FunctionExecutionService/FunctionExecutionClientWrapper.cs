/*
 * A service object that implements IFunctionExecutionClient by forwarding each of its four
 * callbacks unchanged to the client given at construction. It adds no state and no checks beyond
 * what it inherits from ServiceBase.
 */
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Services.Implementation;

namespace PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService
{
	public class FunctionExecutionClientWrapper : ServiceBase, IFunctionExecutionClient, IAbstractClient
	{
        private IFunctionExecutionClient _implementation;

        public FunctionExecutionClientWrapper(IFunctionExecutionClient implementation)
		{
            // Not checked for null; a null implementation throws NullReferenceException on the
            // first forwarded call.
            _implementation = implementation;
		}

        #region IFunctionExecutionClient Member

        public void InvokeFunctionResponse(int requestId, CoDIAException result, FunctionInstanceHandle functionHandle)
        {
            _implementation.InvokeFunctionResponse(requestId, result, functionHandle);
        }

        public void FunctionFinishedNotification(CoDIAException error, FunctionInstanceHandle functionHandle, FunctionResult functionResult)
        {
            _implementation.FunctionFinishedNotification(error, functionHandle, functionResult);
        }

        public void CancelResponse(int requestId, CoDIAException result, FunctionInstanceHandle functionHandle)
        {
            _implementation.CancelResponse(requestId, result, functionHandle);
        }

        /// <summary>
        /// percent is passed through as given, with no range check.
        /// </summary>
        public void ProgressNotification(FunctionInstanceHandle functionHandle, uint percent)
        {
            _implementation.ProgressNotification(functionHandle, percent);
        }

        #endregion
	}
}
