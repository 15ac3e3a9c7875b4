using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

using Briririx.Adm.DeviceModel.Container;
using Briririx.Adm.DeviceModel.Container.DmaSystem;
using Briririx.Adm.DeviceModel.Container.DmaSegment;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel
{
    /// <summary>
    /// Offline DMA short description for Master and Slave
    /// </summary>
    public class SystemOfflineDeviceModel : SystemOfflineDeviceModelBase
    {
        /// <summary>
        /// All segment of the ADM devices.
        /// </summary>
        [DataObjectContainerArray(4)]
        public SegmentOfflineDeviceModelContainer[] Segment;

        /// <summary>
        /// All segment of the ADM devices.
        /// </summary>
        public override SegmentOfflineDeviceModelContainer[] Segment_
        {
            // Gives base-class code access to the same segment array.
            get
            {
                return this.Segment;
            }
        }
    }
}
