using System.Collections;
using System.Threading;

namespace BrinoLin.Infrastructure.AsynchronousExecution
{
    /// <summary>
    /// Moves a sequence that yields to it (context.YieldForScheduling(worker)) to a background
    /// thread: the thread that ran it so far (e.g. the GUI thread whose change started it) is free
    /// at once, and the sequence goes on on a pool thread.
    /// </summary>
    public class SequenceBackgroundWorker : ISchedulable
    {
        public void Schedule(SequenceContext context)
        {
            CoRoutine.ExecuteSequenceFunction(context, Sequence_ToBackground(context));
        }

        [SequenceFunction("ToBackground")]
        private static IEnumerable Sequence_ToBackground(SequenceContext context)
        {
            int requestIdentifier = context.RequestIdentifier;
            ThreadPool.QueueUserWorkItem(delegate { CoRoutine.ContinueSequence(requestIdentifier); });
            yield return context.WaitForResponse();
        }
    }
}
