/*
 * Adapts a single-client IFunctionExecutionServer to a shared IFunctionExecutionMultiClientServer.
 * The constructor binds one client and one sequence domain. Every request is forwarded to the
 * matching Sequence_ method together with that client and a SequenceContext built from the domain.
 * This lets the multi-client server tell which client and domain each call comes from.
 */
using System.Diagnostics.CodeAnalysis;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Services.Implementation;


namespace PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService
{
    public class FunctionExecutionMultiClientWrapper : ServiceBase, IFunctionExecutionServer
    {
        private readonly IFunctionExecutionMultiClientServer _server;
        private readonly string _sequenceDomain;
        private readonly IFunctionExecutionClient _client;


        #region Implementation of IFunctionExecutionServer

        /// <summary>
        /// No argument is checked, so a null server fails only at the first request.
        /// </summary>
        public FunctionExecutionMultiClientWrapper(string sequenceDomain, IFunctionExecutionClient client, IFunctionExecutionMultiClientServer server)
        {
            _server = server;
            _sequenceDomain = sequenceDomain;
            _client = client;
        }


        public void CancelRequest( int requestId, FunctionInstanceHandle functionHandle )
        {
            _server.Sequence_CancelRequest( new SequenceContext( _sequenceDomain ), _client, requestId, functionHandle );
        }


        public void InvokeFunctionRequest( int requestId, FunctionIdentifier functionIdentifier, FunctionParameters parameters )
        {
            // A new SequenceContext is created on every call, so no context object is shared
            // between requests.
            _server.Sequence_InvokeFunctionRequest( new SequenceContext( _sequenceDomain ), _client, requestId, functionIdentifier, parameters );
        }

        #endregion
    }
}
