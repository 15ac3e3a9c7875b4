/*
 * Declares the data-object tree of the tagging wizard's online session: a tagging container, a
 * resource block and an array of transducer block containers.
 */
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using Briririx.ZenraFen.DeviceModel.Structure.Tagging;
using PrireLin.Frameworks.DataObjects;
using Briririx.ZenraFen.DeviceModel.Structure.Container;

namespace Briririx.ZenraFen.DeviceModel.Structure
{
    [TreenodeCommContext("Area", "Device")]
    public class TaggingWizardSession : DgwOnlineSessionBase
    {
        public TaggingContainer Tagging;

        public ResourceBlockOnlineSessionContainer ResourceBlock;
        [DataObjectContainerArray(16)]
        public TBAdmOnlineSessionContainer[] TransducerBlockAdm;
    }
}
