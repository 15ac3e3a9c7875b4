/*
 * Runs sequences that keep a local across a yield. Sequence_Ask doubles its argument, arranges a
 * continuation carrying a string, either before its yield or from a pool thread 100 ms later, and
 * stores "doubled answer" in _result and as its sequence result. The parent proxy runs
 * Sequence_Ask as a child, resumes with the child's result in _parentSaw and sets _parentDone. The
 * tests read those fields after the sequences end.
 */
using System.Threading;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Exceptions;
using Xunit;

namespace Suite.Tests.Infrastructure
{
    /// <summary>
    /// Sequences written with the co-routine's frame calls (BeginSequenceImplementation,
    /// PersistentVariable, EnterSequence, After, ExitSequence), as 071's node tag repository
    /// server and offline GUI port are: run in one piece, they wait at a yield until continued.
    /// </summary>
    public class InPlaceSequenceTests
    {
        /// <summary>
        /// All three tests use this one domain.
        /// </summary>
        private const string Domain = "InPlaceSequenceTests";

        private string _result;
        private string _parentSaw;
        private readonly ManualResetEvent _parentDone = new ManualResetEvent(false);

        /// <summary>
        /// Asks for an answer (from another thread later, or at once) and ends with its local and
        /// the answer.
        /// </summary>
        private void Sequence_Ask(SequenceContext context, int value, bool answerAtOnce)
        {
            // The arguments are handed to the frame first. PersistentVariable declares doubled as
            // a value kept across the yield, which the "8 later" and "10 now" results check.
            CoRoutine.BeginSequenceImplementation(context, value, answerAtOnce);
            int doubled;
            CoRoutine.PersistentVariable(out doubled);
            CoRoutine.EnterSequence();
            doubled = value * 2;
            int id = context.RequestIdentifier;
            // With answerAtOnce the continuation arrives before Yield, and the sequence then goes
            // straight on. Otherwise a pool thread continues it after 100 ms.
            if (answerAtOnce)
                CoRoutine.ContinueSequence(id, CoDIAException.Success, "now");
            else
                ThreadPool.QueueUserWorkItem(delegate { Thread.Sleep(100); CoRoutine.ContinueSequence(id, CoDIAException.Success, "later"); });
            context.Yield();
            if (context.WaitForResponse(1))
            {
                CoRoutine.After(context);
            }
            else context.BreakAfterYield = true;
            // Worked example: value 4 gives doubled 8, and ResponseParameters[0] is the string
            // passed to ContinueSequence, so the result is "8 later".
            _result = doubled + " " + context.ExecutionResult.Result.ResponseParameters[0];
            // The result set here is what a parent reads as its ResponseParameters[0] when it
            // resumes.
            context.SetSequenceResult(CoDIAException.Success, _result);
            CoRoutine.ExitSequence();
        }

        [SequenceImplementationFound]
        private void Sequence_Parent_Proxy(SequenceContext context)
        {
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition == 0)
            {
                // The child is created from the parent's context and answered later, so the parent
                // yields and waits for the child's result.
                Sequence_Ask(context.NewChild(), 21, false);
                context.Yield();
                if (context.WaitForResponse(1))
                    return;
                context.BreakAfterYield = true;
            }
            // Worked example: the child ran with 21, so the string read here is "42 later".
            _parentSaw = (string)context.ExecutionResult.Result.ResponseParameters[0];
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
            _parentDone.Set();
        }

        [Fact]
        public void ASequenceWaitsAtItsYieldUntilContinuedAndKeepsItsLocals()
        {
            SequenceContext context = new SequenceContext(Domain);
            Sequence_Ask(context, 4, false);
            // Sequence_Ask returns only after the pool thread's continuation has let it finish, so
            // _result is already set.
            Assert.Equal("8 later", _result);
            Assert.True(context.IsFinished());
        }

        [Fact]
        public void AnAnswerBeforeTheYieldLetsTheSequenceGoStraightOn()
        {
            SequenceContext context = new SequenceContext(Domain);
            Sequence_Ask(context, 5, true);
            Assert.Equal("10 now", _result);
            Assert.True(context.IsFinished());
        }

        [Fact]
        public void TheParentOfSuchASequenceGoesOnWithItsResult()
        {
            SequenceContext context = new SequenceContext(Domain);
            context.ContextInformation.SequenceFunction = Sequence_Parent_Proxy;
            CoRoutine.ExecuteSequence(context);
            // The parent is resumed on another thread, so the test waits on the event with a 5 s
            // bound.
            Assert.True(_parentDone.WaitOne(5000), "the parent was not continued");
            Assert.Equal("42 later", _parentSaw);
        }
    }
}
