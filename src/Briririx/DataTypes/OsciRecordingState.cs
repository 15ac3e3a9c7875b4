using PrireLin.Infrastructure.Helper;

namespace Briririx.DataTypes
{
    /// <summary>
    /// The states of an oscilloscope recording (device model), which the recorder (GUI) reads under
    /// its own names: recording (the data comes), finishing (a part of several done), done, and
    /// cancelled (the recording ended without data, cancelled or failed).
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
        RecorderRecording = TransferData,
        RecorderFinishing = WaitForMultiRecord,
        RecorderDone = Finished,
        RecorderCancelled = Error
    }
}
