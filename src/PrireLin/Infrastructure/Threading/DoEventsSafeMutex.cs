using System;
using System.Threading;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using PrireLin.Infrastructure.Win32;

namespace PrireLin.Infrastructure.Threading
{
  /// <summary>
  /// This mutex class is different to the .NET runtime in that it does not run message processing loops while
  /// waiting for the mutex to be released. If we call user code after getting the mutex it can call
  /// is back, acquire the mutex, do some things and return. If then we continue the processing we
  /// released the mutex although we actually do not own it anymore. This can lead to a lot of problems.
  /// </summary>
  public class DoEventsSafeMutex : IDisposable
  {
    public void WaitOne()
    {
      DbC.RequireNotDisposed(this, _syncEvent == null);
      DbC.Require(this, Thread.CurrentThread.ManagedThreadId != _threadIdHoldingTheMutex,
        "The same thread tries to get the mutex again (recursion)");

      while (true)
      {
        int oldValue;
        // A compare-and-swap from 0 to 1 takes ownership. The loser waits on the event and then
        // retries, since the event may wake a waiter that loses again.
        oldValue = Interlocked.CompareExchange(ref _syncCounter, 1, 0);
        if (oldValue == 0)
        {
          break;
        }
        // The raw Win32 wait pumps no messages, unlike WaitHandle.WaitOne on STA threads, so the
        // owner cannot be re-entered while this thread waits.
        Win32Api.WaitForSingleObject(_syncEvent.SafeWaitHandle.DangerousGetHandle(), -1);
      }
      // register that this thread now holds the mutex
      _threadIdHoldingTheMutex = Thread.CurrentThread.ManagedThreadId;
    }

    public void ReleaseMutex()
    {
      DbC.RequireNotDisposed(this, _syncEvent == null);
      DbC.Require(this, Thread.CurrentThread.ManagedThreadId == _threadIdHoldingTheMutex,
        "Another thread tried to release the mutex than the one holding it");
      // Ownership is cleared before the counter is reset, so a thread that acquires right after
      // never sees a stale owner id.
      _threadIdHoldingTheMutex = -1;
      Interlocked.Exchange(ref _syncCounter, 0);
      // The AutoResetEvent wakes at most one waiter. That waiter must still win the
      // compare-and-swap.
      _syncEvent.Set();
    }

    public bool HeldByCurrentThread
    {
      get
      {
        DbC.RequireNotDisposed(this, _syncEvent == null);
        return Thread.CurrentThread.ManagedThreadId == _threadIdHoldingTheMutex;
      }
    }

    public void Dispose()
    {
      if (_syncEvent != null)
      {
        _syncEvent.Close();
        _syncEvent = null;
      }
    }

    #region "internal state"

    private int _syncCounter;
    private AutoResetEvent _syncEvent = new AutoResetEvent(false);
    private int _threadIdHoldingTheMutex = -1;

    #endregion
  }
}
