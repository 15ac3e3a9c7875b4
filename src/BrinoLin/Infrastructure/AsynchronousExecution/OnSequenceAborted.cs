namespace BrinoLin.Infrastructure.AsynchronousExecution
{
    /// <summary>
    /// What a sequence does when a run of it was aborted (SequenceAttribute.RestartBehavior).
    /// </summary>
    public enum OnSequenceAborted
    {
        /// <summary>Later starts run the sequence again as usual.</summary>
        Continue
    }
}
