using System;
using System.Diagnostics;
using BrinoLin.Frameworks.BasicDataObjects;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Services.Implementation;

namespace Briririx.Adm.FdtAdapter
{
    /// <summary>
    /// This class does nothing other than forwarding incoming calls directly to the client and from the server the FunctionExecutionServer. 
    /// It even forwards call in the same sequence to avoid new sequences. So there are no sequence in here, although the interface
    /// has influence on the execution sequences.
    /// </summary>
    public class DirectExecutionFunctionExecutionServer : ServiceBase, IFunctionExecutionServer
    {
        /// <summary>
        /// The sequence domain to be used when forwarding calls to the server
        /// </summary>
        private readonly string _sequenceDomain;

        /// <summary>
        /// A reference to the connected client
        /// </summary>
        private IFunctionExecutionClient _client;

        /// <summary>
        /// A reference to the connected server
        /// </summary>
        private IFunctionExecutionServer _server;

        /// <summary>
        /// Creates a new instance of this service with the correct sequence domain
        /// </summary>
        /// <param name="sequenceDomain">The non empty sequence domain used for forwarding calls</param>
        public DirectExecutionFunctionExecutionServer(string sequenceDomain)
        {
            _sequenceDomain = sequenceDomain;
        }

        /// <summary>
        /// Set the client to be called
        /// </summary>
        /// <param name="client">The non null client to be referenced </param>
        public void SetClient(IFunctionExecutionClient client)
        {
            // The client may be set only once; a second call fails the contract instead of
            // replacing the reference.
            DbC.Assert(this, _client == null, "Cannot set client twice");
            _client = client;
        }

        /// <summary>
        /// Set the server to be called
        /// </summary>
        /// <param name="server">The non null server to be referenced </param>
        public void SetServer(IFunctionExecutionServer server)
        {
            // The server may be set only once, for the same reason as the client.
            DbC.Assert(this, _server == null, "Cannot set server twice");
            _server = server;
        }

        void IFunctionExecutionServer.InvokeFunctionRequest(int requestId, FunctionIdentifier functionIdentifier,
            FunctionParameters parameters)
        {
            // A fresh context in the stored sequence domain is created per call, so each forwarded
            // request runs as its own sequence.
            Sequence_InvokeFunctionRequest(new SequenceContext(_sequenceDomain), requestId, functionIdentifier,
                parameters);
        }

        void IFunctionExecutionServer.CancelRequest(int requestId, FunctionInstanceHandle functionHandle)
        {
            // Cancellation is not supported; any call fails the contract.
            DbC.Fail(this, "Not implemented");
        }

        private void Sequence_InvokeFunctionRequest_Impl_EF6F35B1(SequenceContext context, int requestId, FunctionIdentifier functionIdentifier, FunctionParameters parameters)
        {
            // Position 1 is the resume point after the yield; positions above 1 mean the sequence
            // already finished.
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
            if (context.ExecutionPosition != 1)
            {
                if (context.ExecutionPosition > 1)
                    throw new ExecutionFinishedException();

                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    Debugger.Break();

                // Both ends must be set before the first request, so SetClient and SetServer have
                // to run before any call arrives.
                DbC.RequireMemberNotNull(this, _client);
                DbC.RequireMemberNotNull(this, _server);
                // The caller is answered with success before the request is forwarded, so the
                // reply does not wait for the server's result.
                _client.InvokeFunctionResponse(requestId, CoDIAException.Success, null);
                // The request goes out under the context's own request id, not the caller's, so
                // the server's response is matched to this sequence.
                _server.InvokeFunctionRequest(context.RequestIdentifier, functionIdentifier, parameters);
                context.Yield();

                // If no response is ready the sequence breaks and later re-enters at position 1;
                // otherwise the arguments are saved so the proxy can resume with them.
                if (!context.WaitForResponse(1))
                    context.BreakAfterYield = true;
                else
                {
                    context.SequenceParameters[0] = requestId;
                    context.SequenceParameters[1] = functionIdentifier;
                    context.SequenceParameters[2] = parameters;
                    return;
                }
            }
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        [SequenceImplementationFound]
        private void Sequence_InvokeFunctionRequest_Proxy_EF6F35B1(SequenceContext context)
        {
            var contextParameters = context.SequenceParameters;
            // The casts rely on the order requestId, functionIdentifier, parameters used when the
            // parameters array was built.
            Sequence_InvokeFunctionRequest_Impl_EF6F35B1(context, (int) contextParameters[0],
                (FunctionIdentifier) contextParameters[1], (FunctionParameters) contextParameters[2]);
        }

        private void Sequence_InvokeFunctionRequest(SequenceContext context, int requestId, FunctionIdentifier functionIdentifier, FunctionParameters parameters)
        {
            SequenceFunction sequenceFunction = Sequence_InvokeFunctionRequest_Proxy_EF6F35B1;
            // A null context starts a new sequence; a disposed one cannot be reused.
            context = context ?? new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequenceFunction;
            CoRoutine.ExecuteSequence(context, new object[] {requestId, functionIdentifier, parameters});
        }
    }
}
