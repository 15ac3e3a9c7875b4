/*
 * Acts as a port that offers the transaction management server service to its clients and forwards
 * their work, through a proxy, to another transaction management server it requires under the
 * alias constant. Initialize creates the proxy. The services request then fetches the required
 * server and hands it to the proxy as the next server. After that the port answers service and
 * client lookups from the same proxy. Initialize must therefore run before either lookup, which
 * the not-null checks on the proxy enforce.
 */
using System;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;

namespace PrireLin.Components.FdtFFAdapter
{
	/// <summary>
	/// Implementation of the Fdt to FF port
	/// </summary>
	[ProvidedService(typeof(ITransactionManagementServer), typeof(ITransactionManagementClient))]
	[OptionallyRequiredService( CoDIATransactionManagementServerPortAlias, typeof( ITransactionManagementServer ) )]
	public class FdtToFFPort : DynamicPortBase
	{
        public const string CoDIATransactionManagementServerPortAlias = "CoDIATransactionManagementServer";

        /// <summary>
        /// Shared by every lookup method. It stays null until Initialize runs, so any lookup made
        /// before that fails its not-null check.
        /// </summary>
        private FdtToFFTransactionProxy _commAdapter = null;

		public FdtToFFPort()
            : base(false)
		{
		}

        protected override void Initialize()
        {
            _commAdapter = new FdtToFFTransactionProxy( this.SequenceDomain, new FdtFFCommDocumentManager(),
                this.ResourceManager );
        }

		protected override void InitializeServicesRequest(RequiredServices requiredServices)
		{
            // The as cast yields null when the alias returns nothing or an object of another type,
            // so the assertion below catches both cases.
            ITransactionManagementServer commServer = requiredServices.GetService( CoDIATransactionManagementServerPortAlias,
                typeof( ITransactionManagementServer ) ) as ITransactionManagementServer;
            DbC.Assert( this, commServer != null, "Didn't get CoDIA transaction server" );

            // Without this link the proxy would have no server to pass client transactions on to.
            _commAdapter.SetNextTransactionServer( commServer );

			this.PortConnectClient.PortDeactivateRequest += new StateChangeRequestDelegate(PortConnectClient_PortDeactivateRequest);
			// Reports completion only after the proxy is linked and the deactivate handler is
			// attached.
			this.InitializeServicesResponse();
		}

		public override IAbstractServer GetService(Type serviceName, IAbstractClient client)
		{
            if( serviceName == typeof( ITransactionManagementServer ) )
            {
                DbC.RequireMemberNotNull( this, _commAdapter );
                // Each requesting client is registered with the one shared proxy. A client that is
                // not an ITransactionManagementClient arrives as null through the as cast.
                return _commAdapter.AddClient( client as ITransactionManagementClient );
            }

            return base.GetService(serviceName, client);
		}

        public override IAbstractClient GetServiceClient(string PortAliasName, Type RequestedService)
        {
            DbC.RequireMemberNotNull( this, _commAdapter );
            DbC.RequireParameterNotNull( this, RequestedService );
            // The alias and the service type must both match. Any other combination falls through
            // to the base port.
            if( PortAliasName == CoDIATransactionManagementServerPortAlias &&
                RequestedService == typeof( ITransactionManagementServer ) )
            {
                return _commAdapter.GetTransactionManagementClient();
            }

            return base.GetServiceClient(PortAliasName, RequestedService);
        }

        private void PortConnectClient_PortDeactivateRequest(int RequestId)
		{
			// The request id is passed through unchanged, so the deactivation stays tied to the
			// request that started it.
			this.DeactivateWhenNoRunningCoRoutines( RequestId );
		}
	}
}
