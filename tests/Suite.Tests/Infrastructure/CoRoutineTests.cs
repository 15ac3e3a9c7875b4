/*
 * Tests the static CoRoutine scheduler through five scenarios. A module timer request suspends a
 * sequence until the test continues it. Cancelling a domain must not deadlock against a sequence
 * that is finishing on another thread. Disposing a wait handle, disposing an unrun context and
 * toggling breakpoints must each leave the registry consistent. Every test uses its own domain
 * string so that sequences left in the shared static state do not cross between tests.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Implementation.Clients.Infrastructure.Base;
using BrinoLin.Services.Infrastructure.Base.TimerService;
using PrireLin.Services.Implementation.Infrastructure.ModuleTimerService;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using Xunit;

namespace Suite.Tests.Infrastructure
{
    public class CoRoutineTests
    {
        /// <summary>
        /// Records the request id of each delay or synchronize call and never answers, so the test
        /// itself has to continue the sequence. The module name and delay are dropped.
        /// </summary>
        private sealed class ApplicationTimer : ITimerServer
        {
            public readonly List<int> Requests = new List<int>();

            public void DelayRequest(int requestId, string moduleName, TimeSpan delay)
            {
                Requests.Add(requestId);
            }

            public void SynchronizeRequest(int requestId, string moduleName)
            {
                Requests.Add(requestId);
            }
        }

        /// <summary>
        /// Records each response as "kind id success", for example "delay 42 True", so the test can
        /// compare the exact outcome with one string.
        /// </summary>
        private sealed class ModuleClient : IModuleTimerClient
        {
            public readonly List<string> Answers = new List<string>();

            public void DelayResponse(int requestId, CoDIAException result)
            {
                Answers.Add("delay " + requestId + " " + result.IsSuccess());
            }

            public void SynchronizeResponse(int requestId, CoDIAException result)
            {
                Answers.Add("synchronize " + requestId + " " + result.IsSuccess());
            }
        }

        [Fact]
        public void DelaySequenceWaitsForTheApplicationTimer()
        {
            ApplicationTimer timer = new ApplicationTimer();
            ModuleClient client = new ModuleClient();
            ModuleTimerServer server = new ModuleTimerServer("CoRoutineTests", "Module", client, timer);

            // 42 is the module's own id. The id the application timer receives belongs to the
            // suspended sequence, so the test reads it back from timer.Requests instead of
            // assuming a value.
            server.DelayRequest(42, TimeSpan.FromMilliseconds(10));

            // the sequence asked the application and is suspended until it answers
            int sequence = Assert.Single(timer.Requests);
            Assert.True(CoRoutine.IsSequenceRunning(sequence));
            Assert.Empty(client.Answers);

            // The answer carries the sequence's own id and success. The assertions that follow
            // require the client's answer to be recorded, and the sequence to be gone, by the time
            // ContinueSequence returns.
            CoRoutine.ContinueSequence(sequence, new TimerClientData.DelayResponse(sequence, CoDIAException.Success));

            Assert.Equal(new[] { "delay 42 True" }, client.Answers);
            Assert.False(CoRoutine.IsSequenceRunning(sequence));
        }

        /// <summary>
        /// Set once the proxy has resumed past its yield, telling the test that the finisher thread
        /// is inside the sequence's last step.
        /// </summary>
        private readonly ManualResetEvent _finishing = new ManualResetEvent(false);

        /// <summary>Yields once; continued, it takes its time to finish.</summary>
        [SequenceImplementationFound]
        private void Sequence_FinishSlowly_Proxy(SequenceContext context)
        {
            // On the first run ExecutionPosition is 0. If WaitForResponse(1) is true the proxy
            // returns and the code below the if block runs on a later call. If it is false,
            // BreakAfterYield is set and the proxy goes straight on to finish.
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition == 0)
            {
                context.Yield();
                if (context.WaitForResponse(1))
                    return;
                context.BreakAfterYield = true;
            }
            _finishing.Set();
            // The sleep holds the sequence in its final step so that the canceller thread acts
            // while the sequence is still running.
            Thread.Sleep(300); // the domain is cancelled meanwhile
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        [Fact]
        public void CancellingADomainWhileItsSequenceFinishesOnAnotherThreadEnds()
        {
            const string domain = "CoRoutineTests.Cancel";
            // SequenceFunction must be set before ExecuteSequence, which runs the proxy up to its
            // yield and leaves it waiting under RequestIdentifier.
            SequenceContext context = new SequenceContext(domain, SequenceSynchronizationType.Required);
            context.ContextInformation.SequenceFunction = Sequence_FinishSlowly_Proxy;
            CoRoutine.ExecuteSequence(context);
            int id = context.RequestIdentifier;
            Exception error = null;
            // Either thread stores its exception in error. Both threads are background threads, so
            // a hang cannot keep the test process alive.
            Thread finisher = new Thread(() => { try { CoRoutine.ContinueSequence(id); } catch (Exception e) { error = e; } }) { IsBackground = true };
            finisher.Start();
            // The cancel starts only after the finisher has signalled, so it overlaps the 300 ms
            // sleep.
            Assert.True(_finishing.WaitOne(5000));
            Thread canceller = new Thread(() => { try { CoRoutine.CancelSequence(domain); } catch (Exception e) { error = e; } }) { IsBackground = true };
            canceller.Start();

            // Because && short-circuits, the finisher is joined only if the canceller returned. A
            // mutual block therefore fails after at most 10 s instead of hanging.
            Assert.True(canceller.Join(5000) && finisher.Join(5000), "the cancel and the finish block each other");
            Assert.Null(error);
            Assert.False(CoRoutine.IsSequenceRunning(id));
        }

        [Fact]
        public void AWaitHandleDisposedWithoutEndWaitLeavesLaterSequencesAlone()
        {
            const string domain = "CoRoutineTests.Wait";
            // The wait is begun and disposed without EndWait. The test passes if a new context in
            // the same domain can then be created and cancelled normally.
            CoRoutine.BeginWait(domain).Dispose();

            SequenceContext context = new SequenceContext(domain);
            CoRoutine.CancelSequence(context.RequestIdentifier);
        }

        [Fact]
        public void AContextDisposedBeforeItRanIsUnregistered()
        {
            SequenceContext context = new SequenceContext("CoRoutineTests.Dispose");
            // The id is read before Dispose so it can still be checked after the context is gone;
            // the context never ran.
            int id = context.RequestIdentifier;
            context.Dispose();
            Assert.False(CoRoutine.IsSequenceRunning(id));
        }

        [Fact]
        public void BreakpointsOfASequenceAreActivatedAndDeactivated()
        {
            SequenceContext context = new SequenceContext("CoRoutineTests.Breakpoints");
            // Activating two breakpoints by request id shows up at once in the context's
            // BreakpointsCounter, and deactivating resets it to 0. The final cancel removes the
            // never-run context from CoRoutine.
            CoRoutine.Diagnostic.AutomaticBreakpoints.Activate(context.RequestIdentifier, 2);
            Assert.Equal(2, context.BreakpointsCounter);
            CoRoutine.Diagnostic.AutomaticBreakpoints.Deactivate(context.RequestIdentifier);
            Assert.Equal(0, context.BreakpointsCounter);
            CoRoutine.CancelSequence(context.RequestIdentifier);
        }
    }
}
