/*
 * This dynamic port offers the snapshot location service. Initialize creates one server bound to
 * the main port, and each request for ISnapshotLocationServer hands the caller to that server and
 * returns it. Service setup reports completion at once without using any required service.
 * Activation and deactivation run as coroutine sequences whose bodies only move the context from
 * Running to Finished, after checks that the sequence has started and has not already run.
 */
using System;
using PrireLin.Frameworks.BaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using Briririx.Alvatec.DeviceModel.ProvidedServices;
using Briririx.Services.Application.SnapshotLocationService;
using BrinoLin.Services.AbstractService;

namespace Briririx.Alvatec.DeviceModel
{
    [ProvidedService(typeof(ISnapshotLocationServer), typeof(ISnapshotLocationClient))]
    public class SnapshotLocationPort : DeviceModelDynamicPortBase
    {
        public SnapshotLocationPort() : base(false) { }

        /// <summary>
        /// This single server is shared by every client. GetService dereferences it, so Initialize
        /// must run before any service request.
        /// </summary>
        private SnapshotLocationServer _snapshotLocationServer;

        protected override void Initialize()
        {
            // If MainPort is not a StaticMainPort, the cast yields null and that null is handed to
            // the server.
            _snapshotLocationServer = new SnapshotLocationServer(this.MainPort as StaticMainPort);
        }

        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            // The response is sent inside the request call itself, so setup completes without
            // waiting on anything.
            this.InitializeServicesResponse();
        }

        public override IAbstractServer GetService(Type serviceName, IAbstractClient client)
        {
            if (serviceName == typeof(ISnapshotLocationServer))
            {
                // Every caller gets the same server instance, and the current caller is passed to
                // SetClient just before the server is returned.
                _snapshotLocationServer.SetClient(client as ISnapshotLocationClient);
                return _snapshotLocationServer;
            }
            return base.GetService(serviceName, client);
        }

        #region INSERT

        #region Sequence_ActivatePort

        /// <summary>
        /// A null context starts a new run with a fresh context, while a disposed context throws.
        /// The proxy is stored as the sequence function, and CoRoutine.ExecuteSequence runs it with
        /// an empty parameter array.
        /// </summary>
        protected override void Sequence_ActivatePort(SequenceContext context) {
            Coroutine_Sequence_ActivatePort GeneratedCode = new Coroutine_Sequence_ActivatePort(this);
            if (context == null)
                context = new SequenceContext();
            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = new SequenceFunction(GeneratedCode.ProxySequence_ActivatePort);
            object[] parameters = new object[] {
                    
                };
                    CoRoutine.ExecuteSequence(context, parameters);
        }

        #region Coroutine_

        /// <summary>
        /// This wrapper exposes the activation body as the target of the SequenceFunction delegate.
        /// </summary>
        class Coroutine_Sequence_ActivatePort
        {
            public Coroutine_Sequence_ActivatePort(SnapshotLocationPort owner) { this._owner = owner; }
            private SnapshotLocationPort _owner;

            /// <summary>
            /// The attribute marks this method as the entry the coroutine runner calls, and it
            /// forwards the context to the body.
            /// </summary>
            [SequenceImplementationFound]
            public void ProxySequence_ActivatePort(SequenceContext context)
            {
                object[] parameters = context.SequenceParameters;
                Sequence_ActivatePort(context);
            }

            private void Sequence_ActivatePort(SequenceContext context)
            {
                // A position below zero means the sequence was never started, and a position above
                // zero means its single step has already run, so the body completes at most once
                // per context.
                if (context.ExecutionPosition < 0)
                    throw new ExecutionNotStartedException();
                context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
                if (context.ExecutionPosition > 0)
                    throw new ExecutionFinishedException();
                // This breaks into the debugger when the diagnostic automatic-breakpoint check
                // requests it at this step.
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    System.Diagnostics.Debugger.Break();
                // No work happens between the checks and this point, so the sequence finishes
                // immediately.
                context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
            }
        }

		#endregion

		#endregion
		#region Sequence_DeactivatePort

		/// <summary>
		/// This follows the same pattern as activation, with the deactivation proxy stored as the
		/// sequence function.
		/// </summary>
		protected override void Sequence_DeactivatePort(SequenceContext context) {
            Coroutine_Sequence_DeactivatePort GeneratedCode = new Coroutine_Sequence_DeactivatePort(this);
            if (context == null)
                context = new SequenceContext();
            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = new SequenceFunction(GeneratedCode.ProxySequence_DeactivatePort);
            object[] parameters = new object[] {
                    
                };
                    CoRoutine.ExecuteSequence(context, parameters);
        }

        #region Coroutine_

        class Coroutine_Sequence_DeactivatePort
        {
            public Coroutine_Sequence_DeactivatePort(SnapshotLocationPort owner) { this._owner = owner; }
            private SnapshotLocationPort _owner;

            [SequenceImplementationFound]
            public void ProxySequence_DeactivatePort(SequenceContext context)
            {
                object[] parameters = context.SequenceParameters;
                Sequence_DeactivatePort(context);
            }

            /// <summary>
            /// The state checks are identical to activation: one pass per context, Running then
            /// Finished.
            /// </summary>
            private void Sequence_DeactivatePort(SequenceContext context)
            {
                if (context.ExecutionPosition < 0)
                    throw new ExecutionNotStartedException();
                context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
                if (context.ExecutionPosition > 0)
                    throw new ExecutionFinishedException();
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    System.Diagnostics.Debugger.Break();
                context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
            }
        }

		#endregion

		#endregion


		#endregion

	}
}
