/*
 * Provides the gateway's oscilloscope online port: it gives its base class an OscilloscopeSession
 * container and ties that session to the main port's ADM Ethernet direct communication.
 * InitializeInternal takes that communication server from the main port and wraps it in a
 * session-scoped server. The activate sequence then passes both servers and the system online
 * device model to the session, and the deactivate sequence calls Deactivate on it.
 * InitializeInternal has to run before activation, because the two fields it fills are what
 * Activate receives.
 */
using CoDIA;
using BrinoLin.Frameworks.DeviceApplicationModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using Briririx.Services;
using BrinoLin.Infrastructure.DesignByContract;
using System.Xml.XPath;


using PrireLin;
using PrireLin.Frameworks.Communication;
using PrireLin.Frameworks;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using PrireLin.Frameworks.DataObjects.Communication;
using SessionExplicitDataObjectCommunicationServer = PrireLin.Frameworks.DataObjects.Communication.Implementation.SessionExplicitDataObjectCommunicationServer;

using Briririx.Shared.DataObjects;
using Briririx.Adm.DeviceModel;
using Briririx.Adm.DeviceModel.DataObjects;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using PrireLin.Services.Application.DataAccess;

namespace Briririx.ZenraFen.DeviceModel
{
    // -----------------------------------------------------------------
    // Adm: Gateway: Oscilloscope

    [ProvidedService(typeof(IExtendedBaseSubscriptionServer), typeof(IExtendedBaseSubscriptionClient))]
    [ProvidedService(typeof(BrinoLin.Services.Application.DataAccess.DataAccessService.IDataAccessServer), typeof(BrinoLin.Services.Application.DataAccess.DataAccessService.IDataAccessClient))]
     
    [RequiredService("DataSync", typeof(BrinoLin.Services.Application.DataAccess.DataSynchronizationService.IDataSynchronizationServer))]
    
    public class OscilloscopeGuiPort : DataAccessServerOnlinePortBase
    {
        /// <summary>
        /// Taken from the main port in InitializeInternal and set as the server of the session
        /// wrapper held in the next field.
        /// </summary>
        private PrireLin.Frameworks.DataObjects.Communication.IExplicitDataObjectCommunicationServer _admEthernetMainPortCommunicationServer;
        /// <summary>
        /// The session-scoped wrapper built around the main-port server; it stays null until
        /// InitializeInternal has run.
        /// </summary>
        private PrireLin.Frameworks.DataObjects.Communication.IExplicitDataObjectCommunicationServer _admEthernetSessionCommunicationServer;

        /// <summary>
        /// The base class receives a new OscilloscopeSession, which is the type the
        /// SessionDataObjectContainer property casts back to.
        /// </summary>
        public OscilloscopeGuiPort()
            : base(true, new Briririx.ZenraFen.DeviceModel.Structure.OscilloscopeSession())
        {
        }

        protected override void Initialize()
        {
        }

        /// <summary>
        /// Answers the service request at once with base.InitializeServicesResponse, without
        /// reading requiredServices.
        /// </summary>
        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            base.InitializeServicesResponse();
        }

        protected Structure.OscilloscopeSession SessionDataObjectContainer
        {
            get
            {
                // The as cast gives null if the base container is not an OscilloscopeSession; the
                // constructor supplies one, so the cast matches.
                return base.SessionDataObjectContainer as Structure.OscilloscopeSession;
            }
        }

        #region IOnlineDataProvider
        protected override void InitializeInternal()
        {
            // Base initialization runs first, before MainPort and the other base members are read
            // below.
            base.InitializeInternal();

            _admEthernetMainPortCommunicationServer = (MainPort as StaticMainPort).AdmEthernetDirectCommunicationServer;
            // Precondition: activation later passes this server to the session, so initialization
            // must not go on without it.
            DbC.Require(this, _admEthernetMainPortCommunicationServer != null,
                "MainPort has no AdmEthernetDirectCommunicationServer");

            // The wrapper is wired to the server, the session manager and the client before it is
            // stored, so the field only ever holds a fully set-up object.
            SessionExplicitDataObjectCommunicationServer admEthernetSessionCommunicationServer =
                new SessionExplicitDataObjectCommunicationServer(SequenceDomain);
            admEthernetSessionCommunicationServer.SetServer(_admEthernetMainPortCommunicationServer);
            admEthernetSessionCommunicationServer.SetSession(SessionManager.SessionManager);
            admEthernetSessionCommunicationServer.SetClient(ExplicitDataObjectCommunicationClient);

            _admEthernetSessionCommunicationServer = admEthernetSessionCommunicationServer;
        }

        protected override void Sequence_ActivateOnlinePort(SequenceContext context)
        {
            // At execution position 0 the sequence does all its work in one pass and finishes; a
            // re-entry with a positive position ends at once with ExecutionFinishedException.
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
            Structure.SystemOnlineDeviceModel systemOnlineDeviceModel;
            if (context.ExecutionPosition != 0) systemOnlineDeviceModel = (Structure.SystemOnlineDeviceModel)context.PopObject();
            if (context.ExecutionPosition > 0) throw new ExecutionFinishedException();

            // Activate session
            systemOnlineDeviceModel = MainPort.OnlineDeviceModel as Structure.SystemOnlineDeviceModel;
                    // The as cast on the line above yields null if the main port's online device
                    // model is not a SystemOnlineDeviceModel, and Activate then receives that
                    // null.
                    SessionDataObjectContainer.Activate(
                        systemOnlineDeviceModel,
                        _admEthernetMainPortCommunicationServer,
                        _admEthernetSessionCommunicationServer);

            // The state changes from Running to Finished only after Activate has returned.
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        protected override void Sequence_DeactivateOnlinePort(SequenceContext context)
        {
            // Uses the same one-pass pattern as activation: position 0 deactivates the session,
            // and a positive position throws ExecutionFinishedException.
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
            if (context.ExecutionPosition != 0)
            {
            }
            if (context.ExecutionPosition > 0) throw new ExecutionFinishedException();

            // Deactivate session
            SessionDataObjectContainer.Deactivate();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }
        #endregion IOnlineDataProvider
    }
    // EndOfClass OscilloscopeGuiPort
}
// end of file
