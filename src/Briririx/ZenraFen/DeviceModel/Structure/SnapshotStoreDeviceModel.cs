/*
 * Holds 64 snapshot-store segment models for the "HD2-GT-2AD.FF.IO" module type and exposes them
 * through the base class's Segment_ property. The getter returns the same array instance typed by
 * its base element type, so the base works on these 64 entries.
 */
using Briririx.Adm.DeviceModel.Snapshot;
using Briririx.ZenraFen.DeviceModel.Structure.Container;
using BrinoLin.Infrastructure.AsynchronousExecution;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;

namespace Briririx.ZenraFen.DeviceModel.Structure
{
    [DeviceModelOnlyContainer]
    public class SnapshotStoreDeviceModel : SnapshotStoreDeviceModelBase
    {
        [DataObjectContainerArray(64)]
        public DgwSnapshotStoreSegmentDeviceModel[] Segment;
        public override SnapshotStoreSegmentDeviceModel[] Segment_
        {
            get
            {
                return Segment;
            }
        }

        public override string SupportedModuleType
        {
            get { return "HD2-GT-2AD.FF.IO"; }
        }

        [Sequence]
        [SequenceParameter("index", typeof(int))]
        public override void Sequence_SynchronizePersistentSnapshots(SequenceContext context, int index)
        {
        }
    }
}
