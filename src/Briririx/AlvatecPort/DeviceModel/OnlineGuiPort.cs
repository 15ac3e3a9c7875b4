/*
 * Provides the online port for the Alvatec device model. It offers the data-access and
 * extended-subscription server and client pairs and requires a data-synchronization server
 * registered under the name DataSync. At construction the base receives a new online session, and
 * service setup completes at once without reading the required services. Activation and
 * deactivation each run through a three-level chain: the override stores a delegate to the proxy
 * on a sequence context and starts a coroutine, the proxy calls the step body, and the body checks
 * the execution position and moves the context from Active back to Ready.
 */
namespace Briririx.AlvatecPort.DeviceModel {
    using System;
    using System.Diagnostics;
    using CoDIA;
    using BrinoLin.BasicDataTypes;
    using BrinoLin.Frameworks.DeviceApplicationModules;
    using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
    using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
    using BrinoLin.Infrastructure.AsynchronousExecution;
    using BrinoLin.Infrastructure.DesignByContract;
	using BrinoLin.Services.Application.DataAccess.DataAccessService;
    using PrireLin.Frameworks.BaseModules;
    using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
	
    /// <summary>
    /// Declares the two interface pairs this port offers and the data-synchronization server it
    /// needs under the name DataSync.
    /// </summary>
    [ProvidedService(typeof(IDataAccessServer), typeof(IDataAccessClient))]
    [ProvidedService(typeof(IExtendedBaseSubscriptionServer), typeof(IExtendedBaseSubscriptionClient))]
    [RequiredService("DataSync", typeof(BrinoLin.Services.Application.DataAccess.DataSynchronizationService.IDataSynchronizationServer))]

    public class OnlineGuiPort : DataAccessServerOnlinePortBase
    {		
        /// <summary>
        /// Passes true and a fresh AlvatecPortOnlineSession to the base, so each port instance gets
        /// its own session object.
        /// </summary>
        public OnlineGuiPort() : base(true, new Briririx.AlvatecPort.DeviceModel.AlvatecPortOnlineSession())
		{		 
        }
        protected override void Initialize()
        {	
        }
	    protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            // Reports initialization as complete straight away; requiredServices is not read, so
            // nothing is taken from DataSync here.
            InitializeServicesResponse();
        }
        #region SequenceActivateOnlinePort Definition
		
        /// <summary>
        /// One-step body of the activate sequence, and position 0 is the only position it accepts:
        /// a negative position throws "not started" and a positive one throws "finished".
        /// </summary>
        private void Sequence_ActivateOnlinePort_Impl_D23E8C7C(SequenceContext context)
        {
			if (context.ExecutionPosition < 0)
			    throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
			// State is Active while the step runs and goes back to Ready at the end of the step.
			context.ExecutionState = SequenceContext.SequenceExecutionState.Active;
			
			if (context.ExecutionPosition > 0)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
			// Stops in the debugger when the automatic-breakpoint check returns true for this
			// context.
			if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				System.Diagnostics.Debugger.Break();
			
			context.ExecutionState = SequenceContext.SequenceExecutionState.Ready;
        }
        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFoundAttribute()]
        private void Sequence_ActivateOnlinePort_Proxy_D23E8C7C(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
			
			// Hands the context straight to the body, because this sequence takes no parameters.
			Sequence_ActivateOnlinePort_Impl_D23E8C7C(context);
			return;
        }

        protected  override  void Sequence_ActivateOnlinePort(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
			// The delegate points at the proxy rather than the body, so the coroutine goes through
			// the proxy's parameter handling.
			BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction impl = Sequence_ActivateOnlinePort_Proxy_D23E8C7C;
			
            // A null context is replaced with a new one, so callers can start the sequence without
            // supplying one, but a disposed context is rejected rather than reused.
            if (context == null) context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
            if (context.IsDisposed())throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            // The function has to be set on the context before ExecuteSequence, since the
            // coroutine reaches the step only through this context.
            context.ContextInformation.SequenceFunction = impl;

            // An empty array matches the body, which uses no parameters.
            object[] parameters = new object[]{};

            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, parameters);
            return;
        }
        #endregion
        #region SequenceDeactivateOnlinePort Definition
		
        /// <summary>
        /// Same one-step pattern as activation, with the same position checks and the same
        /// Active-to-Ready state change.
        /// </summary>
        private void Sequence_DeactivateOnlinePort_Impl_C7F5EBBE(SequenceContext context)
        {
			if (context.ExecutionPosition < 0)
			    throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Active;
			
			if (context.ExecutionPosition > 0)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
			if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				System.Diagnostics.Debugger.Break();
			
			context.ExecutionState = SequenceContext.SequenceExecutionState.Ready;
        }
        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFoundAttribute()]
        private void Sequence_DeactivateOnlinePort_Proxy_C7F5EBBE(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
			
			Sequence_DeactivateOnlinePort_Impl_C7F5EBBE(context);
			return;
        }

        protected  override  void Sequence_DeactivateOnlinePort(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
			// Built the same way as the activate override, with the delegate pointing at the
			// deactivate proxy.
			BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction impl = Sequence_DeactivateOnlinePort_Proxy_C7F5EBBE;
			
            if (context == null) context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
            if (context.IsDisposed())throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            context.ContextInformation.SequenceFunction = impl;

            object[] parameters = new object[]{};

            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, parameters);
            return;
        }
        #endregion
    }
}
