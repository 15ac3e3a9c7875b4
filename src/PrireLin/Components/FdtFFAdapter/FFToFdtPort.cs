/*
 * Bridges FF transaction traffic to an FDT transaction server through one
 * FFProtocolToFdtTransactionProxy. Initialize creates the proxy. InitializeServicesRequest later
 * hands it the optional downstream server and registers the deactivation handler. Both service
 * lookups give out the proxy's endpoints, so the proxy must exist before either lookup runs.
 */
using System;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using PrireLin.Services.ProtocolSpecific.FF;

namespace PrireLin.Components.FdtFFAdapter
{
    using DeviceApplicationModuleBuilder = BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
    using BrinoLin.Infrastructure.DesignByContract;
    using BrinoLin.Services.AbstractService;
    using BrinoLin.Services.Application.Communication.TransactionManagementService;

    /// <summary>
    /// Offers ITransactionManagementServer to clients and can use one itself under the alias below;
    /// the proxy sits between the two sides.
    /// </summary>
    [DeviceApplicationModuleBuilder.Attributes.ProvidedService(typeof(ITransactionManagementServer), typeof(ITransactionManagementClient))]
    [DeviceApplicationModuleBuilder.Attributes.OptionallyRequiredService(FdtTransactionManagementServerPortAlias, typeof(ITransactionManagementServer))]
    public class FFToFdtPort : DynamicPortBase
    {
        /// <summary>
        /// Alias of the optional downstream server; InitializeServicesRequest and GetServiceClient
        /// both compare against this exact string.
        /// </summary>
        public const string FdtTransactionManagementServerPortAlias = "FdtTransactionManagementServer";

        /// <summary>
        /// Created in Initialize and shared by every client that GetService registers, and by the
        /// downstream connection.
        /// </summary>
        private FFProtocolToFdtTransactionProxy _commAdapter;

        #region Constructor
        public FFToFdtPort()
            : base(false)
        {
        }
        #endregion
        
        /// <summary>
        /// Do not use initialize services here as the requester ASM objects may not be initialized yet
        /// </summary>
        protected override void Initialize()
        {
            _commAdapter = new FFProtocolToFdtTransactionProxy(this.SequenceDomain);
        }

        protected override void InitializeServicesRequest(DeviceApplicationModuleBuilder.RequiredServices requiredServices)
        {
            // The lookup can give null because the service is only optionally required; the
            // as-cast also gives null for an unexpected type.
            ITransactionManagementServer service = requiredServices.GetService(FdtTransactionManagementServerPortAlias,
                typeof(ITransactionManagementServer)) as ITransactionManagementServer;

            // When present, the proxy gets its downstream server before InitializeServicesResponse
            // signals readiness.
            if (service != null)
                _commAdapter.SetNextTransactionServer(service);

            PortConnectClient.PortDeactivateRequest += new BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.StateChangeRequestDelegate(PortConnectClient_PortDeactivateRequest);

            InitializeServicesResponse();
        }

        public override IAbstractServer GetService(Type serviceName, IAbstractClient client)
        {
            // Only ITransactionManagementServer requests go to the proxy, which registers the
            // caller as a client and returns the server it should use; every other type goes to
            // the base port.
            if (serviceName == typeof(ITransactionManagementServer))
            {
                DbC.RequireMemberNotNull(this, _commAdapter);
                return _commAdapter.AddClient(client as ITransactionManagementClient);
            }
            else
                return base.GetService(serviceName, client);
        }

        public override IAbstractClient GetServiceClient(string PortAliasName, Type RequestedService)
        {
            DbC.RequireMemberNotNull(this, _commAdapter);
            DbC.RequireParameterNotNull(this, RequestedService);
            // Covers the outgoing side: for the downstream alias and server type, the proxy
            // supplies the client it uses to talk to that server; anything else goes to the base
            // port.
            if (PortAliasName == FdtTransactionManagementServerPortAlias)
            {
                if (RequestedService == typeof(ITransactionManagementServer))
                    return _commAdapter.GetTransactionManagementClient();
            }
            return base.GetServiceClient(PortAliasName, RequestedService);
        }

        /// <summary>
        /// Deactivation is passed with the same request id to DeactivateWhenNoRunningCoRoutines
        /// instead of being answered here.
        /// </summary>
        private void PortConnectClient_PortDeactivateRequest(int RequestId)
        {
            DeactivateWhenNoRunningCoRoutines(RequestId);
        }
    }
}
