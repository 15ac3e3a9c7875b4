/*
 * Lets cooperative sequences take turns on a named resource. A null queue means the mutex is free.
 * A non-null queue means it is held, and the queue lists the request IDs of the sequences waiting
 * for it. ReleaseMutex either hands ownership to the oldest waiter through
 * CoRoutine.ContinueSequence or frees the mutex.
 */
using System.Collections;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;

namespace BrinoLin.Infrastructure.AsynchronousExecution
{
	/// <summary>
	/// WaitSequence (i.e. the use of waitHandle) should be used instead of this class
    /// in case of asynchronous usage of functions that use WaitOne and ReleaseMutex!!!
	/// </summary>
	public class CoRoutineMutex : IInstanceInfo
	{
		Queue _waitingSequences;
		private readonly string _name;

		public CoRoutineMutex(string name)
		{
			_name = name;
		}

		public bool TryWait()
		{
			// Unlike WaitOne, a busy mutex queues nothing here; the caller just gets false.
			if (_waitingSequences == null)
			{
				_waitingSequences = new Queue();
				return true;
			}
			else
				return false;
		}

		public bool WaitOne(int requestId)
		{
			// Returns true when the caller must wait; its request ID is queued and later resumed
			// by ReleaseMutex.
			if (_waitingSequences != null)
			{
				LogTrace.Trace(this, "Other sequences active. Waiting necessary.");
				_waitingSequences.Enqueue(requestId);
				return true;
			}
			else
			{
				LogTrace.Trace(this, "First sequence. No waiting necessary.");
				_waitingSequences = new Queue();
				return false;
			}
		}

		public void ReleaseMutex()
		{
            DbC.Require(this, _waitingSequences != null, "Unsymmetric call of ReleaseMutex() detected (more often than WaitOne())");
			// The queue stays non-null while a waiter is continued, so ownership passes straight
			// to that waiter.
			if (_waitingSequences.Count > 0)
			{
				LogTrace.Trace(this, "Other sequences are waiting. Continuing next sequence.");
				CoRoutine.ContinueSequence((int)_waitingSequences.Dequeue());
			}
			else
			{
				_waitingSequences = null;
                LogTrace.Trace(this, "No other sequences are waiting.");
			}
		}
	
		public bool SequencesWaiting()
		{
			return (_waitingSequences != null && _waitingSequences.Count >  0);
		}

		string IInstanceInfo.ContextInfo()
		{
			return null;
		}

		string IInstanceInfo.InstanceName()
		{
			return _name;
		}
	}
}
