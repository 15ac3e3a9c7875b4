namespace BrinoLin.Infrastructure.AsynchronousExecution.Implementation
{
    /// <summary>Synchronize asynchronous sequences with a managed wait which can be interrupted</summary>
    internal class SequenceSynchronizationThreadInterruptible : SequenceSynchronization
    {
        public SequenceSynchronizationThreadInterruptible()
        {
        }

        /// <summary>
        /// Managed wait, so Thread.Interrupt can break the blocked EndWait.
        /// </summary>
        protected override void WaitForSingleObject()
        {
            // Waits on the same event that the base class sets when the last sequence finishes.
            SyncEvent.WaitOne();
        }
    }
}
