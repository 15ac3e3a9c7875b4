namespace Briririx.Adm.DeviceModel.Snapshot
{
    using PrireLin.Frameworks.DataObjects;
    using Briririx.Adm.DeviceModel.DataObjects;

    /// <summary>
    /// Holds imported reports
    /// </summary>
    public interface ISnapshotSegmentStorage
    {
        /// <summary>
        /// Gets the reports.
        /// </summary>
        SnapshotArrayDataObject Reports { get; }

        /// <summary>
        /// Gets the report list.
        /// </summary>
        SnapshotListArrayDataObject ReportList { get; }
    }
}
