/*
 * Hosts the module's direct-execution service and wires an FcdParametersServer into it. Initialize
 * builds a server collection in the port's sequence domain, wraps the parameters server over the
 * module dataset and main port, and registers it. When required services arrive,
 * InitializeServicesRequest gives the DataSync server to that parameters server, hooks port
 * deactivation and reports completion. Initialize must run first, because
 * InitializeServicesRequest uses the parameters server it creates. GetService hands out the
 * collection for IDirectExecutionServer after setting the caller as its client.
 */
using System;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Extension.Fdt.Topology.DirectExecutionService;
using PrireLin.Services.Extensions.Fdt.Implementation.DirectExecution;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataSynchronizationService;

namespace Briririx.Dmam.FdtAdapter
{
    [RequiredService("DataSync", typeof(IDataSynchronizationServer))]
    [ProvidedService(typeof(IDirectExecutionServer), typeof(IDirectExecutionClient))]
    public class DirectExecutionPort : DynamicPortBase
	{


        DirectServerCollection _directServerCollection;
        DirectServer _fcdParametersServerContainer;
        FcdParametersServer _fcdParametersServer;

        public DirectExecutionPort()
            : base(false)
        {

        }

        protected override void Initialize()
        {
            _directServerCollection = new DirectServerCollection(this.SequenceDomain);

            // Registers the assembly holding FcdAdmParameters with the collection's serialization,
            // so parameter types from that assembly can pass through it.
            this._directServerCollection.RegisterAssemblyForSerialization(typeof(Briririx.Services.Application.Topology.FcdAdmParameters).Assembly);
            
            
            // The dataset and main port are reached by casts, so they must be the
            // DmamFdtParametersAdapterDataset container and a StaticMainPort.
            _fcdParametersServer = new FcdParametersServer(
                this.SequenceDomain,
                (this.ModuleDataset as TransactionalDataObjectContainerDatasetBase).DataObjectContainer as DmamFdtParametersAdapterDataset,
                this.MainPort as StaticMainPort);
            _fcdParametersServerContainer = this._directServerCollection.CreateServer(_fcdParametersServer);
            // The parameters server answers through a client proxy taken from its own container
            // rather than a direct reference.
            _fcdParametersServer.SetClient(_fcdParametersServerContainer.GetClientProxy(typeof(Briririx.Services.Application.Topology.IFcdParametersClient)) as Briririx.Services.Application.Topology.IFcdParametersClient);
            _directServerCollection.RegisterServer(_fcdParametersServerContainer);
        }

        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            _fcdParametersServer.SetDataSyncServer(requiredServices.GetService("DataSync", typeof(IDataSynchronizationServer)) as IDataSynchronizationServer);

            // Deactivation is hooked only once services have arrived.
            PortConnectClient.PortDeactivateRequest += new StateChangeRequestDelegate(PortConnectClient_PortDeactivateRequest);

            InitializeServicesResponse();
        }

        void PortConnectClient_PortDeactivateRequest(int requestId)
        {
            // Deactivation waits until no co-routine, such as a running set-parameters sequence,
            // is still active.
            DeactivateWhenNoRunningCoRoutines(requestId);
        }

        public override BrinoLin.Services.AbstractService.IAbstractClient GetServiceClient(string portAliasName, Type requestedService)
        {
            // Only this alias and interface pair gets a new DataSynchronizationClient; any other
            // request falls to the base.
            if (portAliasName == "DataSync" && requestedService == typeof(IDataSynchronizationServer))
                return new DataSynchronizationClient();

            return base.GetServiceClient(portAliasName, requestedService);
        }

        public override IAbstractServer GetService(Type serviceName, IAbstractClient client)
        {
            if (serviceName == typeof(IDirectExecutionServer))
            {
                // The caller's client is set on the collection before the collection is returned
                // as the server.
                this._directServerCollection.SetClient(client as IDirectExecutionClient);
                return this._directServerCollection;
            }


            return base.GetService(serviceName, client);
        }
    }
}
