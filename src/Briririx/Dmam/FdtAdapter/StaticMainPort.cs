/*
 * Main port of the module, which declares the messaging and data-sync services it requires. It
 * supplies a DummyUserDefinedBusConverter over the module dataset as its parameters adapter and
 * maps adapter data to the device model.
 */
using System.Collections.Generic;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.BasicDataObjects.Framework;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using PrireLin.Frameworks.FdtParametersAdapter;

namespace Briririx.Dmam.FdtAdapter
{
	[RequiredService("Messaging", typeof(IMessagingServer)), RequiredService("DataSync", typeof(IDataSynchronizationServer))]
	public class StaticMainPort : StaticMainPortBase
	{
		protected override IParametersAdapter GetParametersAdapter()
		{
			return new PrireLin.Frameworks.FdtParametersAdapter.DummyUserDefinedBusConverter(this.ModuleDataset);

		}


		public override IDictionary<string, IBasicObject> GetAdapterToDeviceModelMappingTable()
		{
			// Only "General.Tag" is mapped, to the dataset's Tag object; Uuid has no entry.
			Dictionary<string, IBasicObject> hash = new Dictionary<string, IBasicObject>();

			hash.Add("General.Tag", (this.ModuleDataset.DataObjectContainer as DmamFdtParametersAdapterDataset).Tag);

			return hash;
		}
		
	}
}
