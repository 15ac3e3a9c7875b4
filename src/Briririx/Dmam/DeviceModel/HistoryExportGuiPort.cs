/*
 * Gives the GUI a history export session and switches it on and off with the online port. The
 * constructor hands a new HistoryExportSession to the base, service setup reports done at once,
 * and the session init data gains a time mode entry. Activation and deactivation each run through
 * three layers: an override binds a proxy to a SequenceContext and starts it, the proxy forwards
 * to the implementation, and the implementation does one step at position 0. Both steps reach the
 * session through SessionDataObjectContainer, so Activate should run before Deactivate.
 */
using System;
using System.Collections.Generic;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using Briririx.Dmam.DeviceModel.Structure;
using System.Collections;
using static Briririx.Services.CommonLibrary.CommonFunctions;
using BrinoLin.Infrastructure.AsynchronousExecution;
using Briririx.Services.History;

namespace Briririx.Dmam.DeviceModel
{
    /// <summary>
    /// Declares the subscription and data access services this port provides for its session, and
    /// the DataSync service it needs under that name.
    /// </summary>
    [ProvidedService(typeof(IExtendedBaseSubscriptionServer), typeof(IExtendedBaseSubscriptionClient))]
    [RequiredService("DataSync", typeof(BrinoLin.Services.Application.DataAccess.DataSynchronizationService.IDataSynchronizationServer))]
    [ProvidedService(typeof(IDataAccessServer), typeof(IDataAccessClient))]
    public class HistoryExportGuiPort : DataAccessServerOnlinePortBase
    {
        /// <summary>
        /// Creates its own history export session as the session container.
        /// </summary>
        public HistoryExportGuiPort()
            : base(true, new HistoryExportSession())
        {
        }

        #region initialize session container
        // Session initialization
        protected override void Initialize()
        {
        }

        /// <summary>
        /// Reports initialization complete right away without calling the base, so no required
        /// services are requested here.
        /// </summary>
        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            InitializeServicesResponse();
        }

        /// <summary>
        /// Adds an explicit None time mode under the enum's full type name as the key; sessions
        /// look the value up by that key.
        /// </summary>
        protected override void GetSessionInitData(RequiredServices requiredServices, IDictionary initData)
        {
            // The base entries are added first, so the time mode entry below joins whatever the
            // base put in.
            base.GetSessionInitData(requiredServices, initData);

            // None is boxed into the dictionary as an object, and readers cast it back to
            // EAdmTime.
            EAdmTime eAdmTime = EAdmTime.None;

            // IDictionary.Add throws if the base already stored an entry under this key, rather
            // than overwriting it.
            initData.Add(typeof(EAdmTime).FullName, eAdmTime);
        }

        #endregion

        #region sequences
        /// <summary>
        /// Hides the base property and casts it to the concrete session type; this yields null when
        /// the container is of another type.
        /// </summary>
        protected HistoryExportSession SessionDataObjectContainer
        {
            get
            {
                return base.SessionDataObjectContainer as HistoryExportSession;
            }
        }

        private void Sequence_ActivateOnlinePort_Impl_2E1B8B18(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            #region GeneratedStarterCode
            // A negative position means the framework has not started this sequence on the
            // context.
            if (context.ExecutionPosition < 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();

            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Running;

            // Nothing is restored at position 0, because this sequence never suspends and so never
            // pushes state.
            if (context.ExecutionPosition == 0)
            {

            }

            // A positive position would be a resume point, but this sequence never yields, so
            // reaching one means it already ran.
            if (context.ExecutionPosition > 0)
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();

            // Stops in an attached debugger when the framework's automatic breakpoint handling
            // asks for it.
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();

            #endregion

            // Only work of the sequence; the generated code around it throws on re-entry with a
            // position other than zero.
            SessionDataObjectContainer.Activate();

            #region GeneratedEndCode
            // If Activate throws, the exception propagates and this line is not reached, so the
            // state stays Running.
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;

            #endregion
        }

        #region Generated Sequence Code

        /// <summary>
        /// The proxy is the function bound to the context; it receives the same context the
        /// framework executes.
        /// </summary>
        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
        private void Sequence_ActivateOnlinePort_Proxy_2E1B8B18(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            object[] args = context.SequenceParameters;
            // Passing the same context lets the implementation read its position and set its state
            // there.
            Sequence_ActivateOnlinePort_Impl_2E1B8B18(context);
        }

        /// <summary>
        /// The framework calls this override; it wraps the proxy in a SequenceFunction and hands
        /// the context to the coroutine runner.
        /// </summary>
        protected override void Sequence_ActivateOnlinePort(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction sequenceFunction = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_ActivateOnlinePort_Proxy_2E1B8B18);

            // A null context starts the sequence on a fresh one.
            if (context == null) context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();

            // A context disposed after an earlier run cannot be reused; the caller must pass a new
            // context or null.
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            // The function is stored on the context before execution, so ExecuteSequence runs this
            // sequence's proxy.
            context.ContextInformation.SequenceFunction = sequenceFunction;

            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context);
        }

        #endregion

        /// <summary>
        /// Same single-step shape as the activation implementation, with Deactivate as its only
        /// work.
        /// </summary>
        private void Sequence_DeactivateOnlinePort_Impl_1D8C526D(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            #region GeneratedStarterCode
            // As in activation, a negative position means the sequence was never started.
            if (context.ExecutionPosition < 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();

            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Running;

            if (context.ExecutionPosition == 0)
            {

            }

            // This sequence never yields either, so any positive position means it already
            // finished.
            if (context.ExecutionPosition > 0)
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();

            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();

            #endregion

            // Closes the history export when the online port is deactivated, pairing with
            // Activate.
            SessionDataObjectContainer.Deactivate();


            #region GeneratedEndCode
            // Not reached if Deactivate throws, so the state then stays Running.
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;

            #endregion
        }

        #region Generated Sequence Code

        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
        private void Sequence_DeactivateOnlinePort_Proxy_1D8C526D(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            object[] args = context.SequenceParameters;
            Sequence_DeactivateOnlinePort_Impl_1D8C526D(context);
        }

        /// <summary>
        /// Same start-up as Sequence_ActivateOnlinePort, bound to the deactivation proxy instead.
        /// </summary>
        protected override void Sequence_DeactivateOnlinePort(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction sequenceFunction = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_DeactivateOnlinePort_Proxy_1D8C526D);

            // A null context again means a fresh context is created for this run.
            if (context == null) context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();

            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            context.ContextInformation.SequenceFunction = sequenceFunction;

            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context);
        }

        #endregion

        #endregion
    }
}
