using System;
using System.Collections.Generic;
using System.Threading;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Implementation.Clients.Infrastructure.Base;
using BrinoLin.Services.Infrastructure.Base.TimerService;

namespace BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder
{
    /// <summary>
    /// The timer of a device application that its modules' timers (ModuleTimerServer) ask: it
    /// continues the asking sequence on the application's own thread, at once (synchronize) or
    /// after a delay, so that work of other threads (e.g. a PFDCP stack) is brought into the
    /// application's sequences one after the other.
    /// </summary>
    public class ApplicationTimer : ITimerServer, IDisposable
    {
        private readonly Queue<Action> _queue = new Queue<Action>();
        private readonly Thread _thread;
        private bool _stopped;

        public ApplicationTimer()
        {
            _thread = new Thread(Run) { IsBackground = true, Name = "ApplicationTimer" };
            _thread.Start();
        }

        public void DelayRequest(int requestId, string moduleName, TimeSpan delay)
        {
            Timer timer = null;
            timer = new Timer(delegate
            {
                timer.Dispose();
                Post(delegate { CoRoutine.ContinueSequence(requestId, new TimerClientData.DelayResponse(requestId, CoDIAException.Success)); });
            }, null, delay, TimeSpan.FromMilliseconds(-1));
        }

        public void SynchronizeRequest(int requestId, string moduleName)
        {
            Post(delegate { CoRoutine.ContinueSequence(requestId, new TimerClientData.SynchronizeResponse(requestId, CoDIAException.Success)); });
        }

        internal void Post(Action action)
        {
            lock (_queue)
            {
                _queue.Enqueue(action);
                Monitor.Pulse(_queue);
            }
        }

        private void Run()
        {
            // the timer thread runs the modules' sequences: a CoDIA thread (CoDIAThreadHelper)
            Thread.SetData(Thread.GetNamedDataSlot(PrireLin.Infrastructure.Helper.CoDIAThreadHelper.ThreadMarkerName), true);
            while (true)
            {
                Action action;
                lock (_queue)
                {
                    while (_queue.Count == 0 && !_stopped)
                        Monitor.Wait(_queue);
                    if (_stopped)
                        return;
                    action = _queue.Dequeue();
                }
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    Log.Error(this, "Timer answer failed", ex);
                }
            }
        }

        public void Dispose()
        {
            lock (_queue)
            {
                _stopped = true;
                Monitor.Pulse(_queue);
            }
        }
    }
}
