using System.Collections;
using System.Diagnostics;
using System.Threading;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Exceptions;
using Xunit;

namespace Suite.Tests.Framework
{
    /// <summary>
    /// A stepped sequence (as 010's alarm history reader is written) that yields for scheduling to
    /// the background worker, a delay and a child request goes on after each, in order, the delay
    /// keeping it back for its time, and takes the request's result.
    /// </summary>
    public class YieldForSchedulingTests
    {
        private readonly ManualResetEvent _done = new ManualResetEvent(false);
        private string _steps = "";
        private long _delayed;

        private static void Sequence_Answer(SequenceContext context)
        {
            CoRoutine.ExecuteSequenceFunction(context, Sequence_AnswerSteps(context));
        }

        private static IEnumerable Sequence_AnswerSteps(SequenceContext context)
        {
            int id = context.RequestIdentifier;
            ThreadPool.QueueUserWorkItem(delegate { CoRoutine.ContinueSequence(id, CoDIAException.Success, "answer"); });
            yield return context.WaitForResponse();
        }

        private IEnumerable Sequence_Steps(SequenceContext context, CoRoutineDelay delay)
        {
            int caller = Thread.CurrentThread.ManagedThreadId;
            yield return context.YieldForScheduling(new SequenceBackgroundWorker());
            _steps += Thread.CurrentThread.ManagedThreadId != caller ? "background," : "same thread,";
            Stopwatch watch = Stopwatch.StartNew();
            yield return context.YieldForScheduling(delay);
            _delayed = watch.ElapsedMilliseconds;
            yield return context.YieldForScheduling(Sequence_Answer);
            _steps += (string)context.ExecutionResult.Result.ResponseParameters[0];
            _done.Set();
        }

        [Fact]
        public void ASteppedSequenceGoesOnAfterEachWorkItYieldedTo()
        {
            SequenceContext context = new SequenceContext("YieldForSchedulingTests");
            CoRoutine.ExecuteSequenceFunction(context, Sequence_Steps(context, new CoRoutineDelay { TimeOut = 200 }));
            Assert.True(_done.WaitOne(5000), "the sequence was not continued");
            Assert.Equal("background,answer", _steps);
            Assert.True(_delayed >= 150, "delayed " + _delayed + " ms");
        }
    }
}
