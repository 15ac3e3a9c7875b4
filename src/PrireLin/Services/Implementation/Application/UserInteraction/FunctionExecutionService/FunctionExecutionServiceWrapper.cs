/*
 * Wraps an IFunctionExecutionServer in a ServiceBase and forwards each request to the wrapped
 * implementation with unchanged arguments. It adds no checks or logging of its own.
 */
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Implementation;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;

namespace PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService
{
    public class FunctionExecutionServiceWrapper : ServiceBase, IFunctionExecutionServer
    {
        /// <summary>
        /// The implementation is stored without a null check, so a null one fails only when a
        /// request is forwarded.
        /// </summary>
        public FunctionExecutionServiceWrapper(IFunctionExecutionServer implementation) : base() 
        {
            this._implementation = implementation;
        }
        private IFunctionExecutionServer _implementation;
        #region IFunctionExecutionServer Members
        
        public void InvokeFunctionRequest(int requestId, FunctionIdentifier function, FunctionParameters parameters)
        {
            _implementation.InvokeFunctionRequest( requestId, function, parameters );
        }
        
        public void CancelRequest(int requestId, FunctionInstanceHandle functionHandle)
        {
            _implementation.CancelRequest( requestId, functionHandle );
        }
        
        #endregion
    }
}
