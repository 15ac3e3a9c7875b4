/*
 * Forms the session-only navigation tree node for the TBAdm block. It has a block name built from
 * BLOCK_TAG_LowPrio, an array of segment nodes and a System node.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Services.ProtocolSpecific.FF;
using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;
using PrireLin.Services.Implementation.Application.Communication;
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    [SessionOnlyContainer]
    [ProcessClassAttributes]
    public class TBAdmOnlineNavigationTreeBase : ZenraFenBlock
    {
        #region OnlineNavigationTree

        /// <summary>
        /// BLOCK_TAG_LowPrio is referenced by string. The resource key supplies the name's format,
        /// with Adm {1} ({0}) as the fallback.
        /// </summary>
        [NoConstraints]
        [BlockNameDependency("BLOCK_TAG_LowPrio", "TransducerBlockAdm", "Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.BlockName.Format", "1235d2e5-d497-4dd0-82e4-ef0d79efd00b", "Adm {1} ({0})", "Format specifier for the Block Name of the TB ADM")]
        public LocalizedStringDataObject BlockName;

        #endregion

        #region Segments

        /// <summary>
        /// The array attribute fixes the count, so Segment holds four segment nodes.
        /// </summary>
        [DataObjectContainerArray(4)]
        public TBAdmSegmentOnlineNavigationTreeBase[] Segment;

        #endregion

        #region System
        public TBAdmSystemOnlineNavigationTreeContainer System;
        #endregion



  
    }
}
