using PrireLin.Infrastructure.Helper;

namespace Briririx.DataTypes
{
    /// <summary>
    /// The states of an oscilloscope recording (device model) and of the recorder (GUI).
    /// </summary>
    public enum OsciRecordingState
    {
        [EnumEntryLabel]
        None,
        [EnumEntryLabel]
        Initializing,
        [EnumEntryLabel]
        Started,
        [EnumEntryLabel]
        WaitForTrigger,
        [EnumEntryLabel]
        TriggerAndRecord,
        [EnumEntryLabel]
        Recording,
        [EnumEntryLabel]
        WaitForMultiRecord,
        [EnumEntryLabel]
        TransferData,
        [EnumEntryLabel]
        Finished,
        [EnumEntryLabel]
        Error,
        [EnumEntryLabel]
        RecorderRecording,
        [EnumEntryLabel]
        RecorderFinishing,
        [EnumEntryLabel]
        RecorderDone,
        [EnumEntryLabel]
        RecorderCancelled
    }
}
