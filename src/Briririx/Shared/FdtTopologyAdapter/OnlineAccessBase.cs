/*
 * Implements two single-device data access sequences as resumable coroutines on a SequenceContext:
 * an item list request and a read of one status item. Each public entry stores a proxy as the
 * context's sequence function and hands its arguments to CoRoutine.ExecuteSequence; the proxy
 * unpacks them and calls the implementation. The read walks the topology server through parent
 * lookup, instance allocation, a device-status request and instance release, saving its locals on
 * the context whenever it must wait. SetServer must run before a read, SetFrame decides whether
 * either request yields data, and derived classes supply the device parameters.
 */
using System;
using System.Diagnostics;
using System.Xml;

using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Extension.Fdt.Topology.TopologyManagementService;

using PrireLin.DataTypes;
using PrireLin.Services.Extensions.Fdt.Helper;
using PrireLin.Services.Extensions.Fdt.Implementation.DirectExecution;
using PrireLin.Frameworks.FdtParametersAdapter;

namespace Briririx.Shared.FdtTopologyAdapter
{
    public abstract class OnlineAccessBase:
        IOnlineAccess
    {
        /// <summary>
        /// Frame name compared against "Pactware" by both sequences; null until SetFrame is called,
        /// which takes the non-Pactware branches.
        /// </summary>
        string _frameName;
        /// <summary>
        /// Topology server used for parent lookup, allocation and release; set once by SetServer.
        /// </summary>
        ITopologyManagementServer _topology;
        /// <summary>
        /// Builds the proxy to an allocated DTM instance during the read; null until SetServer
        /// runs.
        /// </summary>
        DirectClientFactory _directClientFactory = null;
        /// <summary>
        /// Sequence domain handed to the DirectClientFactory when SetServer creates it.
        /// </summary>
        readonly string _sequenceDomain;

        /// <summary>
        /// Supplies the port and adm parameters passed to GetDeviceStatusRequest; called once per
        /// read, at step 2, after the instance proxy exists.
        /// </summary>
        protected abstract void GetFcdDtmParameters(out global::Briririx.Services.Application.Topology.FcdPortParameters port, out global::Briririx.Services.Application.Topology.FcdAdmParameters adm);

        protected OnlineAccessBase(string sequenceDomain)
        {
            _sequenceDomain = sequenceDomain;
        }

        public void SetFrame(string name)
        {
            _frameName = name;
        }

        /// <summary>
        /// Must be called at most once and before any read, because the read sequence dereferences
        /// both _topology and _directClientFactory.
        /// </summary>
        public void SetServer(ITopologyManagementServer topology)
        {
            // A second call fails this contract instead of replacing the server and factory.
            DbC.Require(this, _topology == null, "Cannot set TopologyManagementServer twice");
            _topology = topology;
            _directClientFactory = new DirectClientFactory(_sequenceDomain, topology);
            // The assemblies holding ExtendedNamurStatus and FcdDeviceStatus are registered for
            // serialization with the factory; FcdDeviceStatus is what the read receives through a
            // proxy this factory builds.
            _directClientFactory.RegisterAssemblyForSerialization(typeof(global::Briririx.DataTypes.ExtendedNamurStatus).Assembly);
            _directClientFactory.RegisterAssemblyForSerialization(typeof(global::Briririx.Services.Application.Topology.FcdDeviceStatus).Assembly);
        }


        /// <summary>
        /// IDtmSingleDeviceDataAccess.ItemListRequest service primitive implementation. This service is used to
        /// retrieve the list of available items.
        /// </summary>
        /// <param name="context">The service context for this call.</param>
        public void Sequence_IDtmSingleDeviceDataAccessItemListRequest(SequenceContext context)
        {
            // The proxy, not the implementation, becomes the sequence function, so every entry
            // into the sequence goes through the parameter unpacking step.
            SequenceFunction worker = new SequenceFunction(Sequence_IDtmSingleDeviceDataAccessItemListRequest_Proxy_8FD63881);

            // A null context starts a fresh sequence; a disposed one cannot be reused and throws.
            if (context == null)
                context = new SequenceContext();

            if (context.IsDisposed())
                throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            context.ContextInformation.SequenceFunction = worker;

            // This request takes no arguments, so the parameter array is empty.
            object[] parameters = new object[] {
                        };

            CoRoutine.ExecuteSequence(context, parameters);
        }

/// <summary>
        /// IDtmSingleDeviceDataAccess.ItemListRequest service primitive implementation. This service is used to
        /// retrieve the list of available items.
        /// </summary>
        /// <param name="context">The service context for this call.</param>
        [SequenceImplementationFound()]
        void Sequence_IDtmSingleDeviceDataAccessItemListRequest_Proxy_8FD63881(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            // The implementation takes only the context here, since the item list needs no
            // arguments.
            Sequence_IDtmSingleDeviceDataAccessItemListRequest_Impl_8FD63881(context);
        }

/// <summary>
/// Completes in a single pass at position 0 and never suspends.
/// </summary>
void Sequence_IDtmSingleDeviceDataAccessItemListRequest_Impl_8FD63881(SequenceContext context)
        {
            // A negative position means the sequence was never started.
            if (context.ExecutionPosition < 0)
                throw new global::BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();

            context.ExecutionState = global::BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Running;
            

            // Restore local variables and parameters out of the context
            System.Xml.XmlDocument dtmDataList;
            // Re-entry pops two objects, the first discarded and the second the document,
            // mirroring the save layout of a suspending sequence.
            if (context.ExecutionPosition != 0)
            {
                context.PopObject();
                dtmDataList = (System.Xml.XmlDocument) context.PopObject();
            }

            // Only position 0 does any work, so any later entry ends in ExecutionFinishedException
            // after the pops.
            if (context.ExecutionPosition > 0)
                throw new ExecutionFinishedException();

            // Breaks into an attached debugger when the coroutine diagnostics request an automatic
            // break at this point.
            if (global::BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

            dtmDataList = PrireLin.Services.Extensions.Fdt.Helper.DtmItemInfoList.CreateBaseDocument();

            // Case-sensitive comparison; any other frame, including a null one, gets an empty item
            // list and a warning, yet the result code is still Success.
            if (_frameName == "Pactware")
                PrireLin.Services.Extensions.Fdt.Helper.DtmItemInfoList.AppendPACTwareDeviceStatus(dtmDataList);
            else {
                Log.Warn(this, "IDtmSingleDeviceDataAccessItemListRequest not implemented for frame: " + _frameName);
                PrireLin.Services.Extensions.Fdt.Helper.DtmItemInfoList.AppendEmptyDocument(dtmDataList);
            }

            context.SetSequenceResult(CoDIAException.Success, new object[] { 
                        dtmDataList
                    });
        
            context.ExecutionState = SequenceContext.SequenceExecutionState.Done;
        }


        /// <summary>
        /// IDtmSingleDeviceDataAccess.ReadRequest service primitive implementation. This service is used to
        /// read the actual values of all read and read/write items being identified by an id
        /// in the itemSelectionList.
        /// </summary>
        /// <param name="context">The service context for this call.</param>
        /// <param name="itemSelectionList">The list of items, which have to be read.</param>
        public void Sequence_IDtmSingleDeviceDataAccessReadRequest(SequenceContext context, string[] itemSelectionList)
        {
            // Same entry pattern as the item list request, but the selection list travels as
            // parameter 0 of the sequence.
            SequenceFunction worker = new SequenceFunction(Sequence_IDtmSingleDeviceDataAccessReadRequest_Proxy_E18160A8);

            if (context == null)
                context = new SequenceContext();

            if (context.IsDisposed())
                throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            context.ContextInformation.SequenceFunction = worker;

            object[] parameters = new object[] {
                            itemSelectionList
                        };

            CoRoutine.ExecuteSequence(context, parameters);
        }

/// <summary>
        /// IDtmSingleDeviceDataAccess.ReadRequest service primitive implementation. This service is used to
        /// read the actual values of all read and read/write items being identified by an id
        /// in the itemSelectionList.
        /// </summary>
        /// <param name="context">The service context for this call.</param>
        /// <param name="itemSelectionList">The list of items, which have to be read.</param>
        [SequenceImplementationFound()]
        void Sequence_IDtmSingleDeviceDataAccessReadRequest_Proxy_E18160A8(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            // On every entry, including resumes, the selection list is read back from
            // SequenceParameters[0], which the suspend delegate rewrites before returning.
            Sequence_IDtmSingleDeviceDataAccessReadRequest_Impl_E18160A8(context, (string[]) parameters[0]);
        }

/// <summary>
/// Reads item "1" as a device status byte by a four-step exchange; positions 1 to 4 mark the points
/// where a response is awaited.
/// </summary>
void Sequence_IDtmSingleDeviceDataAccessReadRequest_Impl_E18160A8(SequenceContext context, string[] itemSelectionList)
        {
            // All locals are declared with defaults up front so the suspend delegate can capture
            // and push them, and a fresh start at position 0 begins from these defaults.
            CoDIAException responseResult = default(CoDIAException);
            System.Xml.XmlDocument dtmDataList = default(System.Xml.XmlDocument);
            System.Xml.XmlElement dtmDataItemList = default(System.Xml.XmlElement);
            global::Briririx.Services.Application.Topology.FcdDeviceStatus fcdStatus = default(global::Briririx.Services.Application.Topology.FcdDeviceStatus);
            BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.GetParentDtmsResponse getParentResponse = default(BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.GetParentDtmsResponse);
            BrinoLin.Services.Extension.Fdt.Topology.DtmReference parentDtm = default(BrinoLin.Services.Extension.Fdt.Topology.DtmReference);
            BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.AllocateDtmInstanceResponse allocateResponse = default(BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.AllocateDtmInstanceResponse);
            global::Briririx.Services.Application.Topology.IFcdTopologyServer topologyClient = default(Briririx.Services.Application.Topology.IFcdTopologyServer);
            global::Briririx.Services.Application.Topology.FcdPortParameters fcdPortParameters = default(global::Briririx.Services.Application.Topology.FcdPortParameters);
            global::Briririx.Services.Application.Topology.FcdAdmParameters fcdAdmParameters = default(global::Briririx.Services.Application.Topology.FcdAdmParameters);
            Briririx.Services.Implementation.Application.Topology.FcdTopologyClientData.GetDeviceStatusResponse statusResponse = default(Briririx.Services.Implementation.Application.Topology.FcdTopologyClientData.GetDeviceStatusResponse);
            XmlElement newDtmDataItem = default(System.Xml.XmlElement);
            PrireLin.DataTypes.ENamurStatus deviceStatus = default(ENamurStatus);
            PrireLin.DataTypes.ENamurStatus iStatus = default(PrireLin.DataTypes.ENamurStatus);
            ENamurStatus[] segmentStati = default(PrireLin.DataTypes.ENamurStatus[]);
            int i = default(int);

            // A negative position means the sequence was never started.
            if (context.ExecutionPosition < 0)
                throw new global::BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();

            context.ExecutionState = global::BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Running;
            

            // Restore local variables and parameters out of the context
            if (context.ExecutionPosition != 0)
            {
                // The result arrays are rebuilt when the sequence completes
                context.PopObject();
                // Together with the pop above, these discard the three null placeholders pushed
                // last by suspend; the remaining pops run in exact reverse of its push order, so a
                // new local needs a push and a pop at mirrored positions.
                context.PopObject();
                context.PopObject();
                i = (int) context.PopObject();
                segmentStati = (PrireLin.DataTypes.ENamurStatus[]) context.PopObject();
                iStatus = (ENamurStatus) context.PopObject();
                deviceStatus = (ENamurStatus) context.PopObject();
                newDtmDataItem = (System.Xml.XmlElement) context.PopObject();
                statusResponse = (Briririx.Services.Implementation.Application.Topology.FcdTopologyClientData.GetDeviceStatusResponse) context.PopObject();
                fcdAdmParameters = (global::Briririx.Services.Application.Topology.FcdAdmParameters) context.PopObject();
                fcdPortParameters = (global::Briririx.Services.Application.Topology.FcdPortParameters) context.PopObject();
                topologyClient = (Briririx.Services.Application.Topology.IFcdTopologyServer) context.PopObject();
                allocateResponse = (BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.AllocateDtmInstanceResponse) context.PopObject();
                parentDtm = (BrinoLin.Services.Extension.Fdt.Topology.DtmReference) context.PopObject();
                getParentResponse = (BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.GetParentDtmsResponse) context.PopObject();
                fcdStatus = (global::Briririx.Services.Application.Topology.FcdDeviceStatus) context.PopObject();
                dtmDataItemList = (System.Xml.XmlElement) context.PopObject();
                dtmDataList = (System.Xml.XmlDocument) context.PopObject();
                responseResult = (CoDIAException) context.PopObject();
            }

            // Store local variables and parameters into the context to suspend execution
            Action suspend = delegate
            {
                // Pushed first so it is popped last; responseResult must survive a suspend because
                // the final status evaluation after position 4 reads it.
                context.PushObject(responseResult);
                context.PushObject(dtmDataList);
                context.PushObject(dtmDataItemList);
                context.PushObject(fcdStatus);
                context.PushObject(getParentResponse);
                context.PushObject(parentDtm);
                context.PushObject(allocateResponse);
                context.PushObject(topologyClient);
                context.PushObject(fcdPortParameters);
                context.PushObject(fcdAdmParameters);
                context.PushObject(statusResponse);
                context.PushObject(newDtmDataItem);
                context.PushObject(deviceStatus);
                context.PushObject(iStatus);
                context.PushObject(segmentStati);
                context.PushObject(i);
                // Three null placeholders pushed last, which the first three pops on resume
                // discard.
                context.PushObject(null);
                context.PushObject(null);
                context.PushObject(null);
                // Writes the list back into the parameter slot so the proxy can pass it again on
                // resume.
                context.SequenceParameters[0] = itemSelectionList;
            };

            // A local copy that moves forward inside one call when a response needs no waiting,
            // letting several steps run in sequence without re-entry.
            int position = context.ExecutionPosition;

            // Valid positions are 0 to 4; anything higher means the read already finished.
            if (position > 4)
                throw new ExecutionFinishedException();

            if (position == 0)
            {
                if (global::BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

                // Other frames get a "Not implemented" result with an empty document and no
                // topology calls.
                if (_frameName != "Pactware")
                {
                    Log.Warn(this, "IDtmSingleDeviceDataAccessReadRequest not implemented for frame: " + _frameName);
                    context.SetSequenceResult(new CoDIAException("Not implemented"), new object[] { 
                                    new System.Xml.XmlDocument()
                                });
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Done;
                    return;
                }

                // Exactly one item with id "1" is accepted; for example {"1","2"} or {"2"} both
                // end here with an empty document.
                if (itemSelectionList.Length != 1 || itemSelectionList[0] != "1")
                {
                    context.SetSequenceResult(new CoDIAException("IDtmSingleDeviceDataAccessReadRequest: Wrong item id requested"), new object[] { 
                                new System.Xml.XmlDocument()
                            });
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Done;
                    return;
                }

                // The item list element is created now and kept in a local so step 4 can append
                // the single item to it.
                dtmDataList = PrireLin.Services.Extensions.Fdt.Helper.DtmItemList.CreateBaseDocument();

                // Build up return data
                dtmDataItemList = PrireLin.Services.Extensions.Fdt.Helper.DtmItemList.AppendDtmItemList(dtmDataList);

                // Get parents DTM
                fcdStatus = null;

                // CurrentDtmReference asks for this DTM's own parent; the answer is read at
                // position 1.
                _topology.GetParentDtmsRequest(context.RequestIdentifier, null, BrinoLin.Services.Extension.Fdt.Topology.DtmReference.CurrentDtmReference);
                
                context.Yield();

                // When WaitForResponse(1) returns true, the locals are pushed and the call
                // returns, so a later entry at ExecutionPosition 1 resumes with them; when false,
                // BreakAfterYield is set and position 1 runs in this same call.
                if (context.WaitForResponse(1))
                {
                    suspend();
                    return;
                }

                context.BreakAfterYield = true;
                position = 1;
            }

            if (position == 1)
            {
                if (global::BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

                // Checks the pending result is a GetParentDtmsResponse before its response code
                // and payload are used.
                DbC.AssertResponseType(this, context, typeof (BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.GetParentDtmsResponse));

                responseResult = context.ExecutionResult.Result.ResponseCode;

                // On failure position stays 1, so steps 2 to 4 are skipped and the read falls
                // through to the unknown-status branch while still returning Success.
                if (responseResult.IsSuccess())
                {
                    getParentResponse = context.ExecutionResult.Result as BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.GetParentDtmsResponse;
                    
                    parentDtm = getParentResponse.ParentDtm;

                    // An instance of the parent DTM is allocated; the same instance is wrapped in
                    // a proxy at step 2 and released at step 3.
                    _topology.AllocateDtmInstanceRequest(context.RequestIdentifier, null, parentDtm);

                    context.Yield();

                    // Same suspend-or-continue rule as step 0, now resuming at position 2.
                    if (context.WaitForResponse(2))
                    {
                        suspend();
                        return;
                    }

                    context.BreakAfterYield = true;
                    position = 2;
                }
            }

            if (position == 2)
            {
                if (global::BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

                DbC.AssertResponseType(this, context, typeof (BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.AllocateDtmInstanceResponse));

                responseResult = context.ExecutionResult.Result.ResponseCode;

                // If allocation fails, no status is requested and no release is sent, since no
                // instance exists; the read reports the unknown status.
                if (responseResult.IsSuccess())
                {
                    allocateResponse = context.ExecutionResult.Result as BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.AllocateDtmInstanceResponse;
                    // The proxy binds a new FcdTopologyClient to the allocated instance through
                    // the factory set up in SetServer.
                    topologyClient = _directClientFactory.CreateServerProxy(typeof(Briririx.Services.Application.Topology.IFcdTopologyServer), new Briririx.Services.Implementation.Application.Topology.FcdTopologyClient(),allocateResponse.DtmInstance, null) as Briririx.Services.Application.Topology.IFcdTopologyServer;

                    GetFcdDtmParameters(out fcdPortParameters, out fcdAdmParameters);

                    // The derived class parameters from the previous line go straight into the
                    // status request; its answer is read at position 3.
                    topologyClient.GetDeviceStatusRequest(context.RequestIdentifier, fcdPortParameters, fcdAdmParameters);

                    context.Yield();

                    if (context.WaitForResponse(3))
                    {
                        suspend();
                        return;
                    }

                    context.BreakAfterYield = true;
                    position = 3;
                }
            }

            if (position == 3)
            {
                if (global::BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

                DbC.AssertResponseType(this, context, typeof (Briririx.Services.Implementation.Application.Topology.FcdTopologyClientData.GetDeviceStatusResponse));

                // The status response code is kept in responseResult and is what the final
                // evaluation tests, whether it succeeded or not.
                responseResult = context.ExecutionResult.Result.ResponseCode;

                statusResponse = context.ExecutionResult.Result as Briririx.Services.Implementation.Application.Topology.FcdTopologyClientData.GetDeviceStatusResponse;
                fcdStatus = statusResponse.Status;

                // Release is sent whatever the status response code was, so an instance allocated
                // at step 2 is always released once step 3 is reached.
                _topology.ReleaseDtmInstanceRequest(context.RequestIdentifier, null, allocateResponse.DtmInstance);

                context.Yield();

                if (context.WaitForResponse(4))
                {
                    suspend();
                    return;
                }

                context.BreakAfterYield = true;
                position = 4;
            }

            if (position == 4)
            {
                if (global::BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

                // Only the response type is checked; responseResult still holds the status
                // response code, so a failed release does not change the reported status.
                DbC.AssertResponseType(this, context, typeof (BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.ReleaseDtmInstanceResponse));
            }

            // One item with id "1", the current local time and the quality string "good" is
            // appended, whatever the outcome of the topology steps.
            newDtmDataItem = PrireLin.Services.Extensions.Fdt.Helper.DtmItemList.AppendDtmItem(dtmDataItemList, "1", DateTime.Now, "good");
            
            // Evaluate FCD status

            if (responseResult.IsSuccess() && fcdStatus != null)
            {
                // Evaluate device status
                deviceStatus = fcdStatus.DeviceStatus;

                // Evaluate segment status
                segmentStati = fcdStatus.SegmentStati;
                // Folds each segment status into the device status pairwise: with segments [A, B]
                // the result is WorstNoneIsWorst(WorstNoneIsWorst(DeviceStatus, A), B); an empty
                // array leaves DeviceStatus unchanged.
                for (i = 0; i < segmentStati.Length; i++ )
                {
                    iStatus = segmentStati[i];

                    // Generalize extended NAMUR status to one namur status
                    deviceStatus = NamurStatus.WorstNoneIsWorst(deviceStatus, iStatus);
                }

                // The folded status is converted by NamurStatusToPWEnum and stored as byte data on
                // the item; the else branch stores the conversion of None instead.
                PrireLin.Services.Extensions.Fdt.Helper.DtmItemList.AppendNumberData(newDtmDataItem, "byte", PrireLin.Services.Extensions.Fdt.Helper.DtmItemList.NamurStatusToPWEnum(deviceStatus));
            }
            else // Unknwon
                PrireLin.Services.Extensions.Fdt.Helper.DtmItemList.AppendNumberData(newDtmDataItem, "byte", PrireLin.Services.Extensions.Fdt.Helper.DtmItemList.NamurStatusToPWEnum(PrireLin.DataTypes.ENamurStatus.None));

            // Success is reported even when a topology step failed; that failure shows only as the
            // None-based status value in the item.
            context.SetSequenceResult(CoDIAException.Success, new object[] { 
                        dtmDataList
                    });

            context.ExecutionState = SequenceContext.SequenceExecutionState.Done;
        }
    }
}
