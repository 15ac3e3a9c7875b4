/*
 * Runs sequence functions through CoRoutine in several forms and checks that each goes on with
 * every answer. Ask answers the context's current request either at once on the calling thread or
 * 50 ms later from a pool thread, through CoRoutine.ContinueSequence with the context's
 * RequestIdentifier. The stepped iterators yield at each WaitForResponse, the one-piece forms test
 * WaitForResponse's return in an if, and the SequenceDefinition forms call Yield and
 * WaitForResponse(n) by hand. The tests share _result and _done as instance fields, and xUnit
 * gives each test a new instance.
 */
using System.Collections;
using System.Threading;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Exceptions;
using Xunit;

namespace Suite.Tests.Framework
{
    /// <summary>
    /// Sequences of the input form (SequenceFunction: each wait a context.WaitForResponse()), as
    /// 082's topology adapter (stepped, yield return at each wait) and 056's segment management
    /// (run in one piece) write them: each goes on with the answer, whether it comes later from
    /// another thread or at once.
    /// </summary>
    public class SequenceFunctionTests
    {
        private const string Domain = "SequenceFunctionTests";
        /// <summary>
        /// Set by Sequence_Twice at its end; the stepped test waits on it because the answers may
        /// come on a pool thread.
        /// </summary>
        private readonly ManualResetEvent _done = new ManualResetEvent(false);
        private string _result;

        private static void Ask(SequenceContext context, string answer, bool atOnce)
        {
            // The identifier is read before the answer is scheduled, so the pool thread continues
            // the request that was current when it was asked.
            int id = context.RequestIdentifier;
            if (atOnce)
                CoRoutine.ContinueSequence(id, CoDIAException.Success, answer);
            else
                ThreadPool.QueueUserWorkItem(delegate { Thread.Sleep(50); CoRoutine.ContinueSequence(id, CoDIAException.Success, answer); });
        }

        [SequenceFunction("Twice")]
        private IEnumerable Sequence_Twice(SequenceContext context, bool atOnce)
        {
            Ask(context, "a", atOnce);
            yield return context.WaitForResponse();
            // The first response parameter is the string that was passed to Ask.
            string first = (string)context.ExecutionResult.Result.ResponseParameters[0];
            Ask(context, "b", atOnce);
            yield return context.WaitForResponse();
            // "a" followed by "b" gives "ab".
            _result = first + (string)context.ExecutionResult.Result.ResponseParameters[0];
            context.SetSequenceResult(CoDIAException.Success, _result);
            _done.Set();
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ASteppedSequenceGoesOnWithEachAnswer(bool atOnce)
        {
            SequenceContext context = new SequenceContext(Domain);
            // The sequence may finish inside this call or later on a pool thread, hence the wait
            // on _done.
            CoRoutine.ExecuteSequenceFunction(context, Sequence_Twice(context, atOnce));
            Assert.True(_done.WaitOne(5000), "the sequence was not continued");
            Assert.Equal("ab", _result);
        }

        [Fact]
        public void ASequenceRunInOnePieceWaitsForItsSteppedChild()
        {
            SequenceContext context = new SequenceContext(Domain);
            string parentSaw = null;
            CoRoutine.ExecuteSequenceFunction(context, delegate
            {
                // NewChild links the child to this context, so the WaitForResponse below receives
                // the child's sequence result, "ab".
                SequenceContext child = context.NewChild();
                CoRoutine.ExecuteSequenceFunction(child, Sequence_Twice(child, false));
                if (context.WaitForResponse())
                    parentSaw = (string)context.ExecutionResult.Result.ResponseParameters[0];
            });
            Assert.Equal("ab", parentSaw);
            Assert.True(context.IsFinished());
        }

        // the half-woven form of 010's snapshot storage ([SequenceDefinition]), called as a plain method
        [SequenceDefinition]
        private void Sequence_Ask(SequenceContext context, string answer)
        {
            CoRoutine.BeginSequenceDefinition(context);
            Ask(context, answer, false);
            // When WaitForResponse(1) returns true the method returns here; otherwise it sets
            // BreakAfterYield and goes on to use the answer.
            context.Yield(); if (context.WaitForResponse(1)) return; else context.BreakAfterYield = true;
            // Appends "!", so an answer of "x" becomes "x!" for the caller.
            context.SetSequenceResult(CoDIAException.Success, context.ExecutionResult.Result.ResponseParameters[0] + "!");
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        [SequenceDefinition]
        private void Sequence_AskTwice(SequenceContext context)
        {
            CoRoutine.BeginSequenceDefinition(context);
            // Each child context runs Sequence_Ask; the parent then waits for it and reads its
            // result.
            Sequence_Ask(context.NewChild(), "x");
            context.Yield(); if (context.WaitForResponse(1)) return; else context.BreakAfterYield = true;
            string first = (string)context.ExecutionResult.Result.ResponseParameters[0];
            Sequence_Ask(context.NewChild(), "y");
            context.Yield(); if (context.WaitForResponse(2)) return; else context.BreakAfterYield = true;
            // "x!" followed by "y!" gives "x!y!".
            _result = first + context.ExecutionResult.Result.ResponseParameters[0];
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        [Fact]
        public void ASequenceDefinitionCalledAsAMethodGoesOnWithItsChildrensAnswers()
        {
            SequenceContext context = new SequenceContext(Domain);
            // Called as a plain method, even though the answers come from a pool thread; the test
            // reads _result right after the call returns.
            Sequence_AskTwice(context);
            Assert.Equal("x!y!", _result);
            Assert.True(context.IsFinished());
        }

        // the input form of 010's monitoring container ([SequenceImplementation] run as a plain method)
        [Fact]
        public void CallWaitsForTheChildSequenceAndTakesItsResult()
        {
            SequenceContext context = new SequenceContext(Domain);
            // Call runs Sequence_Ask with "z" and puts its result into this context's
            // ExecutionResult, so "z" becomes "z!".
            context.Call<string>(Sequence_Ask, "z");
            Assert.Equal("z!", context.ExecutionResult.Result.ResponseParameters[0]);
        }

        // the form of 056's segment management: waits in ifs, a Break where it ends after a dialog
        [SequenceFunction("AskThenBreak")]
        private IEnumerable Sequence_AskThenBreak(SequenceContext context, bool atOnce)
        {
            Ask(context, "p", atOnce);
            // In one piece, WaitForResponse returns once the answer is there, and "p" is stored.
            if (context.WaitForResponse())
            {
                _result = (string)context.ExecutionResult.Result.ResponseParameters[0];
                Ask(context, "q", atOnce);
                // Break ends the sequence here, so the line that appends "never" is not reached
                // and the answer to "q" is never read.
                yield return context.Break();
            }
            _result += "never";
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ASequenceRunInOnePieceEndsAtItsBreakOnceTheAnswerIsThere(bool atOnce)
        {
            SequenceContext context = new SequenceContext(Domain);
            CoRoutine.ExecuteSequenceFunctionInOnePiece(context, Sequence_AskThenBreak(context, atOnce));
            // _result staying "p" shows that the sequence ended at its Break.
            Assert.Equal("p", _result);
            Assert.True(context.IsFinished());
        }

        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
        private static void Sequence_Short(SequenceContext context)
        {
        }

        /// <summary>
        /// A context whose sequence function is static and has fewer than two "_" in its name (as
        /// the framework's Sequence_NothingToDo) prints itself, as a DbC failure logs it.
        /// </summary>
        [Fact]
        public void AContextOfAStaticSequenceFunctionWithAShortNamePrintsItself()
        {
            SequenceContext context = new SequenceContext(Domain);
            // ToString() has to begin with the method name and " ["; ToString(true) has to include
            // the full name of the declaring type.
            context.ContextInformation.SequenceFunction = Sequence_Short;
            Assert.StartsWith("Sequence_Short [", context.ToString());
            Assert.Contains(typeof(SequenceFunctionTests).FullName, context.ToString(true));
        }
    }
}
