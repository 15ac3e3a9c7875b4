/*
 * A port whose two attributes declare that it provides the base subscription and data access
 * server/client pairs, with all serving behavior inherited from DirectDataAccessProviderPortBase.
 * It passes false to the base constructor, does nothing in Initialize, and answers the services
 * request at once without reading the required services.
 */
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;

using PrireLin.Services.Implementation.Application.DataAccess.BaseSubscriptionService;

using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;

namespace PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Ports
{
	/// <summary>
	/// Summary description for DeviceInformationPort.
	/// </summary>
	[ProvidedServiceAttribute( typeof(  IBaseSubscriptionServer ),		typeof( IBaseSubscriptionClient) )]
	[ProvidedServiceAttribute( typeof(  IDataAccessServer ),		    typeof( IDataAccessClient) )]
	public class DeviceInformationPort : DirectDataAccessProviderPortBase
	{
		public DeviceInformationPort( )
			:
			base( false )
		{
		}

		protected override void Initialize()
		{
		}

		protected	override void InitializeServicesRequest( RequiredServices requiredServices )
		{
			InitializeServicesResponse();
		}
	}
}
