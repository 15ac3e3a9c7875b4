/*
 * Keeps two snapshot data objects in public fields of a data-object container and exposes them to
 * ISnapshotSegmentStorage callers as getter-only properties.
 */
using Briririx.Adm.DeviceModel.DataObjects;
using PrireLin.Frameworks.DataObjects;

namespace Briririx.Adm.DeviceModel.Snapshot
{
    [DeviceModelOnlyContainer]
    public class SnapshotSegmentPersistentStorage : DataObjectContainerBase, ISnapshotSegmentStorage
    {
        [Persistent()]
        [NoConstraints()]
        public SnapshotArrayDataObject SnapshotReports;

        [Persistent()]
        [NoConstraints()]
        public SnapshotListArrayDataObject SnapshotReportList;

        /// <summary>
        /// The getter returns whatever the field holds when it is read, so assigning a new object
        /// to the field changes what later callers get.
        /// </summary>
        public SnapshotArrayDataObject Reports => SnapshotReports;

        public SnapshotListArrayDataObject ReportList => SnapshotReportList;
    }
}
