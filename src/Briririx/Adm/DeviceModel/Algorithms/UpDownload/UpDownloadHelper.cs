/*
 * Runs four device operations as resumable sequences: reading the protocol revision, resetting
 * node address configuration, triggering the save-data command, and copying revision and serial
 * number into an offline dataset. Each public Sequence_ method binds a proxy and starts it through
 * CoRoutine.ExecuteSequence, and the proxy unpacks SequenceParameters and calls the Impl. Each
 * Impl is a two-state machine on ExecutionPosition: position 0 sends a request and yields, and
 * position 1 evaluates the response. Locals that must survive the wait are pushed onto the context
 * before returning and popped in reverse order on re-entry. All four share the model, session and
 * servers given to the constructor.
 */
using System;
using System.Collections;
using System.Diagnostics;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.Framework;
using Briririx.Adm.DeviceModel.Container.DmaSegment;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.DataTypes;

using PrireLin;
using System.Xml.Serialization;

namespace Briririx.Adm.DeviceModel.Algorithms.UpDownload
{
    public class UpDownloadHelper
    {
        /// <summary>
        /// Offline model that the reset sequence works on. It saves, defaults and restores the node
        /// address records of its segments, and its PROTOCOL_REVISION object is the target of the
        /// protocol-revision read.
        /// </summary>
        private readonly SystemOfflineDeviceModelBase _offlineDeviceModel;
        /// <summary>
        /// Online session that supplies C_SAVE_DATA_CMD and the D_ST_REV and SERIAL_NUMBER objects
        /// read by the device-info sequence.
        /// </summary>
        private readonly SystemOnlineSession _onlineSession;
        /// <summary>
        /// Server used for the protocol-revision read and for the multi-object reset write.
        /// </summary>
        private readonly IExplicitDataObjectCommunicationServer _directExplicitDataObjectCommunicationServer;
        /// <summary>
        /// Server used only by the device-info read.
        /// </summary>
        private readonly IExplicitDataObjectCommunicationServer _explicitDataObjectCommunicationServer;

       /// <summary>
       /// Stores the references as given, with no argument checked here.
       /// </summary>
       public UpDownloadHelper(
            SystemOfflineDeviceModelBase offlineDeviceModel,
            SystemOnlineSession onlineSession,
            IExplicitDataObjectCommunicationServer directExplicitDataObjectCommunicationServer,
            IExplicitDataObjectCommunicationServer explicitDataObjectCommunicationServer)
        {
            _offlineDeviceModel = offlineDeviceModel;
            _onlineSession = onlineSession;
            _directExplicitDataObjectCommunicationServer = directExplicitDataObjectCommunicationServer;
            _explicitDataObjectCommunicationServer = explicitDataObjectCommunicationServer;
        }

        #region Asynchronous Operation (Sequence) "Sequence_ReadProtocolRevisionIntoOfflineDeviceModel"
        //In: SequenceContext context
        //Out: None
        private void Sequence_ReadProtocolRevisionIntoOfflineDeviceModel_Impl_2DE126EE(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context) {
            // A negative ExecutionPosition is rejected with ExecutionNotStartedException before
            // any state changes.
            if(context.ExecutionPosition < 0) {
                throw new ExecutionNotStartedException();
            }
            
            // The state stays Suspended unless the final section sets Finished, so an early return
            // while waiting for the response leaves the sequence resumable.
            context.ExecutionState = SequenceContext.SequenceExecutionState.Suspended;
            
            /* ------------ Status Area for Local Variables -------------- s*/
            switch( context.ExecutionPosition) {
                // This sequence keeps no locals across the wait, so neither position restores
                // anything.
                case 0: 
                    break;
                case 1: 
                    break;
            }
            /* ------------ Status Area for Local Variables -------------- e*/
            switch(context.ExecutionPosition) {
                case 0: 
                    /* ------------ Code Area for Section Start -------------- s*/
                    if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) {
                        // Breaks into an attached debugger only when the coroutine diagnostics
                        // flag this context for an automatic break.
                        Debugger.Break();
                    }
                    
                    // Starts a child read over the direct server, with the offline model's own
                    // PROTOCOL_REVISION object as its target.
                    _directExplicitDataObjectCommunicationServer.Sequence_ReadDataObjectRequest(context.NewChild(), _offlineDeviceModel.DeviceIdentification.PROTOCOL_REVISION);
                    
                    /* ------------ Code Area for Section Start -------------- e*/
                    #region Plugin Code for Start Of Section (Position 0)
                    #endregion
                    
                    context.Yield();
                    #region Plugin Code for End Of Section (Position 0)
                    #endregion
                    // The 1 here matches the case that handles the response. When this returns
                    // true the method exits, and case 1 runs on a later entry.
                    if(context.WaitForResponse(1)) {
                        return ;
                    }
                    // Reached when the response is already available, so control continues into
                    // case 1 within the same call.
                    context.BreakAfterYield = true;
                    
                    goto case 1;
                case 1: 
                    /* ------------ Code Area for Section Start -------------- s*/
                    if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) {
                        Debugger.Break();
                    }
                    
                    // The child's result must be a ReadDataObjectResponse, because the failure
                    // branch casts to it to obtain the response code.
                    DbC.Assert(this, context.ExecutionResult.Result is ExplicitDataObjectCommunicationClientData.ReadDataObjectResponse, string.Concat("Sequence_PreDownloadHook: ReadDataObjectRequest: invalid response data: ", context.ExecutionResult.Result));
                    // Failure puts the response code into the sequence result and success sets
                    // CoDIAException.Success, so both branches leave a result.
                    if(!context.ExecutionResult.IsSuccessful()) {
                        context.SetSequenceResult(new CoDIAException(string.Concat(((object) "Unable to read PROTOCOL_REVISION")), ((ExplicitDataObjectCommunicationClientData.ReadDataObjectResponse)(context.ExecutionResult.Result)).ResponseCode));
                    }
                    else {
                        context.SetSequenceResult(CoDIAException.Success);
                    }
                    
                    /* ------------ Code Area for Section Start -------------- e*/
                    #region Plugin Code for Start Of Section (Position 1)
                    #endregion
                    
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    
                    #region Plugin Code for End Of Section (Position 1)
                    #endregion
                    
                    break;
                // Any position other than 0 or 1 ends here with ExecutionFinishedException.
                default:
                    /* User program has altered the ExecutionPosition to an invalid value */
                    throw new ExecutionFinishedException();
            }
        }
        
        /// <summary>
        /// Proxy bound as the sequence function; this sequence takes no parameters, so it only
        /// forwards the context.
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_ReadProtocolRevisionIntoOfflineDeviceModel_Proxy_2DE126EE(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context) {
            object[] parameters = context.SequenceParameters;
            Sequence_ReadProtocolRevisionIntoOfflineDeviceModel_Impl_2DE126EE(context);
        }
        /// <summary>
        /// Entry point: a null context gets a fresh SequenceContext, a disposed one is refused, and
        /// the sequence then runs with an empty parameter array.
        /// </summary>
        public void Sequence_ReadProtocolRevisionIntoOfflineDeviceModel(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context) {
            SequenceFunction seqFunction = new SequenceFunction(Sequence_ReadProtocolRevisionIntoOfflineDeviceModel_Proxy_2DE126EE);
            if(context == null) {
                context = new SequenceContext();
            }
            
            if(context.IsDisposed()) {
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            }
            
            context.ContextInformation.SequenceFunction = seqFunction;
            object[] parameters = new object[] {};
            CoRoutine.ExecuteSequence(context, parameters);
        }
        #endregion Asynchronous Operation (Sequence) "Sequence_ReadProtocolRevisionIntoOfflineDeviceModel"
        


        #region Asynchronous Operation (Sequence) "Sequence_ResetNodeConfig"
        //In: SequenceContext context
        //Out: None
        private void Sequence_ResetNodeConfig_Impl_C89FB6C6(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context) {
            // Locals are declared up front because each re-entry is a new call; the ones needed
            // after the wait are restored from the context stack below.
            ArrayList nodeInfoList = null;
            RecordValue[][] nodeInfo = null;
            int j = 0;
            int i = 0;
            SegmentOfflineDeviceModelContainer segmentContainer = null;
            ConfiguredNodeAddressRecordDataObject configuredNodeAddressDataObject = null;
            IDataObjectBase[] exaProcessImage = null;
            SetDefaultVisitor visitor = null;
            SegmentOfflineDeviceModelContainer nodeSegmentContainer = null;
            DmaNodeOffline node = null;
            ConfiguredNodeAddressRecordDataObject nodeAddressDataObject = null;

            if(context.ExecutionPosition < 0) {
                throw new ExecutionNotStartedException();
            }
            
            context.ExecutionState = SequenceContext.SequenceExecutionState.Suspended;
            
            /* ------------ Status Area for Local Variables -------------- s*/
            switch( context.ExecutionPosition) {
                case 0: 
                    break;
                case 1: 
                    // These pops mirror the pushes in case 0 in reverse order, so adding or
                    // reordering a local means changing both lists together.
                    nodeAddressDataObject = (ConfiguredNodeAddressRecordDataObject) context.PopObject();
                    node = (DmaNodeOffline) context.PopObject();
                    nodeSegmentContainer = (SegmentOfflineDeviceModelContainer) context.PopObject();
                    visitor = (SetDefaultVisitor) context.PopObject();
                    exaProcessImage = (IDataObjectBase[]) context.PopObject();
                    configuredNodeAddressDataObject = (ConfiguredNodeAddressRecordDataObject) context.PopObject();
                    segmentContainer = (SegmentOfflineDeviceModelContainer) context.PopObject();
                    i = (int) context.PopObject();
                    j = (int) context.PopObject();
                    nodeInfo = (RecordValue[][]) context.PopObject();
                    nodeInfoList = (ArrayList) context.PopObject();
                    break;
            }
            /* ------------ Status Area for Local Variables -------------- e*/
            switch(context.ExecutionPosition) {
                case 0: 
                    /* ------------ Code Area for Section Start -------------- s*/
                    if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) {
                        Debugger.Break();
                    }
                    
                    //gather DefaultValue of configured nodes all at once
                    nodeInfoList = new ArrayList();
                    // One row per offline segment, each with 32 slots to match the fixed size of
                    // CONFIGURED_NODES_LIST.
                    nodeInfo = new RecordValue[_offlineDeviceModel.Segment_.Length][];
                    
                    for(i = 0; i < _offlineDeviceModel.Segment_.Length; i++) {
                        nodeInfo[i] = new RecordValue[32];
                        segmentContainer = _offlineDeviceModel.Segment_[i];
                        for(j = 0; j < 32; j++) {
                            // For each node, the current address record is kept, replaced by its
                            // default, and queued for the write.
                            configuredNodeAddressDataObject = segmentContainer.Nodes.CONFIGURED_NODES_LIST[j].General.Address;
                            // The saved record is the only copy of the node's configuration during
                            // the write, and both outcomes in case 1 read it back. A value that is
                            // not a RecordValue is saved as null.
                            nodeInfo[i][j] = configuredNodeAddressDataObject.VariantValue as RecordValue;
                            configuredNodeAddressDataObject.VariantValue = configuredNodeAddressDataObject.DefaultValue;
                            // Defaults must mean address 0 and not configured, and these asserts
                            // check that before anything is sent.
                            DbC.Assert(this, configuredNodeAddressDataObject.ADDRESS.Value == 0, "node address is != 0 after setting DefaultValue");
                            DbC.Assert(this, !configuredNodeAddressDataObject.CONFIGURED.Value, "node is still configured after setting DefaultValue");
                            nodeInfoList.Add(configuredNodeAddressDataObject);
                        }
                    }
                    
                    // Every address object of every segment goes into one array, written in a
                    // single request; for example, two segments give 64 objects.
                    exaProcessImage = nodeInfoList.ToArray(typeof(IDataObjectBase)) as IDataObjectBase[];
                    
                    // Until the response arrives, the offline model holds defaults for every node
                    // address.
                    _directExplicitDataObjectCommunicationServer.Sequence_WriteMultipleDataObjectsRequest(context.NewChild(), context.RequestIdentifier, exaProcessImage);
                    
                    /* ------------ Code Area for Section Start -------------- e*/
                    #region Plugin Code for Start Of Section (Position 0)
                    #endregion
                    
                    context.Yield();
                    #region Plugin Code for End Of Section (Position 0)
                    #endregion
                    // All eleven locals are pushed, including those used only in case 1, so the
                    // pop order in the status area stays fixed.
                    if(context.WaitForResponse(1)) {
                        context.PushObject(nodeInfoList);
                        context.PushObject(nodeInfo);
                        context.PushObject(j);
                        context.PushObject(i);
                        context.PushObject(segmentContainer);
                        context.PushObject(configuredNodeAddressDataObject);
                        context.PushObject(exaProcessImage);
                        context.PushObject(visitor);
                        context.PushObject(nodeSegmentContainer);
                        context.PushObject(node);
                        context.PushObject(nodeAddressDataObject);
                        return ;
                    }
                    context.BreakAfterYield = true;
                    
                    goto case 1;
                case 1: 
                    /* ------------ Code Area for Section Start -------------- s*/
                    if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) {
                        Debugger.Break();
                    }
                    
                    // The result must be a WriteMultipleDataObjectsResponse, because the failure
                    // branch casts to it for the response code.
                    DbC.Assert(this, context.ExecutionResult.Result is ExplicitDataObjectCommunicationClientData.WriteMultipleDataObjectsResponse, string.Concat("Sequence_PreDownloadHook: WriteMultipleDataObjectsResponse: invalid response data: ", context.ExecutionResult.Result));
                    // On failure the saved address records are put back into the offline model
                    // as they were.
                    if(!context.ExecutionResult.IsSuccessful()) {
                        context.SetSequenceResult(new CoDIAException("Unable to reset node configuration", ((ExplicitDataObjectCommunicationClientData.WriteMultipleDataObjectsResponse)(context.ExecutionResult.Result)).ResponseCode));
                        // Restoration walks the same segment and slot order that filled nodeInfo,
                        // so nodeInfo[i][j] goes back to the node it came from.
                        for(i = 0; i < _offlineDeviceModel.Segment_.Length; i++)
                            for(j = 0; j < 32; j++)
                                _offlineDeviceModel.Segment_[i].Nodes.CONFIGURED_NODES_LIST[j].General.Address.VariantValue = (CoDIAValue) nodeInfo[i][j];
                    }
                    else {
                        
                        // On success the saved records are also restored, so the offline addresses
                        // end up as they were before the write.
                        for(i = 0; i < _offlineDeviceModel.Segment_.Length; i++) {
                            // A fresh SetDefaultVisitor is created per segment and shared by every
                            // node visited in that segment.
                            visitor = new SetDefaultVisitor();
                            nodeSegmentContainer = _offlineDeviceModel.Segment_[i];
                            for(j = 0; j < 32; j++) {
                                node = nodeSegmentContainer.Nodes.CONFIGURED_NODES_LIST[j];
                                nodeAddressDataObject = node.General.Address;
                                nodeAddressDataObject.VariantValue = (CoDIAValue) nodeInfo[i][j];
                                // Nodes whose restored record is not CONFIGURED have their whole
                                // tree node hierarchy reset by the visitor, while configured nodes
                                // keep their data.
                                if(!nodeAddressDataObject.CONFIGURED.Value) {
                                    nodeAddressDataObject.Treenode.VisitHierarchy(visitor);
                                }
                            }
                        }
                        
                    }
                    
                    /* ------------ Code Area for Section Start -------------- e*/
                    #region Plugin Code for Start Of Section (Position 1)
                    #endregion
                    
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    
                    #region Plugin Code for End Of Section (Position 1)
                    #endregion
                    
                    break;
                default:
                    /* User program has altered the ExecutionPosition to an invalid value */
                    throw new ExecutionFinishedException();
            }
        }
        
        [SequenceImplementationFound]
        private void Sequence_ResetNodeConfig_Proxy_C89FB6C6(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context) {
            object[] parameters = context.SequenceParameters;
            Sequence_ResetNodeConfig_Impl_C89FB6C6(context);
        }
        /// <summary>
        /// Same entry pattern as the protocol-revision read: the reset takes no parameters and
        /// walks every offline segment.
        /// </summary>
        public void Sequence_ResetNodeConfig(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context) {
            SequenceFunction seqFunction = new SequenceFunction(Sequence_ResetNodeConfig_Proxy_C89FB6C6);
            if(context == null) {
                context = new SequenceContext();
            }
            
            if(context.IsDisposed()) {
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            }
            
            context.ContextInformation.SequenceFunction = seqFunction;
            object[] parameters = new object[] {};
            CoRoutine.ExecuteSequence(context, parameters);
        }
        #endregion Asynchronous Operation (Sequence) "Sequence_ResetNodeConfig"
        


        #region Asynchronous Operation (Sequence) "Sequence_ExecuteSaveDataCmd"
        //In: SequenceContext context
        //Out: None
        private void Sequence_ExecuteSaveDataCmd_Impl_586B4EF4(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context) {
            // Two locals survive the wait: the command object and the waiter that started it.
            BooleanDeviceCommandDataObject commandDataObject = null;
            CoroutineCommandWaiter cmdWaiter = null;

            if(context.ExecutionPosition < 0) {
                throw new ExecutionNotStartedException();
            }
            
            context.ExecutionState = SequenceContext.SequenceExecutionState.Suspended;
            
            /* ------------ Status Area for Local Variables -------------- s*/
            switch( context.ExecutionPosition) {
                case 0: 
                    break;
                case 1: 
                    cmdWaiter = (CoroutineCommandWaiter) context.PopObject();
                    commandDataObject = (BooleanDeviceCommandDataObject) context.PopObject();
                    break;
            }
            /* ------------ Status Area for Local Variables -------------- e*/
            switch(context.ExecutionPosition) {
                case 0: 
                    /* ------------ Code Area for Section Start -------------- s*/
                    if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) {
                        Debugger.Break();
                    }
                    
                    // Save EEPR
                    commandDataObject = _onlineSession.Configuration.C_SAVE_DATA_CMD;
                    // The command must be idle before it is started.
                    DbC.Assert(this, commandDataObject.IsReady, "C_SAVE_DATA_CMD is already active");
                    cmdWaiter = new CoroutineCommandWaiter();
                    // Starts C_SAVE_DATA_CMD under this context's request identifier. If the wait
                    // is pending, the waiter is pushed together with the command.
                    cmdWaiter.StartCommandAndWaitFinishedRequest(context.RequestIdentifier, commandDataObject);
                    
                    /* ------------ Code Area for Section Start -------------- e*/
                    #region Plugin Code for Start Of Section (Position 0)
                    #endregion
                    
                    context.Yield();
                    #region Plugin Code for End Of Section (Position 0)
                    #endregion
                    if(context.WaitForResponse(1)) {
                        context.PushObject(commandDataObject);
                        context.PushObject(cmdWaiter);
                        return ;
                    }
                    context.BreakAfterYield = true;
                    
                    goto case 1;
                // Only completion matters here: this section reads no ExecutionResult and sets no
                // sequence result before finishing.
                case 1: 
                    /* ------------ Code Area for Section Start -------------- s*/
                    if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) {
                        Debugger.Break();
                    }
                    
                    /* ------------ Code Area for Section Start -------------- e*/
                    #region Plugin Code for Start Of Section (Position 1)
                    #endregion
                    
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    
                    #region Plugin Code for End Of Section (Position 1)
                    #endregion
                    
                    break;
                default:
                    /* User program has altered the ExecutionPosition to an invalid value */
                    throw new ExecutionFinishedException();
            }
        }
        
        [SequenceImplementationFound]
        private void Sequence_ExecuteSaveDataCmd_Proxy_586B4EF4(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context) {
            object[] parameters = context.SequenceParameters;
            Sequence_ExecuteSaveDataCmd_Impl_586B4EF4(context);
        }
        /// <summary>
        /// Starts the save-data command sequence, which takes no parameters.
        /// </summary>
        public void Sequence_ExecuteSaveDataCmd(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context) {
            SequenceFunction seqFunction = new SequenceFunction(Sequence_ExecuteSaveDataCmd_Proxy_586B4EF4);
            if(context == null) {
                context = new SequenceContext();
            }
            
            if(context.IsDisposed()) {
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            }
            
            context.ContextInformation.SequenceFunction = seqFunction;
            object[] parameters = new object[] {};
            CoRoutine.ExecuteSequence(context, parameters);
        }
        #endregion Asynchronous Operation (Sequence) "Sequence_ExecuteSaveDataCmd"
        

        #region Asynchronous Operation (Sequence) "Sequence_ReadDeviceInfoIntoOfflineDataset"
        /// <summary>
        /// Takes the target dataset as a sequence parameter, so the dataset must travel through
        /// SequenceParameters between entries.
        /// </summary>
        private void Sequence_ReadDeviceInfoIntoOfflineDataset_Impl_9AC54401(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, SystemOfflineDeviceModelBase dataset) {
            IDataObjectBase[] readList = null;

            if(context.ExecutionPosition < 0) {
                throw new ExecutionNotStartedException();
            }
            
            context.ExecutionState = SequenceContext.SequenceExecutionState.Suspended;
            
            /* ------------ Status Area for Local Variables -------------- s*/
            switch( context.ExecutionPosition) {
                case 0: 
                    break;
                case 1: 
                    readList = (IDataObjectBase[]) context.PopObject();
                    break;
            }
            /* ------------ Status Area for Local Variables -------------- e*/
            switch(context.ExecutionPosition) {
                case 0: 
                    /* ------------ Code Area for Section Start -------------- s*/
                    if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) {
                        Debugger.Break();
                    }
                    
                    // Reads two online session objects, D_ST_REV and SERIAL_NUMBER, in one
                    // request, passing request identifier 0 rather than the context's.
                    readList = new IDataObjectBase[] { _onlineSession.Configuration.D_ST_REV, _onlineSession.DeviceIdentification.SERIAL_NUMBER };
                    _explicitDataObjectCommunicationServer.Sequence_ReadMultipleDataObjectsRequest(context.NewChild(), 0, readList);
                    
                    /* ------------ Code Area for Section Start -------------- e*/
                    #region Plugin Code for Start Of Section (Position 0)
                    #endregion
                    
                    context.Yield();
                    #region Plugin Code for End Of Section (Position 0)
                    #endregion
                    // While waiting, the read list is pushed and the dataset is written back into
                    // SequenceParameters[0], where the proxy picks it up on the next entry.
                    if(context.WaitForResponse(1)) {
                        context.PushObject(readList);
                        context.SequenceParameters[0] = dataset;
                        return ;
                    }
                    context.BreakAfterYield = true;
                    
                    goto case 1;
                case 1: 
                    /* ------------ Code Area for Section Start -------------- s*/
                    if(CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) {
                        Debugger.Break();
                    }
                    
                    DbC.Assert(this, context.ExecutionResult.Result is ExplicitDataObjectCommunicationClientData.ReadMultipleDataObjectsResponse, string.Concat("Sequence_ReadDeviceInfoIntoOfflineDataset: ReadDataObjectRequest: invalid response data: ", context.ExecutionResult.Result));
                    // On failure the dataset is left untouched.
                    if(!context.ExecutionResult.IsSuccessful()) {
                        context.SetSequenceResult(new CoDIAException("Unable to read D_ST_REV"));
                    }
                    else {
                        // Copies the freshly read online values into the dataset's persistent
                        // LastUpDownload fields.
                        dataset.OnlineOfflineSynchronization.LastUpDownload_D_ST_REV.Value = _onlineSession.Configuration.D_ST_REV.Value;
                        dataset.OnlineOfflineSynchronization.LastUpDownload_SerialNumber.Value = _onlineSession.DeviceIdentification.SERIAL_NUMBER.Value;
                    }
                    
                    /* ------------ Code Area for Section Start -------------- e*/
                    #region Plugin Code for Start Of Section (Position 1)
                    #endregion
                    
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    
                    #region Plugin Code for End Of Section (Position 1)
                    #endregion
                    
                    break;
                default:
                    /* User program has altered the ExecutionPosition to an invalid value */
                    throw new ExecutionFinishedException();
            }
        }
        
        /// <summary>
        /// Casts parameters[0] back to the dataset placed there by the entry method.
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_ReadDeviceInfoIntoOfflineDataset_Proxy_9AC54401(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context) {
            object[] parameters = context.SequenceParameters;
            Sequence_ReadDeviceInfoIntoOfflineDataset_Impl_9AC54401(context, (SystemOfflineDeviceModelBase) parameters[0]);
        }
        public void Sequence_ReadDeviceInfoIntoOfflineDataset(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, SystemOfflineDeviceModelBase dataset) {
            SequenceFunction seqFunction = new SequenceFunction(Sequence_ReadDeviceInfoIntoOfflineDataset_Proxy_9AC54401);
            if(context == null) {
                context = new SequenceContext();
            }
            
            if(context.IsDisposed()) {
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            }
            
            context.ContextInformation.SequenceFunction = seqFunction;
            // The dataset is the single parameter, at index 0.
            object[] parameters = new object[] {dataset};
            CoRoutine.ExecuteSequence(context, parameters);
        }
        #endregion Asynchronous Operation (Sequence) "Sequence_ReadDeviceInfoIntoOfflineDataset"
        

    }
}
