using System.Collections;
using System.Threading;

namespace BrinoLin.Infrastructure.AsynchronousExecution
{
    /// <summary>
    /// A pause of a sequence that yields to it (context.YieldForScheduling(delay)): the sequence
    /// goes on once TimeOut milliseconds have passed (0: at once, after the others waiting have
    /// had their turn); meanwhile it holds no thread.
    /// </summary>
    public class CoRoutineDelay : ISchedulable
    {
        /// <summary>
        /// The pause in milliseconds.
        /// </summary>
        public int TimeOut { get; set; }

        public void Schedule(SequenceContext context)
        {
            CoRoutine.ExecuteSequenceFunction(context, Sequence_Delay(context, TimeOut));
        }

        [SequenceFunction("Delay")]
        private static IEnumerable Sequence_Delay(SequenceContext context, int timeOut)
        {
            int requestIdentifier = context.RequestIdentifier;
            // (a sequence cancelled meanwhile is not continued)
            using (new Timer(delegate { if (CoRoutine.IsSequenceRunning(requestIdentifier)) CoRoutine.ContinueSequence(requestIdentifier); }, null, timeOut < 0 ? 0 : timeOut, Timeout.Infinite))
            {
                yield return context.WaitForResponse();
            }
        }
    }
}
