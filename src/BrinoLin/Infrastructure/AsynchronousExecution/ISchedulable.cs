namespace BrinoLin.Infrastructure.AsynchronousExecution
{
    /// <summary>
    /// What a sequence yields to for scheduling (SequenceContext.YieldForScheduling): a piece of
    /// work that runs as the child sequence given and ends it (its result is then the yielding
    /// sequence's), e.g. a delay (CoRoutineDelay) or a move to a background thread
    /// (SequenceBackgroundWorker).
    /// </summary>
    public interface ISchedulable
    {
        /// <summary>
        /// Starts the work as the sequence of the (child) context given.
        /// </summary>
        void Schedule(SequenceContext context);
    }
}
