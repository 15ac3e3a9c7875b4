/*
 * Implements ISynchronizeInvoke over one background thread that takes actions from a blocking
 * queue and runs them one at a time in the order they were added. BeginInvoke only queues, while
 * Invoke queues and blocks the caller until the action has run.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Threading;

namespace Suite.Tests.Pfdcp
{
    /// <summary>
    /// The "UI thread" the PFDCP classes hand their callbacks to: one thread that runs what is
    /// begun on it, in order.
    /// </summary>
    internal sealed class InvokeThread : ISynchronizeInvoke, IDisposable
    {
        private readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        private readonly Thread thread;

        public InvokeThread()
        {
            // GetConsumingEnumerable blocks while the queue is empty and ends once adding is
            // completed and the queue drained, which ends the thread.
            thread = new Thread(() => { foreach (Action action in queue.GetConsumingEnumerable()) action(); });
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// True on every thread except the queue thread.
        /// </summary>
        public bool InvokeRequired { get { return Thread.CurrentThread != thread; } }

        public IAsyncResult BeginInvoke(Delegate method, object[] args)
        {
            // No IAsyncResult is returned, so a caller cannot observe completion; the delegate's
            // return value is discarded.
            queue.Add(() => method.DynamicInvoke(args));
            return null;
        }

        public object EndInvoke(IAsyncResult result) { return null; }

        public object Invoke(Delegate method, object[] args)
        {
            object result = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // The event is set after result is written, so the caller reads the delegate's return
            // value only once the action has finished on the queue thread.
            queue.Add(() => { result = method.DynamicInvoke(args); done.Set(); });
            done.WaitOne();
            return result;
        }

        public void Dispose()
        {
            // Actions already queued still run before the loop ends; the thread is not joined.
            queue.CompleteAdding();
        }
    }
}
