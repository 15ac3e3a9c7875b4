using System;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.BaseModules
{
    /// <summary>
    /// The explicit data object communication the sessions of a device model's ports are given
    /// (init data ExplicitDataObjectCommunicationServer): a request first waits until the device
    /// model is online (the main port's Sequence_WaitOnline, which takes it online) and then goes
    /// to the main port's explicit communication; it ends with that request's result, or with the
    /// failure of going online.
    /// </summary>
    internal sealed class SessionExplicitDataObjectCommunicationServer : IExplicitDataObjectCommunicationServer
    {
        private readonly DeviceModelStaticMainPortBase _mainPort;

        public SessionExplicitDataObjectCommunicationServer(DeviceModelStaticMainPortBase mainPort)
        {
            _mainPort = mainPort;
        }

        private void Forward(SequenceContext context, Action<IExplicitDataObjectCommunicationServer, SequenceContext> request)
        {
            if (context == null)
                context = new SequenceContext(_mainPort.SequenceDomain);
            context.ContextInformation.SequenceFunction = Sequence_Forward_Proxy;
            CoRoutine.ExecuteSequence(context, new object[] { request });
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
                    _mainPort.Sequence_WaitOnline(context.NewChild());
                    context.Yield();
                    if (context.WaitForResponse(1))
                        return;
                    context.BreakAfterYield = true;
                    goto case 1;
                case 1:
                    if (!context.ExecutionResult.IsSuccessful())
                        break;
                    ((Action<IExplicitDataObjectCommunicationServer, SequenceContext>)context.SequenceParameters[0])(_mainPort.ExplicitDataObjectCommunicationServer, context.NewChild());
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
            Forward(context, (server, child) => server.Sequence_ReadDataObjectRequest(child, dataObject));
        }

        public void Sequence_ReadDataObjectDeviceValueRequest(SequenceContext context, IDataObjectBase dataObject)
        {
            Forward(context, (server, child) => server.Sequence_ReadDataObjectDeviceValueRequest(child, dataObject));
        }

        public void Sequence_WriteDataObjectRequest(SequenceContext context, IDataObjectBase dataObject)
        {
            Forward(context, (server, child) => server.Sequence_WriteDataObjectRequest(child, dataObject));
        }

        public void Sequence_ReadMultipleDataObjectsRequest(SequenceContext context, int clientRef, IDataObjectBase[] dataObjects)
        {
            Forward(context, (server, child) => server.Sequence_ReadMultipleDataObjectsRequest(child, clientRef, dataObjects));
        }

        public void Sequence_ReadMultipleDataObjectDeviceValuesRequest(SequenceContext context, int clientRef, IDataObjectBase[] dataObjects, System.Collections.IDictionary[] contexts)
        {
            Forward(context, (server, child) => server.Sequence_ReadMultipleDataObjectDeviceValuesRequest(child, clientRef, dataObjects, contexts));
        }

        public void Sequence_WriteMultipleDataObjectsRequest(SequenceContext context, int clientRef, IDataObjectBase[] dataObjects)
        {
            Forward(context, (server, child) => server.Sequence_WriteMultipleDataObjectsRequest(child, clientRef, dataObjects));
        }

        public void Sequence_WriteMultipleDataObjectValuesRequest(SequenceContext context, int clientRef, IDataObjectBase[] dataObjects, CoDIAValue[] values)
        {
            Forward(context, (server, child) => server.Sequence_WriteMultipleDataObjectValuesRequest(child, clientRef, dataObjects, values));
        }

        public void Sequence_MonitoredParametersInvalidRequest(SequenceContext context, IDataObjectBase[] dataObjects)
        {
            Forward(context, (server, child) => server.Sequence_MonitoredParametersInvalidRequest(child, dataObjects));
        }
    }
}
