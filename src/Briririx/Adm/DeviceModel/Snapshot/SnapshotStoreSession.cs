/*
 * Session-only container holding an import counter and its maximum, an array of four segment
 * session containers, and a persistent XML document of relay output reports.
 */
using PrireLin.Frameworks.DataObjects;

namespace Briririx.Adm.DeviceModel.Snapshot
{
    [SessionOnlyContainer()]
    public class SnapshotStoreSession : DataObjectContainerBase
    {
        [NoConstraints()]
        public U32DataObject ImportCounter;

        [NoConstraints()]
        public U32DataObject ImportCounterMax;

        [DataObjectContainerArray(4)]
        public SnapshotStoreSegmentSession[] Segment;

        [NoConstraints()]
        [Persistent()]
        public XmlDocumentDataObject RelayOutputReports;
    }
}
