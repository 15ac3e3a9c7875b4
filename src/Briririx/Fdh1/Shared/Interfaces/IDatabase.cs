/*
 * Database access for host-form clients: root and segment lookup by Guid, adding documents with
 * optional date, tag and open flag, setting segment base snapshots, and change events.
 */
using System;
using Briririx.Fdh1.Shared.Database;

namespace Briririx.Fdh1.Shared.Interfaces
{
    public interface IDatabase
    {
        Fdh1Root GetRoot();
        Segment GetSegment(Guid segmentUuid);
        Document AddDocument(Guid segmentUuid, string label, SqlDatabaseDef.Documents.Type_Values documentType, byte[] data, DateTime? dateAdded = null, string tag = null, bool open = false);

        uint SetSegmentBaseSnapshot(Guid segmentUuid, string data);

        event EventHandler<SqlDatabaseItemModifedEventArgs> SegmentDataChanged;
        event EventHandler<EventArgs> DeviceDataChanged;
    }
}
