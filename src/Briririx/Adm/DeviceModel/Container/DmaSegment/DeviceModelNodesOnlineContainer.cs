using PrireLin.Frameworks.DataObjects;
using Briririx.DataTypes;

namespace Briririx.Adm.DeviceModel.Container.DmaSegment
{
    public class DeviceModelNodesOnlineContainer : NodesOnlineContainerBase
    {
        /// <summary>
        /// 32 slots, in line with POSITIONS_IN_CONFIGURED_NODES_LIST.
        /// </summary>
        [DataObjectContainerArray(32, "Adm.NodeIndex")]
        public DmaNodeOnlineDeviceModelConfigured[] CONFIGURED_NODES_LIST;

        [DataObjectContainerArray(32)]
        public DmaNodeOnlineUnconfigured[] UNCONFIGURED_NODES_LIST;

		#region Nodes Short List

        /// <summary>
        /// Indicates whether an address is already used by another configured node, configured nodes list or the nodes short list.
        /// </summary>
        protected override bool IsAddressUsedInShortLists(byte address)
        {
            if (base.IsAddressUsedInShortLists(address))
            {
                return true;
            }

            // Checks the device short list as well as the internal address list.
            foreach (NodesShortListItem nodesShortListItem in NODES_SHORT_LIST.Value)
            {
                if (nodesShortListItem.ADDRESS == address)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region Configured Nodes List

        /// <summary>
        /// Property to access the configured nodes list
        /// </summary>
        protected override DmaNodeConfigured[] CONFIGURED_NODES_LIST_PROP
        {
            get => CONFIGURED_NODES_LIST;
        }
        #endregion
    }


}
