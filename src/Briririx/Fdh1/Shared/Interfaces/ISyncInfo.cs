/*
 * Reports per-segment sync state and whether an upload, download or firmware update is pending,
 * with a change event for each of those three flags.
 */
using System;

namespace Briririx.Fdh1.Shared.Interfaces
{
    public interface ISyncInfo
    {
        bool IsInSync(Guid segmentUuid);

        bool UploadRequired { get; }

        bool DownloadRequired { get; }

        bool FirmwareUpdateAvailable { get; }

        event EventHandler UploadRequiredChanged;

        event EventHandler DownloadRequiredChanged;

        event EventHandler FirmwareUpdateAvailableChanged;
    }
}
