using System;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using Jigfdt.Fdt100;

namespace CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy
{
	/// <summary>
	/// The main port of the module a DTM adds to its device application as "Host": the FDT host's
	/// services (PrireLin.Components.FdtHost) and the DTM's FDT communication with its device
	/// through its parent DTM's channel (DtmParentChannel), e.g. for the FDT translation port of
	/// its device model communication.
	/// </summary>
	[ProvidedService(typeof(ITransactionManagementServer), typeof(ITransactionManagementClient))]
	public class DtmHostPort : PrireLin.Components.FdtHost.StaticMainPort
	{
		/// <summary>
		/// The parent DTM's channel as the DTM reaches it (null where it has none), set by the DTM.
		/// </summary>
		public Func<IFdtCommunication> ParentChannel { get; set; }

		public override IAbstractServer GetService(Type serviceName, IAbstractClient client)
		{
			if (serviceName == typeof(ITransactionManagementServer))
				return new DtmParentChannel((ITransactionManagementClient)client, SystemTag, ParentChannel);
			return base.GetService(serviceName, client);
		}
	}
}
