/*
 * Exposes the device model to an online GUI as a data-access port. The class attributes declare
 * which services it needs and offers, and the constructors hand a lock flag and an online session
 * to DataAccessServerOnlinePortBase. Initialize wires the session's data container in as the
 * reference filter. Activation and deactivation each run as a sequence: the protected override
 * builds or checks a SequenceContext and passes it to CoRoutine.ExecuteSequence with a proxy
 * delegate. The proxy forwards to an Impl method, and that method only moves the context from
 * Running to Finished, with an optional debugger stop in between.
 */
namespace Briririx.ZenraFen.DeviceModel
{
    using BrinoLin.Frameworks.DeviceApplicationModules;
    using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
    using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
    using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
    using BrinoLin.Infrastructure.AsynchronousExecution;
    using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
    using PrireLin.Frameworks.BaseModules;
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.DataAccessServiceProvider;
    using BrinoLin.Services.Application.DataAccess.DataAccessService;
    using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
    using Structure;

    /// <summary>
    /// The DataSync server is requested under that name, while each ProvidedService entry pairs a
    /// server interface with its client interface.
    /// </summary>
    [RequiredService("DataSync", typeof(IDataSynchronizationServer))]
    [ProvidedService(typeof(IExtendedBaseSubscriptionServer), typeof(IExtendedBaseSubscriptionClient))]
    [ProvidedService(typeof(IDataAccessServer), typeof(IDataAccessClient))]
    public class OnlineGuiPort : DataAccessServerOnlinePortBase
    {
        #region Constructors

        /// <summary>
        /// The parameterless form locks the dataset and creates its own SystemOnlineSession; use
        /// the other constructor to pass an existing session or to skip the lock.
        /// </summary>
        public OnlineGuiPort()
            : base(true, new SystemOnlineSession())
        {
        }

        public OnlineGuiPort(bool lockDataset, PrireLin.Frameworks.DataObjects.DefaultTrees.OnlineSessionBase session)
            : base(lockDataset, session)
        {
        }

        #endregion

        #region Overrides DataAccessServerOnlinePortBase

        protected override void Initialize()
        {
            // The cast throws InvalidCastException unless SessionDataObjectContainer implements
            // IDataReferenceFilter.
            this.SessionManager.SetDataReferenceFilter((IDataReferenceFilter)this.SessionDataObjectContainer);
        }

        #endregion

        #region Overrides DataAccessServerOnlinePortBase Sequences

        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            // Answers the service request at once through the base response, so initialization
            // goes on without waiting on anything here.
            base.InitializeServicesResponse();
        }

        protected override void Sequence_ActivateOnlinePort(SequenceContext context)
        {
            // ExecuteSequence later invokes this delegate, so the proxy, not the Impl method, is
            // the entry point of the sequence.
            SequenceFunction sequenceFunction = Sequence_ActivateOnlinePort_Proxy_45656DCD;

            #region Setup SequenceContext

            // A null context starts a fresh run, while a disposed one belongs to a finished run
            // and cannot be reused.
            if (context == null)
                context = new SequenceContext();

            if (context.IsDisposed())
                throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            // Binding the function to the context before execution tells the coroutine runner
            // which body to run; the parameter array stays empty because activation takes no
            // arguments.
            context.ContextInformation.SequenceFunction = sequenceFunction;
            object[] sequenceParameters = {

                                          };

            #endregion

            CoRoutine.ExecuteSequence(context, sequenceParameters);
        }

        private void Sequence_ActivateOnlinePort_Impl_45656DCD(SequenceContext context)
        {
            // A negative position means the runner never started this context, so the body refuses
            // to run.
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            // Only position 0 is accepted because the body has a single step; any larger position
            // is reported as an already finished run.
            if (context.ExecutionPosition > 0)
                throw new ExecutionFinishedException();

            // Stops in an attached debugger only when the coroutine diagnostics report an
            // automatic break for this context.
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                System.Diagnostics.Debugger.Break();

            // Marking the context Finished ends the sequence; no other state changes between
            // Running and Finished.
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        [SequenceImplementationFound]
        private void Sequence_ActivateOnlinePort_Proxy_45656DCD(SequenceContext context)
        {
            object[] sequenceParameters = context.SequenceParameters;
            Sequence_ActivateOnlinePort_Impl_45656DCD(context);
        }
        /// <summary>
        /// Deactivation follows the same setup, proxy and Impl steps as activation, using its own
        /// delegate.
        /// </summary>
        protected override void Sequence_DeactivateOnlinePort(SequenceContext context)
        {
            SequenceFunction sequenceFunction = Sequence_DeactivateOnlinePort_Proxy_96AE7949;

            #region Setup SequenceContext

            if (context == null)
                context = new SequenceContext();

            if (context.IsDisposed())
                throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            context.ContextInformation.SequenceFunction = sequenceFunction;
            object[] sequenceParameters = {

                                          };

            #endregion

            CoRoutine.ExecuteSequence(context, sequenceParameters);
        }

        private void Sequence_DeactivateOnlinePort_Impl_96AE7949(SequenceContext context)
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

        [SequenceImplementationFound]
        private void Sequence_DeactivateOnlinePort_Proxy_96AE7949(SequenceContext context)
        {
            object[] sequenceParameters = context.SequenceParameters;
            Sequence_DeactivateOnlinePort_Impl_96AE7949(context);
        }

        #endregion
    }
}
