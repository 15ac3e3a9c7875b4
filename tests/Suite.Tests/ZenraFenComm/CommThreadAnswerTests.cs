using System.Threading;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Exceptions;
using Xunit;

namespace Suite.Tests.ZenraFenComm
{
    /// <summary>
    /// The rule the device model communication's forwarding rests on: a synchronized sequence
    /// (DMCommMasterServer's ForwardSequence) whose request the gateway comm server answers on its
    /// comm thread before the sequence has yielded is continued with that answer after its yield.
    /// </summary>
    public class CommThreadAnswerTests
    {
        private readonly AsyncResult _answer = new AsyncResult(0, CoDIAException.Success);
        private readonly ManualResetEvent _continued = new ManualResetEvent(false);
        private AsyncResult _taken;
        private bool _refused;

        [SequenceImplementationFound]
        private void Sequence_Close(SequenceContext context)
        {
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition == 0)
            {
                int requestId = context.RequestIdentifier;
                Thread commThread = new Thread(delegate()
                {
                    try
                    {
                        CoRoutine.ContinueSequence(requestId, _answer);
                    }
                    catch (System.Exception)
                    {
                        _refused = true;
                    }
                });
                commThread.Start();
                // the comm thread answers at once, before this sequence yields
                commThread.Join(200);
                context.Yield();
                if (context.WaitForResponse(1))
                    return;
            }
            _taken = context.ExecutionResult.Result;
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
            _continued.Set();
        }

        [Fact]
        public void AnAnswerBeforeTheYieldFromTheCommThreadContinuesTheSequence()
        {
            SequenceContext context = new SequenceContext("CommThreadAnswerTests");
            context.ContextInformation.SequenceFunction = Sequence_Close;
            CoRoutine.ExecuteSequence(context);
            Assert.True(_continued.WaitOne(5000), "the answer was lost");
            Assert.False(_refused);
            Assert.Same(_answer, _taken);
        }
    }
}
