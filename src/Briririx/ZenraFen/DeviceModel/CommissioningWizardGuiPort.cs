/*
 * Serves a CommissioningWizardSession through an online data-access port and links an oscilloscope
 * feature of that session to the main port's direct communication server. InitializeInternal wraps
 * that server in a per-session communication server when the main port has one. The activate and
 * deactivate sequences test both fields and switch the oscilloscope on or off. Deactivation first
 * runs the session's cancel-commissioning sequence as a child and only afterwards deactivates the
 * oscilloscope. Session init data also carries the offline dataset's snapshot store.
 */
using System.Collections.Generic;
using System.Diagnostics;

using PrireLin.Frameworks.BaseModules;
using SessionExplicitDataObjectCommunicationServer = PrireLin.Frameworks.DataObjects.Communication.Implementation.SessionExplicitDataObjectCommunicationServer;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.DataAccessServiceProvider;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Services.Application.UserInteraction;
using BrinoLin.Frameworks.DeviceApplicationModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Application.UserInteraction;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;

using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using Briririx.Shared.DataObjects;
using Briririx.DataTypes;
using Briririx.Adm.DeviceModel;
using Briririx.ZenraFen.DeviceModel.DataObjects;
using Briririx.ZenraFen.DeviceModel.Structure;
using SystemOnlineDeviceModel = Briririx.ZenraFen.DeviceModel.Structure.SystemOnlineDeviceModel;
using SystemOfflineDeviceModel = Briririx.ZenraFen.DeviceModel.Structure.SystemOfflineDeviceModel;
namespace Briririx.ZenraFen.DeviceModel {
    [ProvidedService(typeof(IExtendedBaseSubscriptionServer), typeof(IExtendedBaseSubscriptionClient))]
    [ProvidedService(typeof(IDataAccessServer), typeof(IDataAccessClient))]
    [RequiredService("DataSync", typeof(IDataSynchronizationServer))]
    public class CommissioningWizardGuiPort : DataAccessServerOnlinePortBase {
        /// <summary>
        /// Direct communication server read from the StaticMainPort; when it is null, the second
        /// field is also null and both oscilloscope steps are skipped.
        /// </summary>
        private IExplicitDataObjectCommunicationServer _admEthernetMainPortCommunicationServer;
        /// <summary>
        /// Per-session wrapper around the main-port server, built in InitializeInternal; null
        /// whenever the field above is null.
        /// </summary>
        private IExplicitDataObjectCommunicationServer _admEthernetSessionCommunicationServer;
        /// <summary>
        /// Default construction locks the dataset and supplies a new CommissioningWizardSession, so
        /// the hiding SessionDataObjectContainer property's cast finds the expected type.
        /// </summary>
        public CommissioningWizardGuiPort()
            : base(true, new CommissioningWizardSession()) {
        }

        public CommissioningWizardGuiPort(bool lockDataset, CommissioningWizardSession session)
            : base(lockDataset, session) {
        }

        protected override void Initialize() {
            // The filter is taken from the session container with as, so a container that does not
            // implement IDataReferenceFilter passes null.
            SessionManager.SetDataReferenceFilter(SessionDataObjectContainer as IDataReferenceFilter);
        }

        protected override void InitializeServicesRequest(RequiredServices requiredServices) {
            // Completes service initialization at once through the base response; requiredServices
            // is not read here.
            base.InitializeServicesResponse();

        }

        protected override void GetSessionInitData(RequiredServices requiredServices, System.Collections.IDictionary initData) {
            base.GetSessionInitData(requiredServices, initData);
            // Base entries are added first. Add, unlike the indexer, throws if a SnapshotDataStore
            // key is already present. Dataset must be a SystemOfflineDeviceModel; otherwise the
            // cast gives null and reading SnapshotStore throws.
            initData.Add("SnapshotDataStore", (Dataset as SystemOfflineDeviceModel).SnapshotStore);
        }

        /// <summary>
        /// Hides the base property with a typed view that returns null if the base container is not
        /// a CommissioningWizardSession.
        /// </summary>
        protected new CommissioningWizardSession SessionDataObjectContainer { get { return base.SessionDataObjectContainer as CommissioningWizardSession; } }

        protected override void InitializeInternal() {
            base.InitializeInternal();
            // Runs after base initialization; MainPort must be a StaticMainPort or this cast
            // throws.
            _admEthernetMainPortCommunicationServer = ((StaticMainPort)MainPort).AdmEthernetDirectCommunicationServer;
            if (_admEthernetMainPortCommunicationServer != null) {
                // The wrapper is bound to the main-port server, the session manager and this
                // port's own communication client before it is stored.
                SessionExplicitDataObjectCommunicationServer admEthernetSessionCommunicationServer = new SessionExplicitDataObjectCommunicationServer(SequenceDomain);
                admEthernetSessionCommunicationServer.SetServer(_admEthernetMainPortCommunicationServer);
                admEthernetSessionCommunicationServer.SetSession(SessionManager.SessionManager);
                admEthernetSessionCommunicationServer.SetClient(this.ExplicitDataObjectCommunicationClient);
                _admEthernetSessionCommunicationServer = admEthernetSessionCommunicationServer;
            }
            else {
                _admEthernetSessionCommunicationServer = null;
            }
        }

        protected override void Sequence_ActivateOnlinePort(SequenceContext context) {
            // Single-step sequence: a negative position throws as not started and any position
            // above 0 throws as already finished, so the work runs only on entry at position 0.
            if(context.ExecutionPosition<0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            context.ExecutionState=SequenceContext.SequenceExecutionState.Executing;
            SystemOnlineDeviceModel deviceModel;
            if(context.ExecutionPosition>0) deviceModel=(SystemOnlineDeviceModel)context.PopObject();
            if(context.ExecutionPosition>0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            if(BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            // The oscilloscope is activated only when both servers exist, using the main port's
            // online device model cast to SystemOnlineDeviceModel.
            if(_admEthernetMainPortCommunicationServer != null && _admEthernetSessionCommunicationServer != null) {
                deviceModel=MainPort.OnlineDeviceModel as SystemOnlineDeviceModel;
                SessionDataObjectContainer.ActivateOscilloscope(deviceModel, _admEthernetMainPortCommunicationServer, _admEthernetSessionCommunicationServer);
            }
            context.ExecutionState=SequenceContext.SequenceExecutionState.Finished;
        }

        protected override void Sequence_DeactivateOnlinePort(SequenceContext context) {
            if(context.ExecutionPosition<0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            context.ExecutionState=SequenceContext.SequenceExecutionState.Executing;
            if(context.ExecutionPosition==0) {
{
                }
            }
            // Position 0 starts cancelling commissioning as a child sequence, position 1 is the
            // entry after that child, and any higher position throws as finished.
            if(context.ExecutionPosition!=1) {
                if(context.ExecutionPosition>1) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
                if(BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                SessionDataObjectContainer.Commissioning.Sequence_CancelCommissioning(context.NewChild(), null);
                context.Yield();
                // When WaitForResponse(1) is true the method exits here; an entry at position 1
                // skips this block, so deactivation comes after the cancel step.
                if(context.WaitForResponse(1)) return;
                context.BreakAfterYield=true;
            }
            if(BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            // Deactivation uses the same both-servers test as activation.
            if(_admEthernetMainPortCommunicationServer != null && _admEthernetSessionCommunicationServer != null) SessionDataObjectContainer.DeactivateOscilloscope();
            context.ExecutionState=SequenceContext.SequenceExecutionState.Finished;
        }
    }
}
