using System.Collections.Generic;
using BrinoLin.Frameworks.DeviceApplicationModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Frameworks.BasicDataObjects;
using PrireLin.Frameworks.FdtParametersAdapter;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using PrireLin.Infrastructure.Helper;
using CoDIA;
using BrinoLin.Services.Application.UserInteraction.MessagingService;

namespace Briririx.ZenraFen.FdtAdapter
{
    /// <summary>
    /// Implements the static main port of the FF ParametersAdapter.
    /// </summary>
    [RequiredService("Messaging", typeof(IMessagingServer))]
    [RequiredService("DataSync", typeof(IDataSynchronizationServer))]
    public class StaticMainPort : StaticMainPortBase
    {
        /// <summary>
        /// Initiates the ParametersAdapter.
        /// </summary>
        protected override IParametersAdapter GetParametersAdapter()
        {
            // The converter's definition is read from an XML document embedded in this assembly,
            // so that file must be compiled in under exactly this resource name.
            ExtendedXmlDocument xDoc = new ExtendedXmlDocument();
            xDoc.Load(BrinoLin.Infrastructure.Localization.ResourceManager.GetEmbeddedResourceFromAssembly(typeof(StaticMainPort).Assembly, "Briririx.ZenraFen.FdtAdapter.H1Management.xml"));
            // The converter pairs the module's current dataset with the loaded XML, so both are
            // taken at the moment the adapter is requested.
            return new FFConverter(this.ModuleDataset, xDoc);
        }

        /// <summary>
        /// Returns the Adapter to Device Model mapping table.
        /// </summary>
        public override IDictionary<string, BrinoLin.Frameworks.BasicDataObjects.Framework.IBasicObject> GetAdapterToDeviceModelMappingTable()
        {
            Dictionary<string, BrinoLin.Frameworks.BasicDataObjects.Framework.IBasicObject> dictionary = new Dictionary<string, BrinoLin.Frameworks.BasicDataObjects.Framework.IBasicObject>();
            // The module's data container must be an FFShadowDataset; otherwise the `as` cast
            // yields null and reading Address throws a NullReferenceException.
            dictionary.Add("FFAddress.Address", (this.ModuleDataset.DataObjectContainer as FFShadowDataset).Address);
            // The same cast is repeated here, so the same container requirement applies to the
            // PDTag entry.
            dictionary.Add("FFAddress.PDTag", (this.ModuleDataset.DataObjectContainer as FFShadowDataset).PDTag);
            // Dictionary.Add throws on a repeated key, so any new mapping needs a distinct
            // adapter-side name.
            return dictionary;
        }
    }
}
