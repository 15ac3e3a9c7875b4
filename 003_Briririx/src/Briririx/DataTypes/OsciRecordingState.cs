namespace Briririx.DataTypes
{
    /// <summary>
    /// The states of an oscilloscope recording (device model) and of the recorder (GUI).
    /// </summary>
    public enum OsciRecordingState
    {
        None,
        Initializing,
        Started,
        WaitForTrigger,
        TriggerAndRecord,
        Recording,
        WaitForMultiRecord,
        TransferData,
        Finished,
        Error,
        RecorderRecording,
        RecorderFinishing,
        RecorderDone,
        RecorderCancelled
    }
}
