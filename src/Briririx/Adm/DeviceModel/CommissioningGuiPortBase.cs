/*
 * Connects a commissioning GUI port to its session data. It supplies a node tag repository client,
 * hands the node tag repository server to the session, adds the node tagging delay to the session
 * init data, and mirrors connect and disconnect events into the session's IsConnected flag.
 * Activation and deactivation run as resumable sequences that save their locals on the
 * SequenceContext across each wait. Activation must complete before deactivation. Activation
 * requests the license, records the result in _expertSystemLicensed and builds one
 * ConfiguredNodesApplyHandler per segment; deactivation releases that license only if it was
 * granted and then disposes those handlers.
 */
using System;
using BrinoLin.Frameworks.DeviceApplicationModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.AbstractService;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Services.Implementation.Application.Licensing.LicensingService;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using System.Diagnostics;
using System.Collections;
using Briririx.Services.Implementation.Application.NodeTagRepositoryService;
using Briririx.Services.Application.NodeTagRepositoryService;
using Briririx.Adm.DeviceModel.DmaStructure.NodeManagement;

namespace Briririx.Adm.DeviceModel
{
    public class CommissioningGuiPortBase : MonitoringGuiPort
    {
        #region Constants

        /// <summary>
        /// Port alias under which InitializeServicesRequest looks up the node tag repository
        /// service.
        /// </summary>
        public const string NIFBusNodeTagRepositoryPortName = "NIFBusNodeTagRepository";

        #endregion

        #region Private Fields

        /// <summary>
        /// Set in InitializeServicesRequest; it is null if the service found under the port name is
        /// not an INodeTagRepositoryServer.
        /// </summary>
        private INodeTagRepositoryServer _NIFBusNodeTagRepositoryServer;

        /// <summary>
        /// Holds one handler per segment of the online device model, indexed like Segment_.
        /// Activation fills it, and deactivation disposes and nulls it slot by slot.
        /// </summary>
        private ConfiguredNodesApplyHandler[] _configuredNodesApplyHandling;

        /// <summary>
        /// Result of the license request made during activation; deactivation releases the license
        /// only when this is true.
        /// </summary>
        private bool _expertSystemLicensed;

        #endregion


        /// <summary>
        /// Uses a locked dataset and a new CommissioningSession. Both constructors subscribe the
        /// same handlers, so IsConnected follows the port state.
        /// </summary>
        public CommissioningGuiPortBase()
            : base(true, new CommissioningSession())
        {
            // register events
            ConnectedIndication += CommissioningGuiPort_ConnectedIndication;
            DisconnectedIndication += CommissioningGuiPort_DisconnectedIndication;
        }

        /// <summary>
        /// Lets derived ports choose the dataset lock flag and supply their own session container.
        /// </summary>
        protected CommissioningGuiPortBase(bool lockDataset, CommissioningSessionBase session)
            : base(lockDataset, session)
        {
            // register events
            ConnectedIndication += CommissioningGuiPort_ConnectedIndication;
            DisconnectedIndication += CommissioningGuiPort_DisconnectedIndication;
        }

        protected new CommissioningSessionBase SessionDataObjectContainer
        {
            // The as cast yields null when the base container is not a CommissioningSessionBase,
            // so every member below that dereferences this property depends on the constructors
            // having passed one.
            get { return base.SessionDataObjectContainer as CommissioningSessionBase; }
        }

        protected override void Initialize()
        {
        }

        /// <summary>
        /// Each request for INodeTagRepositoryServer gets a new NodeTagRepositoryClient; any other
        /// service type is resolved by the base port.
        /// </summary>
        protected override IAbstractClient InternalGetServiceClient(string portAliasName, Type requestedService)
        {
            DbC.RequireParameterNotNull(this, requestedService);

            if (requestedService == typeof(INodeTagRepositoryServer))
                return new NodeTagRepositoryClient();

            return base.InternalGetServiceClient(portAliasName, requestedService);
        }

        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            _NIFBusNodeTagRepositoryServer = requiredServices.GetService(NIFBusNodeTagRepositoryPortName, typeof(INodeTagRepositoryServer)) as INodeTagRepositoryServer;
            // The session's node tag repository receives the same reference, including null when
            // the lookup failed.
            SessionDataObjectContainer.Commissioning.NodeTagRepository.NiFBusNodeTagRepositoryServer = _NIFBusNodeTagRepositoryServer;

            // Completion of the service setup is reported through the base response call, after
            // the server reference has been stored.
            base.InitializeServicesResponse();
        }

        protected override void GetSessionInitData(RequiredServices requiredServices, IDictionary initData)
        {
            // The base entries go in first; IDictionary.Add throws if a key such as
            // NodeTaggingDelay is already present.
            base.GetSessionInitData(requiredServices, initData);

            // Commissioning - timestamps
            initData.Add("NodeTaggingDelay", GetOptionalInt32ConfigAttribute("Commissioning.NodeTaggingDelay", 100));
        }

        /// <summary>
        /// Resumable body of activation. At position 0 it sends the NoBasicLicense operation
        /// license request; if WaitForResponse(1) tells it to suspend, it pushes its four locals
        /// and returns. The resumed call at position 1 pops them, checks the response type, stores
        /// the grant result and builds the per-segment handlers. Any position above 1 throws
        /// ExecutionFinishedException.
        /// </summary>
        private void Sequence_ActivateOnlinePort_Impl_F3E6F1EF(SequenceContext context)
        {
            SystemOnlineDeviceModelBase onlineDeviceModel = null;
            SystemOnlineSessionBase session = null;
            int count = 0;
            SystemOnlineDeviceModelBase sessionOnlineDeviceModel = null;

            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition != 0)
            {
                // The pops run in reverse of the push order below, because the context stores the
                // locals as a stack.
                sessionOnlineDeviceModel = (SystemOnlineDeviceModelBase)context.PopObject();
                count = (int)context.PopObject();
                session = (SystemOnlineSessionBase)context.PopObject();
                onlineDeviceModel = (SystemOnlineDeviceModelBase)context.PopObject();
            }
            if (context.ExecutionPosition != 1)
            {
                if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                MainPort.LicensingServer.GetOperationLicenseRequest(context.RequestIdentifier, "NoBasicLicense");
                context.Yield();
                if (context.WaitForResponse(1))
                {
                    context.PushObject(onlineDeviceModel);
                    context.PushObject(session);
                    context.PushObject(count);
                    context.PushObject(sessionOnlineDeviceModel);
                    return;
                }
                // Reached when no suspension was needed, so the response is handled in this same
                // call.
                context.BreakAfterYield = true;
            }
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            DbC.AssertResponseType(this, context, typeof(LicensingClientData.GetOperationLicenseResponse));
            // A refused license only sets the flag to false; activation still continues and builds
            // the handlers.
            _expertSystemLicensed = context.ExecutionResult.IsSuccessful();

            // The commissioning segment and the snapshot both get the same flag, so they agree on
            // the license state.
            SessionDataObjectContainer.Commissioning.Segment.ExpertSystemLicensed = _expertSystemLicensed;
            SessionDataObjectContainer.Snapshot.ExpertSystemLicensed = _expertSystemLicensed;

            // get DMA segments as online container
            onlineDeviceModel = MainPort.OnlineDeviceModel as SystemOnlineDeviceModelBase;
            session = SessionDataObjectContainer;

            // initialize array of node listeners
            _configuredNodesApplyHandling = new ConfiguredNodesApplyHandler[onlineDeviceModel.Segment_.Length];
            for (count = 0; count < _configuredNodesApplyHandling.Length; ++count)
            {
                DbC.Assert(this, _configuredNodesApplyHandling[count] == null, "_configuredNodesApplyHandling not deleted");
                _configuredNodesApplyHandling[count] = new ConfiguredNodesApplyHandler(
                    SequenceDomain, SessionManager.SessionManager,
                    onlineDeviceModel.Segment_[count], session.Segment_[count],
                    MainPort.SessionExplicitDataObjectCommunicationServer);
            }

            // reinstall parameter listeners depending on topology
            sessionOnlineDeviceModel = MainPort.OnlineDeviceModel as SystemOnlineDeviceModelBase;
            // The model is assigned before Activate, so it is already in place when the container
            // becomes active.
            SessionDataObjectContainer.SystemOnlineDeviceModel = sessionOnlineDeviceModel;

            // active session data object container -> enables dependencies
            SessionDataObjectContainer.Activate();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        [SequenceImplementationFound]
        private void Sequence_ActivateOnlinePort_Proxy_F3E6F1EF(SequenceContext context)
        {
            Sequence_ActivateOnlinePort_Impl_F3E6F1EF(context);
        }

        /// <summary>
        /// Public entry point. A null context starts a fresh run and a disposed one is rejected.
        /// The proxy is then bound as the function that CoRoutine.ExecuteSequence drives, with no
        /// arguments.
        /// </summary>
        protected override void Sequence_ActivateOnlinePort(SequenceContext context)
        {
            SequenceFunction sequenceFunction = new SequenceFunction(Sequence_ActivateOnlinePort_Proxy_F3E6F1EF);
            if (context == null) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequenceFunction;
            CoRoutine.ExecuteSequence(context, new object[0]);
        }

        /// <summary>
        /// Resumable body of deactivation, with resume positions 1 to 3. Licensed trace: position 0
        /// kills commissioning and suspends at 1; position 1 sends the license release and suspends
        /// at 2; position 2 checks the release response, disposes the handlers, deactivates the
        /// session and suspends at 3 until the sequence domain is empty; position 3 only finishes.
        /// Without a license, position 1 skips the release and goes straight to disposal.
        /// </summary>
        private void Sequence_DeactivateOnlinePort_Impl_A6EEF602(SequenceContext context)
        {
            int count = 0;

            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition != 0) count = (int)context.PopObject();

            // Captured once at entry, so when a wait returns without suspending, the same call
            // falls through into the later stages.
            int position = context.ExecutionPosition;
            if (position > 3) throw new ExecutionFinishedException();

            if (position == 0)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                SessionDataObjectContainer.Commissioning.Sequence_KillCommissioning(context.NewChild());
                context.Yield();
                if (context.WaitForResponse(1))
                {
                    context.PushObject(count);
                    return;
                }
                context.BreakAfterYield = true;
            }

            // True when resuming after the release request. It is also set below when the release
            // completed without suspending, so the release response is checked either way.
            bool awaitLicenseRelease = position == 2;
            if (position <= 1)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                if (_expertSystemLicensed)
                {
                    MainPort.LicensingServer.ReleaseOperationLicenseRequest(context.RequestIdentifier, "NoBasicLicense");
                    context.Yield();
                    if (context.WaitForResponse(2))
                    {
                        context.PushObject(count);
                        return;
                    }
                    context.BreakAfterYield = true;
                    awaitLicenseRelease = true;
                }
            }

            if (awaitLicenseRelease)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                DbC.AssertResponseType(this, context, typeof(LicensingClientData.ReleaseOperationLicenseResponse));
            }

            if (position <= 2)
            {
                // Requires a completed activation, because every slot must hold a handler. Each
                // slot is nulled after Dispose, so a later activation starts from empty slots.
                for (count = 0; count < _configuredNodesApplyHandling.Length; ++count)
                {
                    DbC.Assert(this, _configuredNodesApplyHandling[count] != null, "_configuredNodesApplyHandling not initialized");
                    _configuredNodesApplyHandling[count].Dispose();
                    _configuredNodesApplyHandling[count] = null;
                }
                SessionDataObjectContainer.Deactivate();
                // Runs as a child sequence that waits until no sequences remain in this port's
                // SequenceDomain, after the handlers built on that domain have been disposed.
                Sequence_WaitSequenceDomainEmpty(context.NewChild(), SequenceDomain);
                context.Yield();
                if (context.WaitForResponse(3))
                {
                    context.PushObject(count);
                    return;
                }
                context.BreakAfterYield = true;
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        [SequenceImplementationFound]
        private void Sequence_DeactivateOnlinePort_Proxy_A6EEF602(SequenceContext context)
        {
            Sequence_DeactivateOnlinePort_Impl_A6EEF602(context);
        }

        protected override void Sequence_DeactivateOnlinePort(SequenceContext context)
        {
            SequenceFunction sequenceFunction = new SequenceFunction(Sequence_DeactivateOnlinePort_Proxy_A6EEF602);
            if (context == null) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequenceFunction;
            CoRoutine.ExecuteSequence(context, new object[0]);
        }

        #region Private Event Handling

        private void CommissioningGuiPort_ConnectedIndication(object sender, EventArgs e)
        {
            // update commissioning data object container online indicator
            SessionDataObjectContainer.Commissioning.IsConnected.Value = true;
        }

        private void CommissioningGuiPort_DisconnectedIndication(object sender, EventArgs e)
        {
            // update commissioning data object container online indicator
            SessionDataObjectContainer.Commissioning.IsConnected.Value = false;
        }

        #endregion
    }
}
