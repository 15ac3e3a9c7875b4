/*
 * Gives offline node containers a fixed 32-entry array of offline nodes and exposes that array to
 * the base class through the CONFIGURED_NODES_LIST_PROP override.
 */
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.DmaStructure.Container.DmaSegment;

namespace Briririx.Adm.DeviceModel.Container.DmaSegment
{
    public abstract class NodesOfflineContainerBase : NodesContainerBase
    {
        [DataObjectContainerArray(32, "Adm.NodeIndex")]
        public DmaNodeOffline[] CONFIGURED_NODES_LIST;

        protected override DmaNodeConfigured[] CONFIGURED_NODES_LIST_PROP {
            get { return CONFIGURED_NODES_LIST; }
        }
    }
}
