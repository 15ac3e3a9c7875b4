/*
 * Extends the 32-slot offline node container with a virtual node short list, which a dependency
 * derives from the enable flag in the General container that sits beside Nodes in the same
 * segment.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.DataTypes;
using Briririx.Adm.DeviceModel.DmaStructure.Container.DmaSegment;

namespace Briririx.Adm.DeviceModel.Container.DmaSegment
{
    /// <summary>
    /// Used as the type of the Nodes member of the segment's offline device-model container.
    /// </summary>
    public class DeviceModelNodesOfflineContainer : NodesOfflineContainerBase
    {
        /// <summary>
        /// NODES_SHORT_LIST is recomputed by the dependency whenever General.C_H1_ENABLE of this
        /// segment changes.
        /// </summary>
        [NoConstraints]
        [Dependency(typeof(ConfiguredNodesShortListOfflineCreatorDependency), new string[] { "^.General.C_H1_ENABLE" })]
        [VirtualDeviceParameter]
        public GenericListDataObject<NodesShortListItem> NODES_SHORT_LIST;
    }
}
