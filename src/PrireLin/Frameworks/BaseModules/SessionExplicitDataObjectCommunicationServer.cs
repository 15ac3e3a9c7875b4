/*
 * Passes explicit read, write and monitoring requests through a small coroutine. Where a main port
 * is given, this brings the device model online first, and only then does the request reach that
 * port's explicit communication server. Every public request goes through Forward, which starts
 * Sequence_Forward_Proxy with a delegate that issues the request and an optional converter that
 * turns a failed online wait into the request's own response. Multiple reads and writes use
 * ForwardMultiple, which hooks the forwarded child's end to report finished progress to the
 * client. Without a main port, requests go straight to the server given to SetServer.
 */
using System;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.DataAccessServiceProvider;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.BaseModules
{
    /// <summary>
    /// The explicit data object communication the sessions of a device model's ports are given
    /// (init data ExplicitDataObjectCommunicationServer): a request first waits until the device
    /// model is online (the main port's Sequence_WaitOnline, which takes it online) and then goes
    /// to the main port's explicit communication; it ends with that request's result, or with the
    /// failure of going online (in the request's own response, where it has one). Made for a sequence domain, it wraps the server set instead (e.g. a
    /// direct communication of the port's own), without waiting. A multiple read or write that
    /// went through is reported to the client set as done (all of its transactions finished).
    /// </summary>
    public sealed class SessionExplicitDataObjectCommunicationServer : IExplicitDataObjectCommunicationServer
    {
        /// <summary>
        /// Set only by the first constructor; when it is null, the stored domain and _server take
        /// its place.
        /// </summary>
        private readonly DeviceModelStaticMainPortBase _mainPort;
        private readonly string _sequenceDomain;
        /// <summary>
        /// Read when the request is forwarded, not when Forward starts.
        /// </summary>
        private IExplicitDataObjectCommunicationServer _server;
        /// <summary>
        /// Read when a multiple request finishes; when it is null, no progress is reported.
        /// </summary>
        private ExplicitDataObjectCommunicationClient _client;
        private IDataObjectSession _session;

        public SessionExplicitDataObjectCommunicationServer(DeviceModelStaticMainPortBase mainPort)
        {
            _mainPort = mainPort;
        }

        /// <summary>
        /// A session communication in the sequence domain over the server set (SetServer).
        /// </summary>
        public SessionExplicitDataObjectCommunicationServer(string sequenceDomain)
        {
            _sequenceDomain = sequenceDomain;
        }

        public void SetServer(IExplicitDataObjectCommunicationServer server)
        {
            _server = server;
        }

        /// <summary>
        /// The session whose data objects the requests carry.
        /// </summary>
        public void SetSession(IDataObjectSession session)
        {
            _session = session;
        }

        public IDataObjectSession Session
        {
            get { return _session; }
        }

        /// <summary>
        /// The client told of the multiple reads and writes done.
        /// </summary>
        public void SetClient(ExplicitDataObjectCommunicationClient client)
        {
            _client = client;
        }

        /// <summary>
        /// A null context gets a new one on the main port's domain, or on the stored domain when
        /// there is no main port. The request delegate and the converter travel as sequence
        /// parameters 0 and 1.
        /// </summary>
        private void Forward(SequenceContext context, Action<IExplicitDataObjectCommunicationServer, SequenceContext> request, Func<AsyncResult, AsyncResult> failed = null)
        {
            if (context == null)
                context = new SequenceContext(_mainPort != null ? _mainPort.SequenceDomain : _sequenceDomain);
            context.ContextInformation.SequenceFunction = Sequence_Forward_Proxy;
            CoRoutine.ExecuteSequence(context, new object[] { request, failed });
        }

        /// <summary>
        /// A multiple request whose end is reported to the client (read or write) with its number
        /// of transactions.
        /// </summary>
        private void ForwardMultiple(SequenceContext context, bool write, int clientRef, int count, Action<IExplicitDataObjectCommunicationServer, SequenceContext> request, Func<AsyncResult, AsyncResult> failed = null)
        {
            // The finish handler is attached before the request starts on the child, so a child
            // that ends at once is still reported.
            Forward(context, delegate(IExplicitDataObjectCommunicationServer server, SequenceContext child)
            {
                child.OnExecutionFinished += delegate(SequenceContext done)
                {
                    ExplicitDataObjectCommunicationClient client = _client;
                    // Progress is reported only on success, with done and total both set to count.
                    // For example, a write of 5 objects reports (clientRef, 5, 5).
                    if (client == null || !done.ExecutionResult.IsSuccessful())
                        return;
                    if (write)
                        client.WriteMultipleProgress(clientRef, count, count);
                    else
                        client.ReadMultipleProgress(clientRef, count, count);
                };
                request(server, child);
            }, failed);
        }

        [SequenceImplementationFound]
        private void Sequence_Forward_Proxy(SequenceContext context)
        {
            if (context.ExecutionPosition > 2)
                throw new ExecutionFinishedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            switch (context.ExecutionPosition)
            {
                case 0:
                    // Without a main port there is nothing to wait for, so execution goes straight
                    // to forwarding.
                    if (_mainPort == null)
                        goto case 1;
                    _mainPort.Sequence_WaitOnline(context.NewChild());
                    context.Yield();
                    // If the wait is still pending, the proxy returns here and resumes later at
                    // position 1; otherwise it carries on at once with BreakAfterYield set.
                    if (context.WaitForResponse(1))
                        return;
                    context.BreakAfterYield = true;
                    goto case 1;
                case 1:
                    // A failed wait ends the request without forwarding it. With a converter, the
                    // result becomes the request's own response, carrying the wait's request
                    // identifier and response code; without one, no result is set here.
                    if (_mainPort != null && !context.ExecutionResult.IsSuccessful())
                    {
                        Func<AsyncResult, AsyncResult> failed = (Func<AsyncResult, AsyncResult>)context.SequenceParameters[1];
                        if (failed != null)
                            context.SetSequenceResult(failed(context.ExecutionResult.Result));
                        break;
                    }
                    ((Action<IExplicitDataObjectCommunicationServer, SequenceContext>)context.SequenceParameters[0])(_mainPort != null ? _mainPort.ExplicitDataObjectCommunicationServer : _server, context.NewChild());
                    context.Yield();
                    if (context.WaitForResponse(2))
                        return;
                    context.BreakAfterYield = true;
                    break;
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        public void Sequence_ReadDataObjectRequest(SequenceContext context, IDataObjectBase dataObject)
        {
            Forward(context, (server, child) => server.Sequence_ReadDataObjectRequest(child, dataObject), r => new ExplicitDataObjectCommunicationClientData.ReadDataObjectResponse(r.RequestIdentifier, r.ResponseCode, dataObject, null));
        }

        public void Sequence_ReadDataObjectDeviceValueRequest(SequenceContext context, IDataObjectBase dataObject)
        {
            Forward(context, (server, child) => server.Sequence_ReadDataObjectDeviceValueRequest(child, dataObject), r => new ExplicitDataObjectCommunicationClientData.ReadDataObjectDeviceValueResponse(r.RequestIdentifier, r.ResponseCode, dataObject, null));
        }

        public void Sequence_WriteDataObjectRequest(SequenceContext context, IDataObjectBase dataObject)
        {
            Forward(context, (server, child) => server.Sequence_WriteDataObjectRequest(child, dataObject), r => new ExplicitDataObjectCommunicationClientData.WriteDataObjectResponse(r.RequestIdentifier, r.ResponseCode, dataObject));
        }

        public void Sequence_ReadMultipleDataObjectsRequest(SequenceContext context, int clientRef, IDataObjectBase[] dataObjects)
        {
            // The object count serves as both done and total in the progress report.
            ForwardMultiple(context, false, clientRef, dataObjects.Length, (server, child) => server.Sequence_ReadMultipleDataObjectsRequest(child, clientRef, dataObjects), r => new ExplicitDataObjectCommunicationClientData.ReadMultipleDataObjectsResponse(r.RequestIdentifier, r.ResponseCode, clientRef, dataObjects));
        }

        public void Sequence_ReadMultipleDataObjectDeviceValuesRequest(SequenceContext context, int clientRef, IDataObjectBase[] dataObjects, System.Collections.IDictionary[] contexts)
        {
            // No converter is passed, so a failed online wait sets no result of this request's
            // kind.
            ForwardMultiple(context, false, clientRef, dataObjects.Length, (server, child) => server.Sequence_ReadMultipleDataObjectDeviceValuesRequest(child, clientRef, dataObjects, contexts));
        }

        public void Sequence_WriteMultipleDataObjectsRequest(SequenceContext context, int clientRef, IDataObjectBase[] dataObjects)
        {
            ForwardMultiple(context, true, clientRef, dataObjects.Length, (server, child) => server.Sequence_WriteMultipleDataObjectsRequest(child, clientRef, dataObjects), r => new ExplicitDataObjectCommunicationClientData.WriteMultipleDataObjectsResponse(r.RequestIdentifier, r.ResponseCode, clientRef, dataObjects));
        }

        public void Sequence_WriteMultipleDataObjectValuesRequest(SequenceContext context, int clientRef, IDataObjectBase[] dataObjects, CoDIAValue[] values)
        {
            ForwardMultiple(context, true, clientRef, dataObjects.Length, (server, child) => server.Sequence_WriteMultipleDataObjectValuesRequest(child, clientRef, dataObjects, values), r => new ExplicitDataObjectCommunicationClientData.WriteMultipleDataObjectsResponse(r.RequestIdentifier, r.ResponseCode, clientRef, dataObjects));
        }

        public void Sequence_MonitoredParametersInvalidRequest(SequenceContext context, IDataObjectBase[] dataObjects)
        {
            // Not a multiple request and passes no converter, so a failed wait only ends the
            // sequence.
            Forward(context, (server, child) => server.Sequence_MonitoredParametersInvalidRequest(child, dataObjects));
        }
    }
}
