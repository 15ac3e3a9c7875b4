using System.Collections.Generic;
using BrinoLin.Frameworks.BasicDataObjects.Framework;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using PrireLin.Frameworks.FdtParametersAdapter;

namespace Briririx.ZenraFenComm.FdtAdapter
{
    /// <summary>
    /// Adapter main port - adapts the adapter model properties to the declared device model attributes
    /// </summary>
    [RequiredService("Messaging", typeof(IMessagingServer))]
    [RequiredService("DataSync", typeof(IDataSynchronizationServer))]
    public class StaticMainPort : StaticMainPortBase
    {
        protected override IParametersAdapter GetParametersAdapter()
        {
            // A new converter is created for each call, built over this port's module dataset.
            return new DummyUserDefinedBusConverter((IModuleDataset)this.ModuleDataset);
        }

        /// <summary>
        /// Defines the mapping from particular adapter model entries to their corresponding device model attributes in form of the provided dictionary
        /// </summary>
        /// <returns>The mapping table from adapter model to the device model attributes in form of a dictionary</returns>
        public override IDictionary<string, IBasicObject> GetAdapterToDeviceModelMappingTable()
        {
            // A fresh table is returned on each call, holding only the tag mapping.
            IDictionary<string, IBasicObject> dictionary = new Dictionary<string, IBasicObject>();
            // The key "Settings.Tag" names the adapter model entry and must match it exactly. The
            // value is the Tag attribute of the module's data object container, read as a
            // TagU8DatasetShadowDataset, so that type is expected here.
            dictionary.Add("Settings.Tag", (IBasicObject)((object)this.ModuleDataset.DataObjectContainer as TagU8DatasetShadowDataset).Tag);
            return dictionary;
        }
    }
}
