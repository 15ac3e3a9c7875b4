using PrireLin.Frameworks.DataObjects;
using BrinoLin.Frameworks.BasicDataObjects;
using Briririx.Shared.FdtTopologyAdapter;

namespace Briririx.Alvatec.FdtAdapter
{
    /// <summary>
    /// The persistent parameters of the ALVATEC FDT adapter: the DTM's tag, the tag of its port
    /// channel, the UUID to DTM references of its children and the DM-AM child, if one is attached.
    /// </summary>
    public class AlvatecFdtParametersAdapterDataset : BasicDataObjectContainerBase
    {
        [Persistent]
        [StringDefault("ALVATEC")]
        public StringDataObject Tag;

        [Persistent]
        public StringDataObject ChannelTag;

        /// <summary>
        /// SystemTag of the system the references are kept for.
        /// </summary>
        [Persistent]
        public StringDataObject SystemTag;

        public Uuid2DtmReferenceContainer Uuid2DtmReferences;

        /// <summary>
        /// UUID of the DM-AM child DTM; empty while none is attached.
        /// </summary>
        [Persistent]
        public StringDataObject DmamUuid;

        /// <summary>
        /// True while the DM-AM is the only child in the topology.
        /// </summary>
        [Persistent]
        public BooleanDataObject DmamOnlyInTopology;
    }
}
