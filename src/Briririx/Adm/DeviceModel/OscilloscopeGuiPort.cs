/*
 * Serves data access and subscription requests for an oscilloscope session bound to the main
 * port's online device model. Activation looks up that model and activates the session container
 * with it in a single step. Deactivation runs in two steps. It starts the CancelRecording command
 * unless that command is already busy, then waits as a child sequence until the sequence domain is
 * empty, and only then deactivates the session. Both are resumable sequences: their public entry
 * points register a proxy with CoRoutine.ExecuteSequence, which re-enters the Impl method at
 * context.ExecutionPosition.
 */
using System;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using PrireLin.DataTypes;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;

namespace Briririx.Adm.DeviceModel
{
	/// <summary>
	/// Port thats handles the OscilloscopeGui
	/// </summary>
    [ProvidedService(typeof(IDataAccessServer), typeof(IDataAccessClient))]
    [ProvidedService(typeof(IExtendedBaseSubscriptionServer), typeof(IExtendedBaseSubscriptionClient))]
    // Do not inherit from OscilloscopeGuiPortBase, because OscilloscopeGuiPortBase is the code-behind implementation for the Framework
    [RequiredService("DataSync", typeof(IDataSynchronizationServer))]
    public class OscilloscopeGuiPort : DataAccessServerOnlinePortBase 
    {
        #region Construction

        /// <summary>
        /// Standard constructor 
        /// </summary>
        public OscilloscopeGuiPort() : base(true, new OscilloscopeSession())
        {
        }

        /// <summary>
        /// Lets a derived port supply its own session and dataset lock; the public constructor
        /// passes true and a new OscilloscopeSession.
        /// </summary>
        protected OscilloscopeGuiPort(bool lockDataset, OnlineSessionBase session) : base(lockDataset, session)
        {
        }
        #endregion Construction

        #region Initialization
        protected override void Initialize()
        {
        }

        /// <summary>
        /// Acknowledges the request at once; requiredServices is not read.
        /// </summary>
        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            base.InitializeServicesResponse();
        }

        #endregion Initialization

        /// <summary>
        /// Hides the base property with a view cast to OscilloscopeSessionBase; a session of
        /// another type yields null.
        /// </summary>
        protected OscilloscopeSessionBase SessionDataObjectContainer
        {
            get
            {
                return base.SessionDataObjectContainer as OscilloscopeSessionBase;
            }
        }
        
        
        
        protected override void Sequence_ActivateOnlinePort(SequenceContext context)
        {
		// A null context starts a new run; a disposed one has finished and cannot be resumed.
		if (context == null) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext",
                "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again."
                );
            context.ContextInformation.SequenceFunction = Sequence_ActivateOnlinePort_Proxy_713909F6;
            object[] parameters = new object[]{};
            CoRoutine.ExecuteSequence(context, parameters);
        }
        
        [SequenceImplementationFound]
        private void Sequence_ActivateOnlinePort_Proxy_713909F6(SequenceContext context)
        {
            object[] param = context.SequenceParameters;
            Sequence_ActivateOnlinePort_Impl_713909F6(context);
        }
    
        /// <summary>
        /// Activation never yields, so only position 0 is valid. The pop branch is followed by the
        /// throw for any later position.
        /// </summary>
        private void Sequence_ActivateOnlinePort_Impl_713909F6(SequenceContext context)
        {
            SystemOnlineDeviceModelBase systemOnlineDeviceModelBase;
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
            if (context.ExecutionPosition != 0)
            {
                systemOnlineDeviceModelBase = (SystemOnlineDeviceModelBase)context.PopObject();
            }
            if (context.ExecutionPosition > 0) throw new ExecutionFinishedException();
            
            if(BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
{
	//#CodeGenerator#REGION#Config#"ConfigStart"

//##Config##SYNCSEQUENCESTART

//##Config##ConfigStartTimeStampFileVersion##0
//##Config##ConfigStartTimeStampFileSequenceStart##130.08.2021 14:50

//##Config##GenericScript##ConfigStart##Configuration
systemOnlineDeviceModelBase = MainPort.OnlineDeviceModel as SystemOnlineDeviceModelBase;
// If the main port's model is not a SystemOnlineDeviceModelBase, the as cast passes null to
// Activate.
SessionDataObjectContainer.Activate(systemOnlineDeviceModelBase);

//#CodeGenerator#REGION#Config#"ConfigEnd"
}
			
// The sequence ends within its first call.
context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }
        
        protected override void Sequence_DeactivateOnlinePort(SequenceContext context)
        {
		if (context == null) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext",
                "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again."
                );
            context.ContextInformation.SequenceFunction = Sequence_DeactivateOnlinePort_Proxy_2E4397BB;
            object[] parameters = new object[]{};
            CoRoutine.ExecuteSequence(context, parameters);
        }
        
        [SequenceImplementationFound]
        private void Sequence_DeactivateOnlinePort_Proxy_2E4397BB(SequenceContext context)
        {
            object[] param = context.SequenceParameters;
            Sequence_DeactivateOnlinePort_Impl_2E4397BB(context);
        }
    
        private void Sequence_DeactivateOnlinePort_Impl_2E4397BB(SequenceContext context)
        {
            // Deactivation keeps no locals across its yield, so the position-0 branch has nothing
            // to pop.
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
            if (context.ExecutionPosition != 0)
            {
            }
            // Position 1 resumes after the wait and goes straight to Deactivate. Positions above 1
            // mean the run already finished.
            if (context.ExecutionPosition != 1)
            {
                if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();
                
                if(BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
{
	//#CodeGenerator#REGION#Config#"ConfigStart"

//##Config##SYNCSEQUENCESTART

//##Config##ConfigStartTimeStampFileVersion##0
//##Config##ConfigStartTimeStampFileSequenceStart##130.08.2021 14:50

//##Config##GenericScript##ConfigStart##Configuration
if (SessionDataObjectContainer.Oscilloscope.Recording.CancelRecording.State != ECommandState.Busy)
{
    // A command already Busy is left running instead of being started again. Either way, the
    // sequence then waits for the sequence domain to empty.
    SessionDataObjectContainer.Oscilloscope.Recording.CancelRecording.StartCommand();
}

//##Config##SequenceCall##1##Wait for the command to finish
Sequence_WaitSequenceDomainEmpty(context.NewChild(), SequenceDomain);
context.Yield();
// A true result from WaitForResponse(1) ends this call, and the next entry resumes at position 1.
// Otherwise BreakAfterYield is set and Deactivate runs in the same call.
if (!context.WaitForResponse(1)) context.BreakAfterYield = true; else return;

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
SessionDataObjectContainer.Deactivate();

//#CodeGenerator#REGION#Config#"ConfigEnd"
}
			
// Deactivate is reached only after the wait, so the session is not torn down while the sequence
// domain is still non-empty.
context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }
        
    }
}
