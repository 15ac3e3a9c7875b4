/*
 * Features a host form exposes to its controls: database, document manager and sync state, a flag
 * for a running modal function, and actions to activate, edit, open or pick segments.
 */
using System;
using Briririx.Fdh1.Shared.Database;

namespace Briririx.Fdh1.Shared.Interfaces
{
    public interface IHostFormCallbacks
    {
        IDatabase Database { get; }

        IDocumentManager DocumentManager { get; }

        ISyncInfo SyncInfo { get; }

        bool ModalFunctionRunning { get; }

        bool ActivateSegment(Guid segmentUuid, bool switchToFdh1Tab = false);

        void EditSegment(Guid segmentUuid);

        void OpenSegmentInDatabaseManagement(Guid segmentUuid);

        Segment SelectSegmentFromDialog(bool showUnspecificSegment, bool showCustomizedSegment);
    }
}
