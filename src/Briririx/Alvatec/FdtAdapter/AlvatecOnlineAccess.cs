/*
 * Answers two FDT online data-access requests, the item list and an item read, for a frame
 * application chosen by name. Each public Sequence_ method packs its arguments into a
 * SequenceContext and hands a proxy to CoRoutine.ExecuteSequence. The proxy unpacks the arguments
 * and calls a resumable _Impl method that branches on context.ExecutionPosition. Only the frame
 * named exactly "Pactware" gets real data. Reading item "1" runs a child device-status sequence on
 * the topology server, suspends, and on resume folds the device and segment NAMUR statuses into
 * one byte value.
 */
using System;
using System.Xml;
using PrireLin.DataTypes;
using Briririx.Services.Application.Topology;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using PrireLin.Services.Extensions.Fdt.Helper;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.Exceptions;

namespace Briririx.Alvatec.FdtAdapter
{
    public class AlvatecOnlineAccess : PrireLin.Frameworks.FdtParametersAdapter.IOnlineAccess
    {
        /// <summary>
        /// Compared with the exact, case-sensitive string "Pactware"; any other value, including
        /// null when SetFrame was never called, takes the warning or not-implemented branches.
        /// </summary>
        string _frameName;
        /// <summary>
        /// Used only by the Pactware read request, which calls it without a null check, so
        /// SetTopologyServer must run before that request.
        /// </summary>
        AlvatecFcdTopologyServer _topologyServer;

        public void SetFrame(string name)
        {
            _frameName = name;
        }

        public void SetTopologyServer(AlvatecFcdTopologyServer topologyServer)
        {
            // Only the first assignment sticks: once a server is held, later calls are ignored, so
            // the server cannot be swapped or cleared.
            if (_topologyServer == null)
                _topologyServer = topologyServer;
        }

#region IDtmSingleDeviceDataAccessItemListRequest

        public void Sequence_IDtmSingleDeviceDataAccessItemListRequest(SequenceContext context)
        {
            SequenceFunction sequence = Sequence_IDtmSingleDeviceDataAccessItemListRequest_Proxy;
            // A null context starts a fresh sequence; a disposed one cannot be reused and is
            // rejected below.
            if (context == null)
                context = new SequenceContext();
            if (context.IsDisposed())
            {
                throw new System.ObjectDisposedException("SequenceContext",
                    "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            }
            // The proxy, not the _Impl method, is registered, so the runtime can call it again on
            // resume without knowing the argument types.
            context.ContextInformation.SequenceFunction = sequence;
            // This request takes no arguments, so the parameter array is empty.
            object[] sequenceParameters = new object[] { };
            CoRoutine.ExecuteSequence(context, sequenceParameters);
        }

        [SequenceImplementationFound]
        private void Sequence_IDtmSingleDeviceDataAccessItemListRequest_Proxy(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_IDtmSingleDeviceDataAccessItemListRequest_Impl(context);
        }

        private void Sequence_IDtmSingleDeviceDataAccessItemListRequest_Impl(SequenceContext context)
        {
            // A negative position means the coroutine runtime has not started the sequence.
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Initializing;
            XmlDocument xmlResult;
            object[] sequenceResult;
            if (context.ExecutionPosition != 0)
            {
                sequenceResult = (object[])context.PopObject();
                xmlResult = (XmlDocument)context.PopObject();
            }

            // This sequence has no suspension point, so any position above zero means it already
            // ran to completion.
            if (context.ExecutionPosition > 0)
                throw new ExecutionFinishedException();

            // When the diagnostic automatic-breakpoint check fires, an attached debugger stops
            // here before the step runs.
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                System.Diagnostics.Debugger.Break();

            xmlResult = DtmItemInfoList.CreateBaseDocument();
            // Pactware gets a document listing its device-status item; every other frame gets a
            // base document with no items plus a warning.
            if (_frameName == "Pactware")
                DtmItemInfoList.AppendPACTwareDeviceStatus(xmlResult);
            else
            {
                Log.Warn(this, "IDtmSingleDeviceDataAccessItemListRequest not implemented for frame: " + _frameName);
                DtmItemInfoList.AppendEmptyDocument(xmlResult);
            }
            sequenceResult = new object[] { xmlResult };
            // Success is reported even for the empty document, so callers cannot tell an
            // unsupported frame from an empty item list by the result code.
            context.SetSequenceResult(CoDIAException.Success, sequenceResult);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

#endregion

#region IDtmSingleDeviceDataAccessReadRequest

        public void Sequence_IDtmSingleDeviceDataAccessReadRequest(SequenceContext context, string[] itemSelectionList)
        {
            SequenceFunction sequence = Sequence_IDtmSingleDeviceDataAccessReadRequest_Proxy;
            if (context == null)
                context = new SequenceContext();
            if (context.IsDisposed())
            {
                throw new System.ObjectDisposedException("SequenceContext",
                    "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            }
            context.ContextInformation.SequenceFunction = sequence;
            // The item selection travels as element 0, which the proxy casts back to string[].
            object[] sequenceParameters = new object[] { itemSelectionList };
            CoRoutine.ExecuteSequence(context, sequenceParameters);
        }

        [SequenceImplementationFound]
        private void Sequence_IDtmSingleDeviceDataAccessReadRequest_Proxy(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_IDtmSingleDeviceDataAccessReadRequest_Impl(context, (string[])parameters[0]);
        }

        /// <summary>
        /// A two-step state machine. Position 0 validates the request and starts the child status
        /// sequence, and position 1 reads the child's answer and builds the reply. Every local is
        /// declared up front so it can be saved across the suspension and restored on resume.
        /// </summary>
        private void Sequence_IDtmSingleDeviceDataAccessReadRequest_Impl(SequenceContext context, string[] itemSelectionList)
        {
            XmlDocument xmlResult = null;
            XmlElement xmlItemList = null;
            CoDIAException response = default(CoDIAException);
            FcdDeviceStatus deviceStatus = null;
            XmlElement xmlItem = null;
            ENamurStatus resultStatus = default(ENamurStatus);
            ENamurStatus worstStatus = default(ENamurStatus);
            ENamurStatus[] allStatuses = null;
            int i = 0;
            object[] sequenceResult = null;
            object[] wrongItemResult = null;
            object[] notImplementedResult = null;
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Initializing;
            // Restores the locals in exact reverse of the push order at the suspension point; any
            // added local must be pushed and popped in matching positions or the casts fail.
            if (context.ExecutionPosition != 0)
            {
                notImplementedResult = (object[])context.PopObject();
                wrongItemResult = (object[])context.PopObject();
                sequenceResult = (object[])context.PopObject();
                i = (int)context.PopObject();
                allStatuses = (ENamurStatus[])context.PopObject();
                worstStatus = (ENamurStatus)context.PopObject();
                resultStatus = (ENamurStatus)context.PopObject();
                xmlItem = (XmlElement)context.PopObject();
                deviceStatus = (FcdDeviceStatus)context.PopObject();
                response = (CoDIAException)context.PopObject();
                xmlItemList = (XmlElement)context.PopObject();
                xmlResult = (XmlDocument)context.PopObject();
            }
            // Position 1 skips straight to the result-processing part below; positions above 1
            // mean the sequence already finished.
            if (context.ExecutionPosition != 1)
            {
                if (context.ExecutionPosition > 1)
                    throw new ExecutionFinishedException();
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    System.Diagnostics.Debugger.Break();
                if (_frameName == "Pactware")
                {
                    // Only a selection of exactly one item, "1", is served; ["1","2"] or an empty
                    // array is rejected as a wrong item.
                    if (itemSelectionList.Length == 1 && itemSelectionList[0] == "1")
                    {
                        xmlResult = DtmItemList.CreateBaseDocument();
                        xmlItemList = DtmItemList.AppendDtmItemList(xmlResult);
                        // The child runs on a new child context, and its outcome is read later
                        // from context.ExecutionResult.
                        _topologyServer.Sequence_GetDeviceStatusRequestImpl(context.NewChild(), null, null);
                        context.Yield();
                        // If the runtime must wait for the one child response, the locals are
                        // saved and the method returns so it can be resumed at position 1.
                        // Otherwise BreakAfterYield is set and execution falls through to the
                        // result-processing part within this same call.
                        if (context.WaitForResponse(1))
                        {
                            context.PushObject(xmlResult);
                            context.PushObject(xmlItemList);
                            context.PushObject(response);
                            context.PushObject(deviceStatus);
                            context.PushObject(xmlItem);
                            context.PushObject(resultStatus);
                            context.PushObject(worstStatus);
                            context.PushObject(allStatuses);
                            context.PushObject(i);
                            context.PushObject(sequenceResult);
                            context.PushObject(wrongItemResult);
                            context.PushObject(notImplementedResult);
                            ((object[])context.SequenceParameters)[0] = itemSelectionList;
                            return;
                        }
                        else
                            context.BreakAfterYield = true;
                    }
                    else
                    {
                        // An empty XmlDocument is still returned as the result payload alongside
                        // the error code.
                        wrongItemResult = new object[] { new XmlDocument() };
                        context.SetSequenceResult(new CoDIAException("IDtmSingleDeviceDataAccessReadRequest: Wrong item id requested"), wrongItemResult);
                        context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                        return;
                    }
                }
                else
                {
                    Log.Warn(this, "IDtmSingleDeviceDataAccessReadRequest not implemented for frame: " + _frameName);
                    notImplementedResult = new object[] { new XmlDocument() };
                    context.SetSequenceResult(new CoDIAException("Not implemented"), notImplementedResult);
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    return;
                }
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                System.Diagnostics.Debugger.Break();
            // These are the child status sequence's response code and payload; the payload becomes
            // null if it is not an FcdDeviceStatus.
            response = context.ExecutionResult.Result.ResponseCode;
            deviceStatus = context.ExecutionResult.Result.ToObject() as FcdDeviceStatus;
            // The item is stamped with the current time and "good" quality in both branches; only
            // the value differs on failure.
            xmlItem = DtmItemList.AppendDtmItem(xmlItemList, "1", DateTime.Now, "good");
            if (response.IsSuccess() && deviceStatus != null)
            {
                resultStatus = deviceStatus.DeviceStatus;
                allStatuses = deviceStatus.SegmentStati;
                // Folds the segments into the device status. With statuses D, S0 and S1 the result
                // is WorstNoneIsWorst(WorstNoneIsWorst(D, S0), S1), and with no segments it is D
                // alone.
                for (i = 0; i < allStatuses.Length; i++)
                {
                    worstStatus = allStatuses[i];
                    resultStatus = NamurStatus.WorstNoneIsWorst(resultStatus, worstStatus);
                }
                // The folded NAMUR status is converted to the Pactware enumeration and stored as
                // byte data on item "1".
                DtmItemList.AppendNumberData(xmlItem, "byte", DtmItemList.NamurStatusToPWEnum(resultStatus));
            }
            else
                DtmItemList.AppendNumberData(xmlItem, "byte", DtmItemList.NamurStatusToPWEnum(ENamurStatus.None));
            sequenceResult = new object[] { xmlResult };
            context.SetSequenceResult(CoDIAException.Success, sequenceResult);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

#endregion


    }
}
