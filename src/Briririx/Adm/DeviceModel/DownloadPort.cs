/*
 * Hooks a device download with two resumable sequences and reports progress across them. Before
 * the download, Sequence_PreDownloadHook reads the protocol revision into the offline device model
 * and then resets the node configuration. After it, Sequence_PostDownloadHook runs the save-data
 * command and reads device information into the offline dataset. Each public hook points the
 * SequenceContext at a proxy and hands it to CoRoutine.ExecuteSequence, which calls the Impl
 * method again after every yield, resuming at context.ExecutionPosition. The pre-download Impl
 * sets _inPreDownloadStep, which GetProgressPercentage reads to pick its scale, and it swaps
 * ReadWriteMultipleClientReference for the reset request, restoring it before finishing.
 */
using System;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using PrireLin.Frameworks.BaseModules;
using BrinoLin.Infrastructure.Exceptions;
using Briririx.Adm.DeviceModel.Algorithms.UpDownload;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using PrireLin.Frameworks.DataObjects;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;

namespace Briririx.Adm.DeviceModel
{
    [ProvidedService(typeof(IFunctionExecutionServer), typeof(IFunctionExecutionClient))]
    [RequiredService("DataSync", typeof(IDataSynchronizationServer))]
    public class DownloadPort : PrireLin.Frameworks.BaseModules.DownloadPortBase
    {
        /// <summary>
        /// True only while the pre-download sequence runs. It is set at its first step and cleared
        /// on every path that finishes it, so progress reported meanwhile falls in the 0 to 10
        /// band.
        /// </summary>
        private bool _inPreDownloadStep = false;

        /// <summary>
        /// Typed view of the session handed to the base constructor; the as cast yields null if the
        /// container is of another type.
        /// </summary>
        private SystemOnlineSession OnlineSession
        {
            get
            {
                return SessionDataObjectContainer as SystemOnlineSession;
            }
        }

        private SystemOfflineDeviceModelBase OfflineDeviceModel
        {
            get
            {
                return OfflineSessionDataObjectContainer as SystemOfflineDeviceModelBase;
            }
        }

        /// <summary>
        /// Gives the base a fresh SystemOnlineSession, which OnlineSession later reads back through
        /// SessionDataObjectContainer.
        /// </summary>
        public DownloadPort()
            : base(new SystemOnlineSession())
        {
        }

        protected override void Initialize()
        {
        }

        /// <summary>
        /// Answers the service request at once without reading requiredServices.
        /// </summary>
        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            base.InitializeServicesResponse();
        }

        /// <summary>
        /// Progress of the download, scaled to the share of the current download step
        /// </summary>
        /// <param name="totalTransactions">How many transactions executed</param>
        /// <param name="finishedTransactions">How many transactions finished</param>
        protected override uint GetProgressPercentage(int totalTransactions, int finishedTransactions)
        {
            // Outside the pre-download step the transactions fill the range from 10 to 100. With 3
            // of 4 finished, 10 + 0.75 × 90 = 77.5, which the uint cast truncates to 77.
            int PART_PERCENTAGE = 90;
            int PRE_DOWNLOAD_PERCENTAGE = 10;

            // In the pre-download step the same ratio fills only 0 to 10, so 3 of 4 gives 7.5,
            // reported as 7.
            if (_inPreDownloadStep)
            {
                PART_PERCENTAGE = 10;
                PRE_DOWNLOAD_PERCENTAGE = 0;
            }

            return (uint)(PRE_DOWNLOAD_PERCENTAGE + (((double)finishedTransactions / totalTransactions) * PART_PERCENTAGE));
        }

        protected override void Sequence_PreDownloadHook(SequenceContext context)
        {
		// A null context starts a new run; a disposed one belongs to a finished run and cannot be
		// resumed.
		if (context == null) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext",
                "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again."
                );
            // The coroutine runtime calls this proxy, with the empty parameter array below, on
            // each entry until the sequence is finished.
            context.ContextInformation.SequenceFunction = Sequence_PreDownloadHook_Proxy_804820FE;
            object[] parameters = new object[]{};
            CoRoutine.ExecuteSequence(context, parameters);
        }
        
        [SequenceImplementationFound]
        private void Sequence_PreDownloadHook_Proxy_804820FE(SequenceContext context)
        {
            object[] param = context.SequenceParameters;
            Sequence_PreDownloadHook_Impl_804820FE(context);
        }
    
        private void Sequence_PreDownloadHook_Impl_804820FE(SequenceContext context)
        {
            // These locals survive a yield only by being pushed onto the context at LABEL_1 and
            // popped here on the next entry.
            UpDownloadHelper upDownloadHelper = null;
            int requestClientReferenceLocal = 0;
            SequenceContext sequenceContext = null;
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
            // Position 0 is the first entry and has nothing saved. Later entries pop in reverse of
            // the push order at LABEL_1: child context, then reference, then helper.
            if (context.ExecutionPosition != 0)
            {
                sequenceContext = (SequenceContext)context.PopObject();
                requestClientReferenceLocal = (int)context.PopObject();
                upDownloadHelper = (UpDownloadHelper)context.PopObject();
            }
            // Position 1 resumes after the protocol-revision read and skips to the check below.
            // Position 2 resumes after the node-config reset. Any higher position means the run
            // already finished.
            if (context.ExecutionPosition != 1)
            {
                if (context.ExecutionPosition == 2)
                {
                    goto LABEL_2;
                }
                if (context.ExecutionPosition > 2) throw new ExecutionFinishedException();
                
                if(BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
{
	//#CodeGenerator#REGION#Config#"ConfigStart"

//##Config##SYNCSEQUENCESTART

//##Config##ConfigStartTimeStampFileVersion##0
//##Config##ConfigStartTimeStampFileSequenceStart##130.08.2021 14:50

//##Config##GenericScript##ConfigStart##Configuration
_inPreDownloadStep = true;
// The helper wraps the current offline model, online session and both communication servers, and
// is kept for the later steps.
upDownloadHelper = new UpDownloadHelper(OfflineDeviceModel, OnlineSession, DirectExplicitDataObjectCommunicationServer, ExplicitDataObjectCommunicationServer);
// Remembers the caller's client reference so every exit path can put it back after the reset
// request replaces it.
requestClientReferenceLocal = ReadWriteMultipleClientReference;
upDownloadHelper.Sequence_ReadProtocolRevisionIntoOfflineDeviceModel(context.NewChild());
context.Yield();
// When WaitForResponse(1) returns true, the method saves its locals at LABEL_1 and returns, to be
// re-entered at position 1. Otherwise it sets BreakAfterYield and carries on into the next step in
// the same call.
if (!context.WaitForResponse(1)) context.BreakAfterYield = true; else goto LABEL_1;

//#CodeGenerator#REGION#Config#"ConfigEnd"
}
					
}

if(BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
{
	//#CodeGenerator#REGION#Config#"ConfigStart"

//##Config##SYNCSEQUENCESTART

//##Config##ConfigStartTimeStampFileVersion##0
//##Config##ConfigStartTimeStampFileSequenceStart##130.08.2021 14:50

//##Config##GenericScript##ConfigStart##Configuration
if (!context.ExecutionResult.IsSuccessful())
{
    // A failed revision read ends the sequence with an error carrying the response code, after
    // restoring the reference and clearing the progress flag. The node-config reset is never
    // started.
    context.SetSequenceResult(new CoDIAException("PreDownloadHook: Unable to read PROTOCOL_REVISION", context.ExecutionResult.Result.ResponseCode), new object[0]);
    ReadWriteMultipleClientReference = requestClientReferenceLocal;
    _inPreDownloadStep = false;
    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    return;
}
// The child context is kept so its RequestIdentifier can be published as
// ReadWriteMultipleClientReference while the reset is outstanding.
sequenceContext = context.NewChild();
upDownloadHelper.Sequence_ResetNodeConfig(sequenceContext);
ReadWriteMultipleClientReference = sequenceContext.RequestIdentifier;
context.Yield();
if (!context.WaitForResponse(2)) context.BreakAfterYield = true; else goto LABEL_1;

//#CodeGenerator#REGION#Config#"ConfigEnd"
}
				
			LABEL_2:
if(BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
{
	//#CodeGenerator#REGION#Config#"ConfigStart"

//##Config##SYNCSEQUENCESTART

//##Config##ConfigStartTimeStampFileVersion##0
//##Config##ConfigStartTimeStampFileSequenceStart##130.08.2021 14:50

//##Config##GenericScript##ConfigStart##Configuration
if (!context.ExecutionResult.IsSuccessful())
{
    // Both outcomes restore the saved reference and clear the flag; only the sequence result
    // differs.
    context.SetSequenceResult(new CoDIAException("PreDownloadHook: Unable to read reset node config", context.ExecutionResult.Result.ResponseCode), new object[0]);
    ReadWriteMultipleClientReference = requestClientReferenceLocal;
    _inPreDownloadStep = false;
}
else
{
    context.SetSequenceResult(CoDIAException.Success, new object[0]);
    ReadWriteMultipleClientReference = requestClientReferenceLocal;
    _inPreDownloadStep = false;
}

//#CodeGenerator#REGION#Config#"ConfigEnd"
}
			
// Marks the run done; the return below keeps the locals from being pushed.
context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
			
				return;
			// Reached only by a goto after a yield. Saves the three locals in the order the next
			// entry pops them back.
			LABEL_1:
			context.PushObject(upDownloadHelper);
			context.PushObject(requestClientReferenceLocal);
			context.PushObject(sequenceContext);
        }        

        protected override void Sequence_PostDownloadHook(SequenceContext context)
        {
        	if (context == null) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext",
                "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again."
                );
            context.ContextInformation.SequenceFunction = Sequence_PostDownloadHook_Proxy_C62E0B3F;
            object[] parameters = new object[]{};
            CoRoutine.ExecuteSequence(context, parameters);
        }
        
        [SequenceImplementationFound]
        private void Sequence_PostDownloadHook_Proxy_C62E0B3F(SequenceContext context)
        {
            object[] param = context.SequenceParameters;
            Sequence_PostDownloadHook_Impl_C62E0B3F(context);
        }
    
        private void Sequence_PostDownloadHook_Impl_C62E0B3F(SequenceContext context)
        {
            // Only the helper has to survive a yield here; it is pushed at LABEL_2 and popped on
            // re-entry.
            UpDownloadHelper upDownloadHelper = null;
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
            if (context.ExecutionPosition != 0)
            {
                upDownloadHelper = (UpDownloadHelper)context.PopObject();
            }
            // Position 1 resumes after the save-data command. Position 2 jumps to LABEL_1, the
            // final result check after the device-info read. Higher positions throw.
            if (context.ExecutionPosition != 1)
            {
                if (context.ExecutionPosition == 2)
                {
                    goto LABEL_1;
                }
                if (context.ExecutionPosition > 2) throw new ExecutionFinishedException();
                
                if(BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
{
	//#CodeGenerator#REGION#Config#"ConfigStart"

//##Config##SYNCSEQUENCESTART

//##Config##ConfigStartTimeStampFileVersion##0
//##Config##ConfigStartTimeStampFileSequenceStart##130.08.2021 14:50

//##Config##GenericScript##ConfigStart##Configuration
upDownloadHelper = new UpDownloadHelper(OfflineDeviceModel, OnlineSession, DirectExplicitDataObjectCommunicationServer, ExplicitDataObjectCommunicationServer);
upDownloadHelper.Sequence_ExecuteSaveDataCmd(context.NewChild());
context.Yield();
if (!context.WaitForResponse(1)) context.BreakAfterYield = true; else goto LABEL_2;

//#CodeGenerator#REGION#Config#"ConfigEnd"
}
					
}

if(BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
{
	//#CodeGenerator#REGION#Config#"ConfigStart"

//##Config##SYNCSEQUENCESTART

//##Config##ConfigStartTimeStampFileVersion##0
//##Config##ConfigStartTimeStampFileSequenceStart##130.08.2021 14:50

//##Config##GenericScript##ConfigStart##Configuration
if (!context.ExecutionResult.IsSuccessful())
{
    // If the save-data command fails, the sequence finishes with that error and the device-info
    // read is skipped.
    context.SetSequenceResult(new CoDIAException("Unable to read C_SAVE_DATA_CMD", context.ExecutionResult.Result.ResponseCode), new object[0]);
    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    return;
}
// Device information goes into Dataset cast to SystemOfflineDeviceModelBase, not into
// OfflineDeviceModel; a Dataset of another type gives null here.
upDownloadHelper.Sequence_ReadDeviceInfoIntoOfflineDataset(context.NewChild(), Dataset as SystemOfflineDeviceModelBase);
context.Yield();
if (!context.WaitForResponse(2)) context.BreakAfterYield = true; else goto LABEL_2;

//#CodeGenerator#REGION#Config#"ConfigEnd"
}
				
			LABEL_1:
if(BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
{
	//#CodeGenerator#REGION#Config#"ConfigStart"

//##Config##SYNCSEQUENCESTART

//##Config##ConfigStartTimeStampFileVersion##0
//##Config##ConfigStartTimeStampFileSequenceStart##130.08.2021 14:50

//##Config##GenericScript##ConfigStart##Configuration
if (!context.ExecutionResult.IsSuccessful())
{
    context.SetSequenceResult(new CoDIAException("Unable to read D_ST_REV", context.ExecutionResult.Result.ResponseCode), new object[0]);
}
else
{
    context.SetSequenceResult(CoDIAException.Success, new object[0]);
}

//#CodeGenerator#REGION#Config#"ConfigEnd"
}
			
context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
			
				return;
			// Reached only by a goto after a yield; pushes the helper for the next entry.
			LABEL_2:
			context.PushObject(upDownloadHelper);
        }        
    }
}
