/*
 * Runs the offline data-access port of this device model. The attributes declare the services it
 * offers and the one it needs. The constructor hands the base port its own new
 * SystemOfflineSession, and Initialize attaches the session's data container to the session
 * manager as its reference filter. Service setup answers at once. Activating and deactivating the
 * port are coroutine sequences built the same way: the overriding entry method prepares a
 * SequenceContext whose delegate points at a proxy, starts CoRoutine.ExecuteSequence, and the
 * proxy runs a one-step body that only moves the context's state from Running to Finished.
 */
namespace Briririx.ZenraFen.DeviceModel {
    using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
    using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
    using PrireLin.Frameworks.BaseModules;
    using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
    using PrireLin.Frameworks.DataObjects;
    
    
    /// <summary>
    /// The first and third attributes each pair a server interface with its client interface as
    /// services this module offers; the middle one names a required synchronization service under
    /// the key "DataSync".
    /// </summary>
    [BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes.ProvidedServiceAttribute(typeof(BrinoLin.Services.Application.DataAccess.DataAccessService.IDataAccessServer), typeof(BrinoLin.Services.Application.DataAccess.DataAccessService.IDataAccessClient))]
    [BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes.RequiredServiceAttribute("DataSync", typeof(BrinoLin.Services.Application.DataAccess.DataSynchronizationService.IDataSynchronizationServer))]
    [BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes.ProvidedServiceAttribute(typeof(PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService.IExtendedBaseSubscriptionServer), typeof(PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService.IExtendedBaseSubscriptionClient))]
    public class OfflineGuiPort : PrireLin.Frameworks.BaseModules.DataAccessServerOfflinePortBase {
        
        /// <summary>
        /// DataAccessServerOfflinePortBase interprets the true flag and the session object; each
        /// port instance gets its own freshly created SystemOfflineSession.
        /// </summary>
        public OfflineGuiPort() : 
                base(true, new Briririx.ZenraFen.DeviceModel.Structure.SystemOfflineSession()) {
        }
        
        /// <summary>
        /// SessionManager and SessionDataObjectContainer are inherited from the base port; this
        /// call makes the session data container the filter for data references.
        /// </summary>
        protected override void Initialize() {
            this.SessionManager.SetDataReferenceFilter(this.SessionDataObjectContainer);
        }
        
        /// <summary>
        /// Replies at once without reading requiredServices, so service initialization for this
        /// port completes inside the request call itself.
        /// </summary>
        protected override void InitializeServicesRequest(BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.RequiredServices requiredServices) {
            this.InitializeServicesResponse();
        }

        /// <summary>
        /// One-step sequence body, where only execution position 0 is accepted. A negative position
        /// throws ExecutionNotStartedException, and a positive one throws
        /// ExecutionFinishedException because there is no later step to resume. A run at position 0
        /// sets Running and then Finished in the same call.
        /// </summary>
        private void Sequence_ActivateOfflinePort_Impl_0A2140B1(
                    BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context) {
            if ((context.ExecutionPosition < 0)) {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            }
            // Running is set before the position check below, so a call that throws
            // ExecutionFinishedException leaves the state at Running.
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Running;
            if ((context.ExecutionPosition > 0)) {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            }
            // When the automatic-breakpoint check returns true for this context, the attached
            // debugger stops here, before the state becomes Finished.
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) {
                System.Diagnostics.Debugger.Break();
            }
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
        }
        
        /// <summary>
        /// Target of the SequenceFunction delegate built in Sequence_ActivateOfflinePort. It
        /// carries the SequenceImplementationFound marker and forwards the same context to the
        /// body.
        /// </summary>
        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound()]
        private void Sequence_ActivateOfflinePort_Proxy_0A2140B1(
                    BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context) {
            object[] executionParameters = context.SequenceParameters;
            this.Sequence_ActivateOfflinePort_Impl_0A2140B1(context);
        }

        /// <summary>
        /// Starts the activation sequence. A null context is replaced by a new one, and a disposed
        /// context is rejected because a finished sequence cannot be restarted on it. The delegate
        /// is stored in ContextInformation before ExecuteSequence runs, and the sequence gets an
        /// empty parameter array.
        /// </summary>
        protected override void Sequence_ActivateOfflinePort(
                    BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context) {
            BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction sequenceFunction = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(this.Sequence_ActivateOfflinePort_Proxy_0A2140B1);
            
            if ((context == null)) {
                context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
            }
            if (context.IsDisposed()) {
                throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            }
            context.ContextInformation.SequenceFunction = sequenceFunction;
            object[] parameters = new object[0];
            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, parameters);
        }

        /// <summary>
        /// Deactivation body with the same position checks and state changes as the activation
        /// body: only position 0 runs, and it ends in Finished.
        /// </summary>
        private void Sequence_DeactivateOfflinePort_Impl_3634FEC3(
                    BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context) {
            if ((context.ExecutionPosition < 0)) {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            }
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Running;
            if ((context.ExecutionPosition > 0)) {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            }
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) {
                System.Diagnostics.Debugger.Break();
            }
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
        }
        
        /// <summary>
        /// Delegate target for Sequence_DeactivateOfflinePort, forwarding the context to the
        /// deactivation body.
        /// </summary>
        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound()]
        private void Sequence_DeactivateOfflinePort_Proxy_3634FEC3(
                    BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context) {
            object[] executionParameters = context.SequenceParameters;
            this.Sequence_DeactivateOfflinePort_Impl_3634FEC3(context);
        }
        
        /// <summary>
        /// Starts the deactivation sequence with the same null, disposed and empty-parameter
        /// handling as Sequence_ActivateOfflinePort.
        /// </summary>
        protected override void Sequence_DeactivateOfflinePort(
                    BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context) {
            BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction sequenceFunction = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(this.Sequence_DeactivateOfflinePort_Proxy_3634FEC3);
            
            if ((context == null)) {
                context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
            }
            if (context.IsDisposed()) {
                throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            }
            context.ContextInformation.SequenceFunction = sequenceFunction;
            object[] parameters = new object[0];
            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, parameters);
        }
    }
}
