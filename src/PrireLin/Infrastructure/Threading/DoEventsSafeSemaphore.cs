/*
 * Counting semaphore: ProduceOne raises a counter and signals an auto-reset event, and
 * WaitConsumeOne waits until the counter is positive, then lowers it. The counter is only changed
 * while the DoEventsSafeMutex is held, and the consumer never waits on the event while holding
 * that mutex.
 */
using System;
using System.Threading;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Infrastructure.Win32;

namespace PrireLin.Infrastructure.Threading
{
    public class DoEventsSafeSemaphore : IDisposable
    {
        #region Fields ===========================================
        private DoEventsSafeMutex  _counterMutex = new DoEventsSafeMutex();
        private AutoResetEvent     _waitProducerEvent = new AutoResetEvent( false );
        private int                _counter;
        #endregion ================================================

        public void WaitConsumeOne()
        {
            DbC.RequireNotDisposed( this, this._waitProducerEvent == null );

            this._counterMutex.WaitOne();

            // This is a loop, not an if: another consumer may take the unit between the wake-up
            // and reacquiring the mutex, so the counter is tested again under the lock.
            while( this._counter == 0 ) 
            {
                this._counterMutex.ReleaseMutex();

                int result;
                // The 1000 ms timeout covers lost signals: the event holds only one set. If two
                // ProduceOne calls happen before anyone waits, one consumer wakes, and the other
                // sees the counter at 1 on its next timeout.
                do
                {
                    // Only WAIT_TIMEOUT with the counter still zero loops, so any other result,
                    // including a failure, leads back to rechecking the counter.
                    result = Win32Api.WaitForSingleObject( this._waitProducerEvent.SafeWaitHandle.DangerousGetHandle(), 1000 /*ms*/ );
                } while( result == Win32Api.WAIT_TIMEOUT && Thread.VolatileRead( ref this._counter ) == 0 );

                this._counterMutex.WaitOne();
            }

            this._counter--;

            DbC.Assert( this, this._counter >= 0, "Counter underflow" );
            this._counterMutex.ReleaseMutex();
        }

        public void ProduceOne()
        {
            DbC.RequireNotDisposed( this, this._waitProducerEvent == null );

            this._counterMutex.WaitOne();
            this._counter++;
            this._counterMutex.ReleaseMutex();

            this._waitProducerEvent.Set();
        }

        #region IDisposable Members

        public void Dispose()
        {
            // The null check makes a second Dispose do nothing.
            if( this._waitProducerEvent != null )
            {
                this._waitProducerEvent.Close();
                this._waitProducerEvent = null;
                this._counterMutex.Dispose();
                this._counterMutex = null;
            }
        }

        #endregion
    }
}
