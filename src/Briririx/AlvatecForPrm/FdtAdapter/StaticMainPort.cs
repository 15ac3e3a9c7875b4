/*
 * Supplies the main port's parameters adapter and maps FDT parameter names onto the adapter
 * dataset. The channel server "ALVATECPort" is backed by ChannelTag, and the device-model mapping
 * links "AlvatecDeviceInformation.TAG" to Tag. Both reach the data objects through
 * Dataset.Container, so ModuleDataset has to be a Dataset.
 */
namespace Briririx.AlvatecForPrm.FdtAdapter {
using System.Collections.Generic;
using PrireLin.Frameworks.FdtParametersAdapter;
using BrinoLin.Frameworks.BasicDataObjects.Framework;
using BrinoLin.Frameworks.BasicDataObjects;
using PrireLin.Frameworks.FdtParametersAdapter.ChannelParameters;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;

    [RequiredService("DataSync", typeof(BrinoLin.Services.Application.DataAccess.DataSynchronizationService.IDataSynchronizationServer))]
    [RequiredService("Messaging", typeof(BrinoLin.Services.Application.UserInteraction.MessagingService.IMessagingServer))]
    public class StaticMainPort : PrireLin.Frameworks.FdtParametersAdapter.StaticMainPortBase {
	
        protected override PrireLin.Frameworks.FdtParametersAdapter.IParametersAdapter GetParametersAdapter() {
            // Each call builds a new adapter instance over the module dataset.
            return new DummyUserDefinedBusConverter(ModuleDataset);
        }
	
        protected override void RegisterChannelParametersAdapters(ParametersServerProxy proxy) {

            AdmFdtParametersAdapterDataset newDataset = (ModuleDataset as Dataset).Container;
	    // The channel parameters server for "ALVATECPort" is bound to the ChannelTag data object
	    // itself, so writes through it change the persisted value.
	    proxy.RegisterChannelParametersServer("ALVATECPort", new BasicChannelParametersServer(newDataset.ChannelTag));
	}

    public override IDictionary<string, IBasicObject> GetAdapterToDeviceModelMappingTable() {
        // Each call builds a new table, and it always holds exactly one entry.
        Dictionary<string, IBasicObject> basicDictionary = new Dictionary<string, IBasicObject>();

        AdmFdtParametersAdapterDataset dataSet = (ModuleDataset as Dataset).Container;
        basicDictionary.Add("AlvatecDeviceInformation.TAG", dataSet.Tag);
        return basicDictionary;
        }
    }
}
