/*
 * Exposes one NIFBusNodeTagRepositoryServer as the node-tag repository service of a dynamic port:
 * Initialize creates it and registers it for disposal, and GetService connects a single client to
 * it.
 */
using System;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.AbstractService;
using Briririx.Services.Application.NodeTagRepositoryService;

namespace Briririx.Adm.NIFBusInterface
{
    [ProvidedService(typeof(INodeTagRepositoryServer), typeof(INodeTagRepositoryClient))]
    public class NIFBusNodeTagRepositoryServerPort : DynamicPortBase
    {
        private NIFBusNodeTagRepositoryServer _niFBusNodeTagRepositoryServer;
        private IDisposable _disposableObject;

        public NIFBusNodeTagRepositoryServerPort()
            : base(false)
        {
        }

        protected override void Initialize()
        {
            _niFBusNodeTagRepositoryServer = new NIFBusNodeTagRepositoryServer();
            DisposableObject = _niFBusNodeTagRepositoryServer;
        }

        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            // Deactivation requests from the port's connect client are deferred until no
            // co-routines are running.
            PortConnectClient.PortDeactivateRequest += PortConnectClientPortDeactivateRequest;
            InitializeServicesResponse();
        }

        private void PortConnectClientPortDeactivateRequest(int requestId)
        {
            DeactivateWhenNoRunningCoRoutines(requestId);
        }

        public IDisposable DisposableObject
        {
            get
            {
                return _disposableObject;
            }
            set
            {
                // Meant to be set only once; Initialize assigns the server here, and a second
                // assignment fails this assertion.
                DbC.Assert(this, _disposableObject == null, "_disposableObject already set!");
                _disposableObject = value;                
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !_disposed)
            {
                LogTrace.Method.Disposing(this);

                // Disposing the port disposes the server, which in turn disposes its session.
                _disposableObject.Dispose();
            }

            base.Dispose(disposing);
        }

        public override IAbstractServer GetService(Type serviceName, IAbstractClient client)
        {
            if (serviceName == typeof(INodeTagRepositoryServer))
            {
                // Only one client may be connected, since the server sends all responses to the
                // single client stored in Client.
                DbC.Require(
                    this, _niFBusNodeTagRepositoryServer.Client == null, "there is already a client connected to me!");
                _niFBusNodeTagRepositoryServer.Client = client as INodeTagRepositoryClient;
                return _niFBusNodeTagRepositoryServer;
            }
            // Other service types are left to the base port.
            return base.GetService(serviceName, client);
        }
    }
}
