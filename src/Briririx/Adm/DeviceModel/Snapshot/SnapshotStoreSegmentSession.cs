using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using Briririx.Adm.DeviceModel.DataObjects;

namespace Briririx.Adm.DeviceModel.Snapshot
{
    /// <summary>
    /// Session container holding the snapshot report list of a segment.
    /// </summary>
    [SessionOnlyContainer]
    public class SnapshotStoreSegmentSession : DataObjectContainerBase
    {
        #region At
        /// <summary>
        /// List of snapshot reports
        /// </summary>
        [NoConstraints]
        public SnapshotListArrayDataObject SnapshotReportList;
        #endregion // At
    }
}
