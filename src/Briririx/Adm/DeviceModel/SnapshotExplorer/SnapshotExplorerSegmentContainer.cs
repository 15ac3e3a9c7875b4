/*
 * A session-only container that groups a segment's general offline session data under its one
 * General member.
 */
using PrireLin.Frameworks.DataObjects;
using Briririx.Adm.DeviceModel.Container.DmaSegment;

namespace Briririx.Adm.DeviceModel.SnapshotExplorer
{
    [SessionOnlyContainer]
    public class SnapshotExplorerSegmentContainer : DataObjectContainerBase
    {
        #region Members

        public SegmentGeneralOfflineSessionContainer General;

        #endregion

        #region Constructors
        #endregion
    }
}
