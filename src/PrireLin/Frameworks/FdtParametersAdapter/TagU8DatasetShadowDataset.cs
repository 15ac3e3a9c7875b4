using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using PrireLin.Frameworks.DataObjects;

namespace PrireLin.Frameworks.FdtParametersAdapter
{
    /// <summary>
    /// The dataset an adapter module has when it declares none of its own: the shadow of the
    /// device model's values the adapter maps (the DTM's tag). It is its own data object container.
    /// </summary>
    public class TagU8DatasetShadowDataset : DataObjectContainerBase, IModuleDataset
    {
        /// <summary>
        /// The DTM's tag.
        /// </summary>
        [Persistent]
        public StringDataObject Tag;

        public TagU8DatasetShadowDataset()
        {
            Decorate(string.Empty, false, null, false);
        }

        public DataObjectContainerBase DataObjectContainer { get { return this; } }
    }
}
