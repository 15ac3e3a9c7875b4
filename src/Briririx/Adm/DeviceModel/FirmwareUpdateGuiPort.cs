/*
 * Runs a firmware update session as an offline port that activates only while the session reports
 * no online sessions. Initialize gives the session the port's resources and starts a forwarder
 * that copies the session's connection state into the port's dataset. It also subscribes to the
 * session's online-session count and creates the mutex shared by activation and deactivation. When
 * the port is activated, and on each change of that count, CheckActivation starts
 * Sequence_Activate if the count is zero and the port is not yet active. Sequence_Activate obtains
 * the dynamic Communication service and hands it, with a timer, to the firmware update manager;
 * Sequence_DeactivateOfflinePort undoes this. The sequences run as resumable steps: at each wait
 * they push their locals onto the context, and ExecutionPosition selects the label to continue
 * from.
 */
using System;
using System.Collections;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Framework;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using BrinoLin.Frameworks.DeviceApplicationModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using Briririx.Adm.DeviceModel.FirmwareUpdate;

namespace Briririx.Adm.DeviceModel
{
    [DynamicRequiredService("Communication", typeof(IDeviceModelCommunicationServer))]
    [RequiredService("DataSync", typeof(IDataSynchronizationServer))]
    [ProvidedService(typeof(IDataAccessServer), typeof(IDataAccessClient))]
    [ProvidedService(typeof(IExtendedBaseSubscriptionServer),
                     typeof(IExtendedBaseSubscriptionClient))]
    public class FirmwareUpdateGuiPort : DataAccessServerOfflinePortBase, ISyncSubscriber
    {
        /// <summary>
        /// Copies every change of the session's connection state into the master connection state,
        /// in one direction only.
        /// </summary>
        public class ConnectionStateForwarder : ISyncSubscriber
        {
            private readonly IDataObjectBase _sessionConnectionState;
            private readonly IDataObjectBase _masterConnectionState;

            /// <summary>
            /// True only while the master value is being written, so a change indication arriving
            /// during that write is ignored rather than forwarded again.
            /// </summary>
            private bool _preventRecursion;

            public ConnectionStateForwarder(IDataObjectBase sessionConnectionState, IDataObjectBase masterConnectionState)
            {
                _sessionConnectionState = sessionConnectionState;
                _masterConnectionState = masterConnectionState;
                // No initial copy is made, so the master value changes only with the next change
                // of the session value.
                _sessionConnectionState.AddListeningSubscriber(this);
            }

            public void ChangedIndication(object sender,
                                          IPublishingReasons reason,
                                          object argument)
            {
                if (!_preventRecursion)
                {
                    var publisher = sender as IDataObjectBase;
                    // The forwarder listens to a single object, so any other sender breaks this
                    // precondition.
                    DbC.Require(this, publisher == _sessionConnectionState, "Invalid sender");

                    _preventRecursion = true;
                    _masterConnectionState.VariantValue = publisher.VariantValue;
                    _preventRecursion = false;
                }
            }
        }

        #region Construction
        /// <summary>
        /// Active constructor to be used for PortManager creation.
        /// </summary>
        protected FirmwareUpdateGuiPort(OfflineSessionBase session)
            : base(true, false, session)
        {
            // Empty Construction
        }

        public FirmwareUpdateGuiPort()
            : base(true,
                   false,
                   new SystemFirmwareUpdateSession("Briririx.Adm.DeviceModel.Firmware",
                                                   "HD2-DM-A_ADVANCED.BIN",
                                                   string.Empty))
        {
        }

        protected override void Initialize()
        {
            FirmwareSession.SetResourceManager(ResourceManager);
            FirmwareSession.SequenceDomain = SequenceDomain;

            // forwardState is not kept in a field; forwarding rests on the subscription registered
            // by its constructor.
            var forwardState = new ConnectionStateForwarder(
                FirmwareSession.CommunicationInformation.ConnectionState,
                Dataset.CommunicationInformation.ConnectionState);

            // With this subscription, ChangedIndication re-checks activation whenever the
            // online-session count changes. Sequence_DeactivateOfflinePort removes the
            // subscription again.
            FirmwareSession.SessionState.NumberOfOnlineSessions.AddListeningSubscriber(this);

            // Both sequences require this mutex to be non-null, so Initialize must run before
            // either of them.
            _activateDeactivateMutex = new CoRoutineMutex(SequenceDomain + ".ActivateDeactivateMutex");
        }

        /// <summary>
        /// (see base class)
        /// </summary>
        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            // Answers at once without waiting for any service; Communication is obtained
            // dynamically during activation and released during deactivation.
            InitializeServicesResponse();
        }

        /// <summary>
        /// If GetDynamicService was called earlier, CommunicationClient
        /// is not available (null).
        /// In this case, we have to wait until the service is set
        /// over SetDynamicService()
        /// </summary>
        protected override IAbstractClient InternalGetServiceClient(
                                string portAliasName, Type requestedService)
        {
            // For the Communication alias with this interface, the client comes from the firmware
            // update manager. All other requests go to the base port.
            if ("Communication" == portAliasName &&
                typeof(IDeviceModelCommunicationServer) == requestedService)
                return FirmwareSession.FirmwareUpdateMgr.GetCommClient();

            return base.InternalGetServiceClient(portAliasName, requestedService);
        }
        #endregion

        #region PortActivation
        protected SystemFirmwareUpdateSession FirmwareSession
        {
            // Null when the container is not a SystemFirmwareUpdateSession, and the members here
            // dereference it without a check.
            get { return SessionDataObjectContainer as SystemFirmwareUpdateSession; }
        }

        /// <summary>
        /// Set at the end of a successful activation and cleared during deactivation. It blocks a
        /// second activation and tells deactivation whether there is anything to undo.
        /// </summary>
        private bool _activated;
        private CoRoutineMutex _activateDeactivateMutex;

        /// <summary>
        /// If the context is null, a new one is created; a disposed context throws. The proxy is
        /// then registered and run through CoRoutine.ExecuteSequence. The other two sequence entry
        /// points follow the same pattern.
        /// </summary>
        protected override void Sequence_ActivateOfflinePort(
            SequenceContext context)
        {
            SequenceFunction sequenceFunction = new SequenceFunction(Sequence_ActivateOfflinePort_Proxy_9BD90748);
            if (context == null) context = new SequenceContext();
            if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequenceFunction;
            object[] parameters = new object[] { };
            CoRoutine.ExecuteSequence(context, parameters);
        }
        // Sequence implementation
        [SequenceImplementationFound]
        private void Sequence_ActivateOfflinePort_Proxy_9BD90748(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_ActivateOfflinePort_Impl_9BD90748(context);
        }
        /// <summary>
        /// A single step that never yields, so any position above 0 means the sequence has already
        /// finished. CheckActivation starts activation with its own new context rather than a child
        /// of this one, so this sequence finishes without waiting for it.
        /// </summary>
        private void Sequence_ActivateOfflinePort_Impl_9BD90748(SequenceContext context)
        {
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Execution;
            if (context.ExecutionPosition > 0)  throw new ExecutionFinishedException();
            if (Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            CheckActivation();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }
        protected override void Sequence_DeactivateOfflinePort(
            SequenceContext context)
        {
            SequenceFunction sequenceFunction = new SequenceFunction(Sequence_DeactivateOfflinePort_Proxy_9563647E);
            if (context == null) context = new SequenceContext();
            if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequenceFunction;
            object[] parameters = new object[] { };
            CoRoutine.ExecuteSequence(context, parameters);
        }
        // Sequence implementation
        [SequenceImplementationFound]
        private void Sequence_DeactivateOfflinePort_Proxy_9563647E(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_DeactivateOfflinePort_Impl_9563647E(context);
        }
        /// <summary>
        /// Position 0 is the start. Positions 1, 2 and 3 resume after the mutex wait, after session
        /// deactivation and after the release of Communication. Whenever WaitForResponse returns
        /// true, the sequence leaves through After_4 and pushes serviceAliasNames, so the next
        /// entry can pop it back.
        /// </summary>
        private void Sequence_DeactivateOfflinePort_Impl_9563647E(SequenceContext context)
        {
            string[] serviceAliasNames=default(string[]);
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Execution;
            if (context.ExecutionPosition != 0) serviceAliasNames =  (string[])context.PopObject();
            if (context.ExecutionPosition == 1)
            {
                goto Except_1;
            }
            if (context.ExecutionPosition == 2)
            {
                goto Except_2;
            }
            if (context.ExecutionPosition == 3)
            {
                goto Except_3;
            }
            if (context.ExecutionPosition > 3)  throw new ExecutionFinishedException();
            if (Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            DbC.RequireParameterNotNull(this, context);
            // Removing the subscription first stops changes of the online-session count from
            // reaching ChangedIndication, so no activation starts while deactivating.
            FirmwareSession.SessionState.NumberOfOnlineSessions.RemoveListeningSubscriber(this);
            DbC.RequireMemberNotNull(this, _activateDeactivateMutex);
            // A false result continues straight to the next step; otherwise the sequence yields
            // and resumes at position 1 once the mutex response arrives.
            if (false == _activateDeactivateMutex.WaitOne(context.RequestIdentifier))
            {
                goto Except_1;
            }
            context.Yield();
            if (context.WaitForResponse(1)) {goto After_4;}
            context.BreakAfterYield = true;
        Except_1:
            if (Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            // A port that was never activated skips straight to releasing the mutex.
            if (false == _activated)
            {
                goto Except_3;
            }
            FirmwareSession.Sequence_Deactivate(context.NewChild());
            context.Yield();
            if (context.WaitForResponse(2)) {goto After_4;}
            context.BreakAfterYield = true;

        Except_2:
            if (Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            // The flag is cleared before the Communication service obtained in Sequence_Activate
            // is released by a child sequence.
            _activated = false;
            SequenceContext childContext = context.NewChild();
            serviceAliasNames=new string[] {"Communication"};base.Sequence_ReleaseDynamicServices(childContext, serviceAliasNames);
            context.Yield();
            if (context.WaitForResponse(3)) {goto After_4;}
            context.BreakAfterYield = true;

        Except_3:
            if (Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            // Every path through this sequence ends here, releasing the mutex taken in the first
            // step.
            _activateDeactivateMutex.ReleaseMutex();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
            return;
        After_4:
            context.PushObject(serviceAliasNames);
        }
        protected void Sequence_Activate(SequenceContext context)
        {
            SequenceFunction sequenceFunction = new SequenceFunction(Sequence_Activate_Proxy_A515EB3F);
            if (context == null) context = new SequenceContext();
            if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequenceFunction;
            object[] parameters = new object[] { };
            CoRoutine.ExecuteSequence(context, parameters);
        }
        // Sequence implementation
        [SequenceImplementationFound]
        private void Sequence_Activate_Proxy_A515EB3F(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_Activate_Impl_A515EB3F(context);
        }
        /// <summary>
        /// Takes the mutex, obtains Communication dynamically, then sets up the manager and
        /// session. Positions 1 and 2 resume after the two waits. The four locals are pushed at
        /// After_3 in declaration order and popped in reverse on re-entry.
        /// </summary>
        private void Sequence_Activate_Impl_A515EB3F(SequenceContext context)
        {
            RequiredServices requiredServices=default(RequiredServices);IDeviceModelCommunicationServer commClient=default(IDeviceModelCommunicationServer);Briririx.Services.Implementation.Communication.AdmFirmwareUpdate.FirmwareUpdateManager firmwareUpdateMgr=default(Briririx.Services.Implementation.Communication.AdmFirmwareUpdate.FirmwareUpdateManager);string[] vServiceAliasNames=default(string[]);
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Execution;
            if (context.ExecutionPosition != 0)
            {
                vServiceAliasNames = (string[])context.PopObject();
                firmwareUpdateMgr = (Briririx.Services.Implementation.Communication.AdmFirmwareUpdate.FirmwareUpdateManager)context.PopObject();
                commClient = (IDeviceModelCommunicationServer)context.PopObject();
                requiredServices = (RequiredServices)context.PopObject();
            }
            if (context.ExecutionPosition == 1)
            {
                goto Except_1;
            }
            if (context.ExecutionPosition == 2)
            {
                goto Except_2;
            }
            if (context.ExecutionPosition > 2)  throw new ExecutionFinishedException();
            if (Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            DbC.RequireParameterNotNull(this, context);
            // Enforces a single activation (CheckActivation starts none once activated).
            DbC.Require(this, false == _activated, "Already activated");
            // The already-activated check above runs before the mutex is taken.
            DbC.RequireMemberNotNull(this, _activateDeactivateMutex);
            if (false == _activateDeactivateMutex.WaitOne(context.RequestIdentifier))
            {
                goto Except_1;
            }
            context.Yield();
            if (context.WaitForResponse(1)) {goto After_3;}
            context.BreakAfterYield = true;
        Except_1:
            if (Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            SequenceContext getDynamicServicesContext = context.NewChild();
            // Requested through a child context; its response is read at position 2.
            vServiceAliasNames = new[] { "Communication" };base.Sequence_GetDynamicServices(getDynamicServicesContext, new ArrayList(vServiceAliasNames));
            context.Yield();
            if (context.WaitForResponse(2)) {goto After_3;}
            context.BreakAfterYield = true;
        Except_2:
            if (Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            // The first response parameter holds the RequiredServices. The as-casts give null if
            // either object has another type.
            DbC.AssertResponseSuccess(this, context, "Getting dynamic services failed"); requiredServices = ((object[])context.ExecutionResult.Result.ResponseParameters)[0] as RequiredServices; commClient = requiredServices.GetService("Communication", typeof(IDeviceModelCommunicationServer)) as IDeviceModelCommunicationServer;firmwareUpdateMgr=FirmwareSession.FirmwareUpdateMgr;

            // The manager receives its communication server and a new timer before the session is
            // activated.
            firmwareUpdateMgr.SetCommServer(commClient);
            firmwareUpdateMgr.SetTimerServer(CreateTimer());
            FirmwareSession.Activate();

            // The mutex is released only after the flag is set and the transaction is finished, so
            // a deactivation waiting on it sees a completed activation.
            _activated = true;
            SessionDataObjectContainer.ToplevelTreenode.TransactionFinished();
            _activateDeactivateMutex.ReleaseMutex();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
            return;
        After_3:
            context.PushObject(requiredServices);
            context.PushObject(commClient);
            context.PushObject(firmwareUpdateMgr);
            context.PushObject(vServiceAliasNames);
        }
        /// <summary>
        /// Only value changes trigger a check. The only publisher this port subscribes to is the
        /// online-session count.
        /// </summary>
        public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
        {
            if (reason.ValueChanged) CheckActivation();
        }

        private void CheckActivation()
        {
            // Activation is only started once no online session is left, so an offline firmware
            // update never runs alongside an online one; a port already activated stays so.
            if (!_activated && FirmwareSession.SessionState.NumberOfOnlineSessions.Value == 0)
                Sequence_Activate(new SequenceContext(SequenceDomain));
        }
        #endregion
    }
}
