/*
 * Groups one segment's offline data into alarm, general, measured-data, module, node-management
 * and node containers; the up/download sequences reach each segment's CONFIGURED_NODES_LIST
 * through Nodes.
 */
using Briririx.Adm.DeviceModel.Container.DmaSystem;
using PrireLin.Frameworks.DataObjects;
using Briririx.Adm.DeviceModel.DmaStructure.Container.DmaSegment;

namespace Briririx.Adm.DeviceModel.Container.DmaSegment
{
    [DeviceModelOnlyContainer]
    [TreenodeCommContext("Area", "Segment")]
    public class SegmentOfflineDeviceModelContainer : DataObjectContainerBase
    {
        public AlarmsOfflineContainer Alarms;
        public SegmentGeneralOfflineContainer General;
        public MeasuredDataOfflineContainer MeasuredData;
        public ModuleOfflineContainer Module;
        public NodeManagementOfflineContainer NodeManagement;
        public DeviceModelNodesOfflineContainer Nodes;

    }
}
