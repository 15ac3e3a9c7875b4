/*
 * Runs the offline data access port for a PRM-based ALVATEC session: it creates the
 * AlvatecForPrmOfflineSession, hooks the session manager's apply and revert events, and hands the
 * ALVATEC communication server to the session. When the port is activated, it subscribes to the
 * session's check command and starts it. ChangedIndication then reacts in two ways. A PrmId change
 * is copied into the device model, and the address data the model derives from it is copied back
 * into the session. A successful check starts a gateway list update. After every apply, the check
 * command is started again if it is ready.
 */
using System;
using System.Collections.Generic;
using BrinoLin.Infrastructure.AsynchronousExecution;

using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DataAccessServiceProvider;
using PrireLin.Frameworks.DataObjects.Framework;

using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;

using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;

using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using Briririx.Services.Communication.AlvatecCommunicationService;
using Briririx.Services.Implementation.Communication.AlvatecCommunicationService;
using System.Diagnostics;

namespace Briririx.AlvatecForPrm.DeviceModel
{
    /// <summary>
    /// GUI Port for PRM based ALVATEC reader.
    /// </summary>
    [ProvidedService(typeof(IDataAccessServer), typeof(IDataAccessClient))]
    [RequiredService("AlvatecCommService", typeof(IAlvatecCommServer))]
    [RequiredService("DataSync", typeof(IDataSynchronizationServer))]
    [ProvidedService(typeof(IExtendedBaseSubscriptionServer), typeof(IExtendedBaseSubscriptionClient))]
    public class OfflineGuiPort : DataAccessServerOfflinePortBase, ISyncSubscriber
    {
        /// <summary>
        /// Typed view of the session container given to the base constructor. Initialize,
        /// ChangedIndication and the sequences all reach the session through this field.
        /// </summary>
        AlvatecForPrmOfflineSession _session;

        public OfflineGuiPort()
            : base(true, new AlvatecForPrmOfflineSession())
        {
            // The 'as' cast yields null if the base exposes a different object, and every later
            // use of _session would then throw. It must be set before Initialize binds the
            // session's handlers through it.
            _session = this.SessionDataObjectContainer as AlvatecForPrmOfflineSession;
        }

        protected override void Initialize()
        {
            // PreApplyEventHandler is empty. PostRevertEventHandler sets the session's
            // DiagnosticGatewayList_ to an empty array and then back to its previous value, so
            // anything depending on it recomputes after a revert.
            this.SessionManager.SessionManager.PreApplyEvent += new DataObjectSessionEventDelegate(_session.PreApplyEventHandler);
            this.SessionManager.SessionManager.PostRevertEvent += new DataObjectSessionEventDelegate(_session.PostRevertEventHandler);

            // Each successful apply leads to SessionManager_ApplyEvent, which restarts the check
            // command.
            this.SessionManager.SessionManager.PostApplyEvent += new DataObjectSessionEventDelegate(SessionManager_ApplyEvent);
        }

        protected override void GetSessionInitData(RequiredServices requiredServices, System.Collections.IDictionary initData)
        {
            // The base fills its own entries first. If it had already added an
            // "AlvatecCommService" key, IDictionary.Add below would throw on the duplicate. The
            // 'as' cast stores null if the returned service is not an IAlvatecCommServer.
            base.GetSessionInitData(requiredServices, initData);

            // link ALVATEC Com server
            IAlvatecCommServer alvatecComService = requiredServices.GetService("AlvatecCommService", typeof(IAlvatecCommServer)) as IAlvatecCommServer;
            // Passes the communication server to the session under the key "AlvatecCommService", which
            // the session's data objects look up.
            initData.Add("AlvatecCommService", alvatecComService);
        }

        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            // Answers the request at once without waiting on any service. The PrmId subscription
            // is added after the response.
            this.InitializeServicesResponse();
            // A PrmId written to the session goes to the device model at once (see ChangedIndication).
            (this.SessionDataObjectContainer as AlvatecForPrmOfflineSession).PrmId.AddListeningSubscriber(this);
        }

        /// <summary>
        /// Create client (proxy) objects.
        /// </summary>
        protected override IAbstractClient InternalGetServiceClient(string ClientPortName, Type RequestedService)
        {
            // Both the port name and the service type must match; "DataSync" and any other pair
            // fall through to the base.
            if (ClientPortName == "AlvatecCommService" && RequestedService == typeof(IAlvatecCommServer))
                return new AlvatecCommClient();
            else
                return base.InternalGetServiceClient(ClientPortName, RequestedService);
        }

        #region ISyncSubscriber Member
        void ISyncSubscriber.ChangedIndication(object sender, IPublishingReasons reason, object argument)
        {
            // The device model derives the address data from the PrmId (PrmIdChangedSubscriber);
            // the session shows them at once.
            if (reason.ValueChanged && sender == _session.PrmId)
            {
                // Writing PrmId into the device model lets the model derive its address data. The
                // loop below then copies each derived value into the session's AdmInformation
                // member of the same name.
                AlvatecForPrmOfflineDeviceModel dataset = this.Dataset as AlvatecForPrmOfflineDeviceModel;
                dataset.PrmId.Value = _session.PrmId.Value;
                // Keyed by member name. A dataset key with no session counterpart makes the
                // indexer throw KeyNotFoundException, so both containers must have the same member
                // names.
                Dictionary<string, DataObjectBase> sessionObjects = DataObjectContainerDatasetBase.DataObjects(_session.AdmInformation);
                foreach (KeyValuePair<string, DataObjectBase> entry in DataObjectContainerDatasetBase.DataObjects(dataset.AdmInformation))
                    sessionObjects[entry.Key].VariantValue = entry.Value.VariantValue;
                // The PrmId change is fully handled here, so the check command branch is not
                // evaluated.
                return;
            }
            if (reason.ValueChanged && sender == _session.CheckAlvatecCommand.CheckCommand)
            {
                // A gateway list update starts only when all of these hold: the check finished,
                // its result is Success, the model's UpdateGatewayListCommand is ready, and
                // communication is enabled. For example, a Success result while communication is
                // disabled starts nothing.
                if (_session.CheckAlvatecCommand.CheckCommand.State == PrireLin.DataTypes.ECommandState.Finished &&
                _session.CheckAlvatecCommand.CheckResult.Value == enumCheckAlvatec.Success &&
                (this.Dataset as AlvatecForPrmOfflineDeviceModel).DiagnosticGatewayProperties.UpdateGatewayListCommand.IsReady)
                {
                    // Update list to refresh full match flag
                    if ((this.Dataset as AlvatecForPrmOfflineDeviceModel).CommunicationInformation.CommunicationEnabled.Value == true)
                        (this.Dataset as AlvatecForPrmOfflineDeviceModel).DiagnosticGatewayProperties.UpdateGatewayListCommand.StartCommand();
                }

                // The subscription ends on either terminal state. Only ActivateOfflinePort
                // subscribes again, so results of checks restarted by SessionManager_ApplyEvent
                // reach this handler only if activation has subscribed again.
                if ((_session.CheckAlvatecCommand.CheckCommand.State == PrireLin.DataTypes.ECommandState.Finished) ||
                (_session.CheckAlvatecCommand.CheckCommand.State == PrireLin.DataTypes.ECommandState.Failed))
                    _session.CheckAlvatecCommand.CheckCommand.RemoveListeningSubscriber(this);
            }
        }
        #endregion

        /// <summary>
        /// retrieve xml file after sheet index changed
        /// </summary>
        void SessionManager_ApplyEvent(IDataObjectSession sender)
        {
            // If the command is not ready, for example because it is still running, nothing is
            // queued and this apply triggers no check.
            if (_session.CheckAlvatecCommand.CheckCommand.IsReady) _session.CheckAlvatecCommand.CheckCommand.StartCommand();
        }

        /// <summary>
        /// Creates, if possible, the peer-to-peer connections for the Offline GUI.
        /// </summary>
        private void Sequence_ActivateOfflinePort_Impl_FA887BD0(SequenceContext context)
        {
            // This sequence has a single step, so the position must be exactly 0: a negative value
            // means it was never started, and a positive one means the step has already run.
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.SequenceExecutionInProgress;

            if (context.ExecutionPosition > 0) throw new ExecutionFinishedException();
            // Breaks into an attached debugger when the coroutine diagnostics report an automatic
            // breakpoint for this context.
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();

            // The port subscribes before starting, so a quick change to Finished or Failed still
            // reaches ChangedIndication.
            _session.CheckAlvatecCommand.CheckCommand.AddListeningSubscriber(this);
            _session.CheckAlvatecCommand.CheckCommand.StartCommand();

            context.ExecutionState = SequenceContext.SequenceExecutionState.SequenceExecutionFinished;
        }

        /// <summary>
        /// The attribute marks this proxy as the function the coroutine runs. It forwards the
        /// context unchanged to the implementation.
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_ActivateOfflinePort_Proxy_FA887BD0(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_ActivateOfflinePort_Impl_FA887BD0(context);
        }

        /// <summary>
        /// Creates, if possible, the peer-to-peer connections for the Offline GUI.
        /// </summary>
        protected override void Sequence_ActivateOfflinePort(SequenceContext context)
        {
            // A null context gets a fresh one, but a disposed context is rejected. The proxy is
            // registered as the sequence function, and the coroutine runs it with no parameters.
            SequenceFunction sequenceFunction = new SequenceFunction(Sequence_ActivateOfflinePort_Proxy_FA887BD0);
            if (context == null) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequenceFunction;
            object[] parameters = new object[0];
            CoRoutine.ExecuteSequence(context, parameters);
        }

        /// <summary>
        /// Failsafe deactivation of the port and in the GUI case, removal of all  connections.
        /// </summary>
        private void Sequence_DeactivateOfflinePort_Impl_AD75B2B5(SequenceContext context)
        {
            // Same single-step position rule as activation: only position 0 is accepted.
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.SequenceExecutionInProgress;

            if (context.ExecutionPosition > 0) throw new ExecutionFinishedException();
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            
            // Only the execution state changes here. The check command subscription from
            // activation stays until the command reaches Finished or Failed.
            context.ExecutionState = SequenceContext.SequenceExecutionState.SequenceExecutionFinished;
        }

        [SequenceImplementationFound]
        private void Sequence_DeactivateOfflinePort_Proxy_AD75B2B5(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_DeactivateOfflinePort_Impl_AD75B2B5(context);
        }

        /// <summary>
        /// Failsafe deactivation of the port and in the GUI case, removal of all  connections.
        /// </summary>
        protected override void Sequence_DeactivateOfflinePort(SequenceContext context)
        {
            // Same setup as Sequence_ActivateOfflinePort, but with the deactivation proxy: a null
            // context is replaced, a disposed one throws, and the sequence runs with no
            // parameters.
            SequenceFunction sequenceFunction = new SequenceFunction(Sequence_DeactivateOfflinePort_Proxy_AD75B2B5);
            if (context == null) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequenceFunction;
            object[] parameters = new object[0];
            CoRoutine.ExecuteSequence(context, parameters);
        }
		
    }
}
