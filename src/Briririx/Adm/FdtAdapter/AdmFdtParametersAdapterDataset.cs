using BrinoLin.Frameworks.BasicDataObjects;
using PrireLin.Frameworks.DataObjects;

namespace Briririx.Adm.FdtAdapter
{
    /// <summary>
    /// This class provides access to the data objects used by OnlineAccess.
    /// </summary>
    public class AdmFdtParametersAdapterDataset : BasicDataObjectContainerBase
    {
        /// <summary>
        /// Device tag
        /// </summary>
        [Persistent]
        [StringDefault("ADM001")]
        public StringDataObject Tag;

        /// <summary>
        /// Defines the Adm address used when there is no prm number  
        /// </summary>
        [Persistent]
        [ConstantU8Default(1)]
        public U8DataObject Address;

        /// <summary>
        /// Was address autodetected during remote scan?
        /// </summary>
        [Persistent]
        public BooleanDataObject AddressAutodetected;

        /// <summary>
        /// device uuid
        /// </summary>
        [Persistent]
        [StringDefault("00000000-0000-0000-0000-000000000000")]
        public StringDataObject Uuid;

        /// <summary>
        /// Segment tag one
        /// </summary>
        [Persistent]
        [StringDefault("Segment1")]
        public StringDataObject SegmentTag1;

        /// <summary>
        /// Segment tag two
        /// </summary>
        [Persistent]
        [StringDefault("Segment2")]
        public StringDataObject SegmentTag2;

        /// <summary>
        /// Segment tag three
        /// </summary>
        [Persistent]
        [StringDefault("Segment3")]
        public StringDataObject SegmentTag3;

        /// <summary>
        /// Segment tag four
        /// </summary>
        [Persistent]
        [StringDefault("Segment4")]
        public StringDataObject SegmentTag4;

        /// <summary>
        /// non zero used instead of <see cref="Address"/>
        /// </summary>
        [Persistent]
        public U32DataObject PrmId;

        /// <summary>
        /// zero based segment number used in combination with Prm or ADM
        /// </summary>
        [Persistent]
        [ConstantI8Default(-1)]
        public I8DataObject FixedSegment;
    }
}
