/*
 * Exposes data access and subscription services for an online session and, through two coroutine
 * sequences, brings per-segment node handling up and down with the port. Activation reads the main
 * port's online device model and this port's session container. It creates one
 * ConfiguredNodesApplyHandler per device-model segment, pairing each with the session segment at
 * the same index, and then activates the session. Deactivation disposes and clears every handler
 * before deactivating the session. The handler array is the only field shared by the two
 * sequences, so activation must run before deactivation, and deactivation before activation runs
 * again.
 */
using System;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using Briririx.Adm.DeviceModel.DmaStructure.NodeManagement;

namespace Briririx.Adm.DeviceModel
{
    /// <summary>
    /// Online port providing data access to the online session.
    /// </summary>
    [ProvidedService(typeof(IDataAccessServer), typeof(IDataAccessClient))]
    [ProvidedService(typeof(IExtendedBaseSubscriptionServer), typeof(IExtendedBaseSubscriptionClient))]
    [RequiredService("DataSync", typeof(IDataSynchronizationServer))]
    public class OnlineGuiPort : DataAccessServerOnlinePortBase
    {
        #region Fields

        /// <summary>
        /// One handler per segment, created on activation and disposed and cleared on deactivation.
        /// </summary>
        ConfiguredNodesApplyHandler[] _configuredNodesApplyHandling = null;

        #endregion

        #region Constructors / Disposal

        /// <summary>
        /// The default constructor locks the dataset and uses a new SystemOnlineSession as the
        /// session container.
        /// </summary>
        public OnlineGuiPort()
            : base(true, new SystemOnlineSession())
        {
        }

        /// <summary>
        /// Lets a derived port choose whether the dataset is locked and which session container the
        /// base uses; the public constructor fixes these to locking and a new SystemOnlineSession.
        /// </summary>
        protected OnlineGuiPort(bool lockDataset, OnlineSessionBase session)
            : base(lockDataset, session)
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// Nothing is set up at this stage; the per-segment handlers are created later, during
        /// activation.
        /// </summary>
        protected override void Initialize()
        {
        }

        /// <summary>
        /// Asynchronous request to initialize services
        ///
        /// </summary>
        /// <param name="requiredServices">Services to be initialized</param>
        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            // No services need setup, so the response is sent at once.
            InitializeServicesResponse();
        }

        /// <summary>
        /// Entry point for activation: it binds the proxy into the context and hands the context to
        /// the coroutine runner, which then calls the body through the proxy.
        /// </summary>
        protected override void Sequence_ActivateOnlinePort(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction sequenceFunction = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_ActivateOnlinePort_Proxy_6A658F08);
            // A null context starts a fresh run with a new context.
            if ((context == null))
            {
                context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
            }
            // A disposed context belongs to a finished run and cannot be restarted.
            if (context.IsDisposed())
            {
                throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            }
            context.ContextInformation.SequenceFunction = sequenceFunction;
            // The sequence takes no parameters, so an empty array is passed.
            object[] sequenceParameters = new object[] { };
            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, sequenceParameters);
        }
        /// <summary>
        /// Marks the proxy as the sequence's implementation; the proxy only forwards the context to
        /// the body.
        /// </summary>
        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound()]
        private void Sequence_ActivateOnlinePort_Proxy_6A658F08(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_ActivateOnlinePort_Impl_6A658F08(context);
        }
        /// <summary>
        /// Body of activation, called by the runner at an execution position; position 0 runs the
        /// whole body in one pass.
        /// </summary>
        private void Sequence_ActivateOnlinePort_Impl_6A658F08(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            // A negative position means the runner has not started the sequence.
            if (context.ExecutionPosition < 0)
            {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            }
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Active;
            // The locals are declared before any position check so they can be restored from the
            // context when the body is resumed.
            SystemOnlineDeviceModelBase deviceModel = default(SystemOnlineDeviceModelBase);
            SystemOnlineSessionBase session = default(SystemOnlineSessionBase);
            int segmentIndex = default(int);
            // This sequence never yields, so the pop branch only matters if it is re-entered; any
            // position above 0 throws.
            if ((context.ExecutionPosition != 0))
            {
                // Values come back in the order segment index, session, device model, so anything
                // that saved them would have to push them in the reverse order.
                segmentIndex = ((int)(context.PopObject()));
                session = ((SystemOnlineSessionBase)(context.PopObject()));
                deviceModel = ((SystemOnlineDeviceModelBase)(context.PopObject()));
            }
            if ((context.ExecutionPosition > 0))
            {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            }
            // Breaks into an attached debugger when the runner's automatic breakpoint handling
            // asks for a stop at this step.
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            // Start body
            deviceModel = (MainPort.OnlineDeviceModel as SystemOnlineDeviceModelBase);
            // The as cast gives null when the container is not a SystemOnlineSessionBase, so the
            // container must be of that type for the loop below to read its segments.
            session = (SessionDataObjectContainer as SystemOnlineSessionBase);
            // The handler array is sized by the device model's segment count, and the session must
            // expose at least as many segments, since both are indexed by the same value.
            _configuredNodesApplyHandling = new ConfiguredNodesApplyHandler[deviceModel.Segment_.Length];
            // The index runs from 0 to Length - 1; with three device-model segments, handlers 0, 1
            // and 2 are built, each paired with the session segment of the same index.
            for (segmentIndex = 0; segmentIndex < _configuredNodesApplyHandling.Length; segmentIndex++)
            {
                // A leftover handler here means deactivation did not run; a second handler would
                // subscribe to the pre-apply event twice.
                DbC.Assert(this, _configuredNodesApplyHandling[segmentIndex] == null, "_configuredNodesApplyHandling not deleted");
                // (the port is activated before the device model is online: the handlers write
                // through the sessions' explicit communication, which takes it online)
                _configuredNodesApplyHandling[segmentIndex] = new ConfiguredNodesApplyHandler(SequenceDomain, SessionManager.SessionManager, deviceModel.Segment_[segmentIndex], session.Segment_[segmentIndex], MainPort.SessionExplicitDataObjectCommunicationServer);
            }
            // The session is activated only after all handlers are subscribed, so no apply can
            // slip past the node write.
            session.Activate();
            // End body
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
            return;
        }
        /// <summary>
        /// Entry point for deactivation, with the same context rules as activation: a null context
        /// is replaced by a new one, and a disposed one throws.
        /// </summary>
        protected override void Sequence_DeactivateOnlinePort(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction sequenceFunction = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_DeactivateOnlinePort_Proxy_BAA9AF5D);
            if ((context == null))
            {
                context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
            }
            if (context.IsDisposed())
            {
                throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            }
            context.ContextInformation.SequenceFunction = sequenceFunction;
            object[] sequenceParameters = new object[] { };
            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, sequenceParameters);
        }
        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound()]
        private void Sequence_DeactivateOnlinePort_Proxy_BAA9AF5D(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_DeactivateOnlinePort_Impl_BAA9AF5D(context);
        }
        /// <summary>
        /// Body of deactivation, again a single step: only position 0 runs, and any higher position
        /// throws.
        /// </summary>
        private void Sequence_DeactivateOnlinePort_Impl_BAA9AF5D(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            if (context.ExecutionPosition < 0)
            {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            }
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Active;
            // The loop counter is the only local here, so it is the one value restored on resume.
            int segmentIndex = default(int);
            if ((context.ExecutionPosition != 0))
            {
                segmentIndex = ((int)(context.PopObject()));
            }
            if ((context.ExecutionPosition > 0))
            {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            }
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            // Start body
            for (segmentIndex = 0; segmentIndex < _configuredNodesApplyHandling.Length; segmentIndex++)
            {
                // Each slot must hold a handler from activation; a null slot means activation did
                // not create one, or deactivation has already run.
                DbC.Assert(this, _configuredNodesApplyHandling[segmentIndex] != null, "_configuredNodesApplyHandling not initialized");
                // Handlers are disposed before the session is deactivated, the mirror of
                // activation, where they are created before the session is activated.
                _configuredNodesApplyHandling[segmentIndex].Dispose();
                // Clearing the slot keeps a disposed handler from being reached again through the
                // array.
                _configuredNodesApplyHandling[segmentIndex] = null;
            }
            (SessionDataObjectContainer as SystemOnlineSessionBase).Deactivate();
            // End body
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
            return;
        }
        #endregion
    }
}
