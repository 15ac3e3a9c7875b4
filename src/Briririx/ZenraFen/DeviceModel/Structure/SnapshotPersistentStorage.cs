/*
 * Holds per-segment snapshot storage and, as an initialization sequence step, copies each
 * segment's SnapshotReports and SnapshotReportList values into the matching segment of a snapshot
 * store, then reports success to the sequence context.
 */
using Briririx.Adm.DeviceModel.Container.DmaSegment;
using Briririx.Adm.DeviceModel.Snapshot;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;

namespace Briririx.ZenraFen.DeviceModel.Structure
{
    [DeviceModelOnlyContainer]
    public class SnapshotPersistentStorage : DataObjectContainerBase
    {
		/// <summary>
		/// The attribute sizes the array at 64; Sequence_Initialize requires the snapshot store to
		/// have the same segment count.
		/// </summary>
		[DataObjectContainerArray(64)]
        public SnapshotSegmentPersistentStorage[] Segment;
        
		public void Sequence_Initialize(
			SequenceContext context,
            SegmentOfflineDeviceModelContainer[] segment,
             SnapshotStoreDeviceModel snapshotStore)
		{
			// The segment parameter is only null-checked; the copy reads from this container's own
			// Segment array.
			DbC.RequireParameterNotNull(this, context, segment, snapshotStore);
			DbC.Require(this, snapshotStore.Segment.Length == Segment.Length, "Segment count not equal!");
			for (int i = 0; i < snapshotStore.Segment.Length; i++)
            {
                // Copied index by index, so segment i here fills segment i of the store.
                snapshotStore.Segment[i].SnapshotReports.Value = Segment[i].SnapshotReports.Value;
                snapshotStore.Segment[i].SnapshotReportList.Value = Segment[i].SnapshotReportList.Value;
            }
            
            // Success is set only after every segment has been copied.
            context.SetSequenceResult(CoDIAException.Success);
		}
    }

}
