/*
 * Exposes an online diagnostics port whose session object is a DiagnosticsSession, created in the
 * constructor and handed to the base class. During service initialization the session receives the
 * device model's topology tree and the FcdParent server, and the port can build AlvatecComm and
 * FcdParent clients on request. Activation and deactivation each run as a one-step coroutine
 * sequence. The public override prepares a SequenceContext and points it at a proxy, and the proxy
 * forwards to an implementation. The implementation starts or stops the session and adds or
 * removes this port as a subscriber to the dataset's AlvatecConfigDifferent value, which
 * ChangedIndication then copies into the session's own AlvatecConfigDifferent.
 */
using System;

using CoDIA;
using BrinoLin.Frameworks.DeviceApplicationModules;
using BrinoLin.Services.Implementation;
using BrinoLin.Services.AbstractService;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Application.DataAccess;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;

using Briririx.Alvatec.DeviceModel.Structure;
using Briririx.Services.Communication.AlvatecCommunicationService;
using Briririx.Services.Implementation.Communication.AlvatecCommunicationService;
using Briririx.Services.Application.Topology;
using Briririx.Services.Implementation.Application.Topology;

namespace Briririx.Alvatec.DeviceModel
{
    /// <summary>
    /// Declares the data-access and extended subscription services this port provides. It also
    /// declares a mandatory DataSync server and an optional FcdParent server, which
    /// InitializeServicesRequest fetches under the name "FcdParentService".
    /// </summary>
    [ProvidedService(typeof (IDataAccessServer), typeof (IDataAccessClient))]
    [ProvidedService(typeof(IExtendedBaseSubscriptionServer), typeof(IExtendedBaseSubscriptionClient))]
    [RequiredService("DataSync", typeof(IDataSynchronizationServer))]
    [OptionallyRequiredService("FcdParentService", typeof(IFcdParentServer))]
    public class DiagnosticsGuiPort : DataAccessServerOnlinePortBase, ISyncSubscriber
    {
        /// <summary>
        /// CoDIA should manage objects of the DiagnosticsSession class for this online port
        /// </summary>
        readonly DiagnosticsSession _session;

        /// <summary>
        /// The DiagnosticsSession built here becomes the base class's session container, and the
        /// typed SessionDataObjectContainer property below reads it back.
        /// </summary>
        public DiagnosticsGuiPort()
            : base(true, new DiagnosticsSession())        
        {
            // Caches the typed session once, so the activation, deactivation and change-indication
            // paths use it without repeating the cast.
            _session = SessionDataObjectContainer;
        }

        #region Initialization
        protected override void Initialize()
        {
        }

        /// <summary>
        /// Gives the session the topology tree and the FcdParent server, then reports completion
        /// through InitializeServicesResponse. Both setter calls happen before that response.
        /// </summary>
        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            // Get the required services.
            IFcdParentServer fcdParent = requiredServices.GetService("FcdParentService", typeof(IFcdParentServer), true) 
                as IFcdParentServer;

            // Also set the topology tree of the device model.
            SessionDataObjectContainer.SetDeviceModelTopology((Dataset as AlvatecOfflineDeviceModel).Topology.Tree);

            // Because of the 'as' cast, fcdParent is null when the returned service is not an
            // IFcdParentServer, and that value is passed on unchanged.
            SessionDataObjectContainer.SetFcdParentServer(fcdParent);

            InitializeServicesResponse();
        }

        /// <summary>
        /// Maps a client port name and requested interface to a new client object. A pair that
        /// matches neither branch, for example "AlvatecCommService" with a different interface,
        /// falls through to the base implementation.
        /// </summary>
        protected override BrinoLin.Services.AbstractService.IAbstractClient InternalGetServiceClient(string ClientPortName, Type RequestedService)
        {
            if (ClientPortName == "AlvatecCommService")
            {
                if (RequestedService == typeof(IAlvatecCommServer))
                    return new AlvatecCommClient();
            }
            else if (ClientPortName == "FcdParentService")
            {
                if (RequestedService == typeof(IFcdParentServer))
                    return new FcdParentClient();
            }

            return base.InternalGetServiceClient(ClientPortName, RequestedService);
        }
        #endregion

        /// <summary>
        /// Entry point for activation. A null context is replaced with a fresh one and a disposed
        /// one is rejected. The proxy is then registered as the function that
        /// CoRoutine.ExecuteSequence runs with an empty parameter list.
        /// </summary>
        protected override void Sequence_ActivateOnlinePort(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction sequence_ActivateSD = Sequence_ActivateOnlinePort_Proxy_9752F97E;
            if (context == null)
            {
                context = new SequenceContext();
            }
            if (context.IsDisposed())
            {
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            }
            context.ContextInformation.SequenceFunction = sequence_ActivateSD;
            object[] parameters = new object[]
    {
    };
            CoRoutine.ExecuteSequence(context, parameters);
        }

        /// <summary>
        /// Marked with SequenceImplementationFound and reached through the SequenceContext. It only
        /// forwards the context to the implementation.
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_ActivateOnlinePort_Proxy_9752F97E(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            object[] arguments = context.SequenceParameters;
            Sequence_ActivateOnlinePort_Impl_9752F97E(context);
        }

        private void Sequence_ActivateOnlinePort_Impl_9752F97E(SequenceContext context)
        {
            // Only ExecutionPosition 0 reaches the body. A negative position throws
            // ExecutionNotStartedException and any positive one throws ExecutionFinishedException,
            // so the sequence has a single step.
            if (context.ExecutionPosition < 0)
            {
                throw new ExecutionNotStartedException();
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.RUNNING;
// sequence
            if (context.ExecutionPosition != 0)
            {
            }
            if (context.ExecutionPosition > 0)
            {
                throw new ExecutionFinishedException();
            }
            // Breaks into an attached debugger when the coroutine diagnostics report an automatic
            // breakpoint for this context.
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                System.Diagnostics.Debugger.Break();

            // Start the communication request in the session
            _session.Activate();

            // Set up listener so that AlvatecConfigDifferent can change when data in the DeviceModel DataLink tags changes
            // Initial value update must be synchronised.
            (Dataset as AlvatecOfflineDeviceModel).AlvatecConfigDifferent.AddListeningSubscriberFireUpdate(this);

            context.ExecutionState = SequenceContext.SequenceExecutionState.FINISH_SUSPENDED;
        }


        /// <summary>
        /// Mirrors Sequence_ActivateOnlinePort, but registers the deactivation proxy as the
        /// sequence function.
        /// </summary>
        protected override void Sequence_DeactivateOnlinePort(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction sequence_DeactivateSD = Sequence_DeactivateOnlinePort_Proxy_B1790C02;
            if (context == null)
            {
                context = new SequenceContext();
            }
            if (context.IsDisposed())
            {
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            }
            context.ContextInformation.SequenceFunction = sequence_DeactivateSD;
            object[] parameters = new object[]
    {
    };
            CoRoutine.ExecuteSequence(context, parameters);
        }

        [SequenceImplementationFound]
        private void Sequence_DeactivateOnlinePort_Proxy_B1790C02(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            object[] arguments = context.SequenceParameters;
            Sequence_DeactivateOnlinePort_Impl_B1790C02(context);
        }

        /// <summary>
        /// Uses the same position checks as the activation implementation. The body undoes
        /// activation in reverse order, removing the subscription before calling Deactivate, so the
        /// session is no longer subscribed when it is stopped.
        /// </summary>
        private void Sequence_DeactivateOnlinePort_Impl_B1790C02(SequenceContext context)
        {
            if (context.ExecutionPosition < 0)
            {
                throw new ExecutionNotStartedException();
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.RUNNING;
// sequence
            if (context.ExecutionPosition != 0)
            {
            }
            if (context.ExecutionPosition > 0)
            {
                throw new ExecutionFinishedException();
            }
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                System.Diagnostics.Debugger.Break();

            // Remove listeners that were added during activation
            (Dataset as AlvatecOfflineDeviceModel).AlvatecConfigDifferent.RemoveListeningSubscriber(this);

            // Stop the communication request in the session
            _session.Deactivate();

            context.ExecutionState = SequenceContext.SequenceExecutionState.FINISH_SUSPENDED;
        }

        /// <summary>
        /// Hides the base property with a typed view. The 'as' cast would yield null for any other
        /// container type, but the constructor always supplies a DiagnosticsSession.
        /// </summary>
        protected DiagnosticsSession SessionDataObjectContainer
        {
            get { return base.SessionDataObjectContainer as DiagnosticsSession; }
        }

        #region ISyncSubscriber Members

        // Note that we listen to the AlvatecConfigDifferent, but the change indication will include
        // the changes to the config that are derived from (download) commands and (upload) responses
        public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
        {
            // We're only interested in value change reasons
            if (reason.ValueChanged)
            {
                // update the value to the (new) value already set on the dataset
                _session.AlvatecConfigDifferent.Value = (sender as GenericEnumDataObject<PrireLin.DataTypes.EBooleanThreeState>).Value;
            }
        }

        #endregion
    }
}
