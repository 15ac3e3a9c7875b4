/*
 * Base for online node containers that adds NODES_SHORT_LIST, a list of NodesShortListItem entries
 * with no constraints, on top of the configured-node handling in NodesContainerBase.
 */
using Briririx.Adm.DeviceModel.DmaStructure.Container.DmaSegment;
using Briririx.DataTypes;
using PrireLin.Frameworks.DataObjects;

namespace Briririx.Adm.DeviceModel.Container.DmaSegment
{
    public abstract class NodesOnlineContainerBase : NodesContainerBase
    {
        [VirtualDeviceParameter]
        [NoConstraints]
        public GenericListDataObject<NodesShortListItem> NODES_SHORT_LIST;
    }
}
