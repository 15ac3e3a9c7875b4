/*
 * Turns each explicit data object request into one device parameter request on the stored
 * connection, and shapes the communication's answer into the client's response. Every public
 * method builds device parameter descriptions or values numbered by client id from 1, then passes
 * Run a send delegate and an answer delegate. Run drives Sequence_Request_Proxy, which sends on
 * the first entry and applies the answer once the communication's result is there. Read answers
 * take delivered values into the data objects through Take, except the device-value reads. Write
 * answers clear IsWriteCommandActive and raise DataObjectsWritten on success.
 */
using System;
using System.Collections;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.Communication;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;

namespace PrireLin.Frameworks.BaseModules
{
    /// <summary>
    /// The explicit data object communication of a device model over its device model
    /// communication on an open connection: a data object is read and written as the device
    /// parameter its field names (DeviceParameter, else the field's name) with its communication
    /// context; the device's value passes through the data object's device filters
    /// (DataObjectBase.DeviceValue). The communication's answers reach the client the module bound
    /// to it (a DeviceModelCommunicationClient), which continues the waiting sequence; each
    /// sequence ends with the ExplicitDataObjectCommunicationClientData response of its request.
    /// </summary>
    public class ExplicitDataObjectCommunicationServer : IExplicitDataObjectCommunicationServer
    {
        /// <summary>
        /// The communication every request goes to, and the connection handle passed with each
        /// request; both are fixed at construction.
        /// </summary>
        private readonly IDeviceModelCommunicationServer _communication;
        private readonly ConnectionHandle _handle;

        public ExplicitDataObjectCommunicationServer(IDeviceModelCommunicationServer communication, ConnectionHandle handle)
        {
            _communication = communication;
            _handle = handle;
        }

        /// <summary>
        /// The device took the values of the data objects written.
        /// </summary>
        public event EventHandler<DataObjectsWrittenEventArgs> DataObjectsWritten;

        /// <summary>
        /// Raises DataObjectsWritten only when ResultOf reports success, so a write whose response
        /// code is an error raises nothing. Copying the handler to a local first means a handler
        /// removed between the null check and the call cannot turn the call into a null invocation.
        /// The result is returned unchanged.
        /// </summary>
        private AsyncResult Written(AsyncResult result, IDataObjectBase[] dataObjects)
        {
            EventHandler<DataObjectsWrittenEventArgs> handler = DataObjectsWritten;
            if (handler != null && ResultOf(result).IsSuccess())
                handler(this, new DataObjectsWrittenEventArgs(dataObjects));
            return result;
        }

        /// <summary>
        /// Carries one request's send and answer delegates into the sequence as its only parameter,
        /// since the proxy is static and reads them back from SequenceParameters[0].
        /// </summary>
        private sealed class Step
        {
            public Action<int> Send;
            public Func<AsyncResult, AsyncResult> Answer;
        }

        /// <summary>
        /// A null context is replaced by a new one named for this communication, so callers may
        /// pass null. Setting SequenceFunction before ExecuteSequence makes every request run
        /// through the same two-position proxy.
        /// </summary>
        private static void Run(SequenceContext context, Action<int> send, Func<AsyncResult, AsyncResult> answer)
        {
            if (context == null)
                context = new SequenceContext("ExplicitDataObjectCommunication");
            context.ContextInformation.SequenceFunction = Sequence_Request_Proxy;
            CoRoutine.ExecuteSequence(context, new object[] { new Step { Send = send, Answer = answer } });
        }

        /// <summary>
        /// Runs in two positions. At position 0 it passes the context's request identifier to the
        /// send delegate, which is what CoRoutine.ContinueSequence takes to resume the sequence, as
        /// the monitoring request shows. It then returns while WaitForResponse(1) reports waiting,
        /// and on re-entry at position 1 Answer turns ExecutionResult.Result into the sequence
        /// result. If no wait is needed it falls through to the answer at once, with
        /// BreakAfterYield set. Positions outside 0 and 1 throw.
        /// </summary>
        [SequenceImplementationFound]
        [SynchronousExecutionAllowed]
        private static void Sequence_Request_Proxy(SequenceContext context)
        {
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            if (context.ExecutionPosition > 1)
                throw new ExecutionFinishedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            Step step = (Step)context.SequenceParameters[0];
            if (context.ExecutionPosition == 0)
            {
                step.Send(context.RequestIdentifier);
                context.Yield();
                if (context.WaitForResponse(1))
                    return;
                context.BreakAfterYield = true;
            }
            context.SetSequenceResult(step.Answer(context.ExecutionResult.Result));
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// A missing result or missing response code counts as success; for example, a response
        /// whose ResponseCode is null yields CoDIAException.Success.
        /// </summary>
        private static CoDIAException ResultOf(AsyncResult result)
        {
            return result == null || result.ResponseCode == null ? CoDIAException.Success : result.ResponseCode;
        }

        /// <summary>
        /// The parameter name falls back to the data object's Name when DeviceParameterName is
        /// null, and a given context replaces the data object's own. The data object must be a
        /// DataObjectBase, or the cast throws InvalidCastException.
        /// </summary>
        internal static DeviceParameterDescription Describe(IDataObjectBase dataObject, IDictionary context, int clientId)
        {
            DataObjectBase data = (DataObjectBase)dataObject;
            string name = data.DeviceParameterName ?? ((IDataObjectName)data).Name;
            return new DeviceParameterDescription(name, context ?? data.Context, clientId);
        }

        /// <summary>
        /// Passes null to Describe, so the value always carries the data object's own context; the
        /// description is built only to take its name and context.
        /// </summary>
        private static DeviceParameterValue Value(IDataObjectBase dataObject, CoDIAValue value, int clientId)
        {
            DeviceParameterDescription description = Describe(dataObject, null, clientId);
            return new DeviceParameterValue(description.DeviceParameterName, description.Context, clientId, value);
        }

        /// <summary>
        /// The device's values the answer holds (by client id, 1 for the first data object), or
        /// null for those the device did not deliver.
        /// </summary>
        private static CoDIAValue[] Values(AsyncResult result, int count)
        {
            // Entries are placed at client id minus one. With count 3, a value with ClientId 2
            // lands at index 1, while ClientId 0 or 4, or an entry whose Result is not success, is
            // dropped and leaves its slot null. Any result that is not a
            // ReadDeviceParametersResponse yields all nulls.
            CoDIAValue[] values = new CoDIAValue[count];
            DeviceModelCommunicationClientData.ReadDeviceParametersResponse response = result as DeviceModelCommunicationClientData.ReadDeviceParametersResponse;
            if (response != null && response.DeviceParameters != null)
            {
                foreach (DeviceParameterValue value in response.DeviceParameters)
                {
                    int index = value.ClientId - 1;
                    if (index >= 0 && index < count && (value.Result == null || value.Result.IsSuccess()))
                        values[index] = value.Data;
                }
            }
            return values;
        }

        private void Read(SequenceContext context, int clientRef, IDataObjectBase[] dataObjects, IDictionary[] contexts, Func<AsyncResult, AsyncResult> answer)
        {
            // Client ids start at 1 so that Values can put each returned value back at the index
            // of its data object. When contexts is given it needs an entry per data object; a null
            // entry keeps that data object's own context.
            DeviceParameterDescription[] descriptions = new DeviceParameterDescription[dataObjects.Length];
            for (int i = 0; i < dataObjects.Length; i++)
                descriptions[i] = Describe(dataObjects[i], contexts == null ? null : contexts[i], i + 1);
            Run(context, delegate(int requestId) { _communication.ReadDeviceParametersRequest(requestId, _handle, clientRef, descriptions); }, answer);
        }

        private void Write(SequenceContext context, int clientRef, IDataObjectBase[] dataObjects, DeviceParameterValue[] values, Func<AsyncResult, AsyncResult> answer)
        {
            // The flag is raised before the request is sent and cleared in the answer before the
            // caller's answer runs, so the caller's response already sees it cleared.
            SetWriteCommandActive(dataObjects, true);
            Run(context, delegate(int requestId) { _communication.WriteDeviceParametersRequest(requestId, _handle, clientRef, values); }, delegate(AsyncResult result)
            {
                SetWriteCommandActive(dataObjects, false);
                return answer(result);
            });
        }

        private static void SetWriteCommandActive(IDataObjectBase[] dataObjects, bool active)
        {
            foreach (IDataObjectBase dataObject in dataObjects)
                ((DataObjectBase)dataObject).IsWriteCommandActive = active;
        }

        /// <summary>
        /// Takes the device's values into the data objects that the device delivered.
        /// </summary>
        private static void Take(IDataObjectBase[] dataObjects, CoDIAValue[] values)
        {
            // A null slot leaves that data object's value as it was. The values array must be at
            // least as long as dataObjects.
            for (int i = 0; i < dataObjects.Length; i++)
                if (values[i] != null)
                    ((DataObjectBase)dataObjects[i]).DeviceValue = values[i];
        }

        public void Sequence_ReadDataObjectRequest(SequenceContext context, IDataObjectBase dataObject)
        {
            // The single-element array is shared with the answer so Take writes the delivered
            // value into this data object. The response also carries that value, or null when the
            // device did not deliver it.
            IDataObjectBase[] dataObjects = { dataObject };
            Read(context, 0, dataObjects, null, delegate(AsyncResult result)
            {
                CoDIAValue[] values = Values(result, 1);
                Take(dataObjects, values);
                return new ExplicitDataObjectCommunicationClientData.ReadDataObjectResponse(result.RequestIdentifier, ResultOf(result), dataObject, values[0]);
            });
        }

        public void Sequence_ReadDataObjectDeviceValueRequest(SequenceContext context, IDataObjectBase dataObject)
        {
            // The same read as above, but the answer leaves the data object untouched and returns
            // only the device's value.
            Read(context, 0, new[] { dataObject }, null, delegate(AsyncResult result)
            {
                return new ExplicitDataObjectCommunicationClientData.ReadDataObjectDeviceValueResponse(result.RequestIdentifier, ResultOf(result), dataObject, Values(result, 1)[0]);
            });
        }

        public void Sequence_WriteDataObjectRequest(SequenceContext context, IDataObjectBase dataObject)
        {
            // Sends the data object's current DeviceValue with client id 1 and clientRef 0.
            Write(context, 0, new[] { dataObject }, new[] { Value(dataObject, ((DataObjectBase)dataObject).DeviceValue, 1) }, delegate(AsyncResult result)
            {
                Written(result, new[] { dataObject });
                return new ExplicitDataObjectCommunicationClientData.WriteDataObjectResponse(result.RequestIdentifier, ResultOf(result), dataObject);
            });
        }

        public void Sequence_ReadMultipleDataObjectsRequest(SequenceContext context, int clientRef, IDataObjectBase[] dataObjects)
        {
            // The response carries the data objects themselves, which hold the delivered values
            // after Take; undelivered ones keep their previous value.
            Read(context, clientRef, dataObjects, null, delegate(AsyncResult result)
            {
                Take(dataObjects, Values(result, dataObjects.Length));
                return new ExplicitDataObjectCommunicationClientData.ReadMultipleDataObjectsResponse(result.RequestIdentifier, ResultOf(result), clientRef, dataObjects);
            });
        }

        /// <summary>
        /// Reads the device's values in the contexts given without taking them into the data
        /// objects: the answer is the communication's (its DeviceParameters).
        /// </summary>
        public void Sequence_ReadMultipleDataObjectDeviceValuesRequest(SequenceContext context, int clientRef, IDataObjectBase[] dataObjects, IDictionary[] contexts)
        {
            // A null contexts array keeps each data object's own context.
            Read(context, clientRef, dataObjects, contexts, delegate(AsyncResult result) { return result; });
        }

        public void Sequence_WriteMultipleDataObjectsRequest(SequenceContext context, int clientRef, IDataObjectBase[] dataObjects)
        {
            // Gathers each data object's current DeviceValue, then writes them as explicit values.
            CoDIAValue[] values = new CoDIAValue[dataObjects.Length];
            for (int i = 0; i < dataObjects.Length; i++)
                values[i] = ((DataObjectBase)dataObjects[i]).DeviceValue;
            Sequence_WriteMultipleDataObjectValuesRequest(context, clientRef, dataObjects, values);
        }

        public void Sequence_WriteMultipleDataObjectValuesRequest(SequenceContext context, int clientRef, IDataObjectBase[] dataObjects, CoDIAValue[] values)
        {
            // The values array must have at least as many entries as dataObjects. Client ids again
            // start at 1, matching the read side.
            DeviceParameterValue[] parameters = new DeviceParameterValue[dataObjects.Length];
            for (int i = 0; i < dataObjects.Length; i++)
                parameters[i] = Value(dataObjects[i], values[i], i + 1);
            Write(context, clientRef, dataObjects, parameters, delegate(AsyncResult result)
            {
                Written(result, dataObjects);
                return new ExplicitDataObjectCommunicationClientData.WriteMultipleDataObjectsResponse(result.RequestIdentifier, ResultOf(result), clientRef, dataObjects);
            });
        }

        /// <summary>
        /// This communication monitors nothing: the request ends at once.
        /// </summary>
        public void Sequence_MonitoredParametersInvalidRequest(SequenceContext context, IDataObjectBase[] dataObjects)
        {
            // Sending only continues the sequence with its own request identifier, so no request
            // reaches the communication, and the answer passes the result through unchanged.
            Run(context, delegate(int requestId) { CoRoutine.ContinueSequence(requestId); }, delegate(AsyncResult result) { return result; });
        }
    }
}
