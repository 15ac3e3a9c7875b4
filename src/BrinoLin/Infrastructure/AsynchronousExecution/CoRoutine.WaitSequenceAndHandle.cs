/*
 * Pairs a sequence context with a wait handle, so that a caller starts waiting when the object is
 * built and finishes the wait with Wait. WaitSequence creates a SequenceContext with Required
 * synchronization and calls CoRoutine.BeginWait in its constructor. It keeps the returned
 * SequenceWaitHandle, which Wait later hands to CoRoutine.EndWait. SequenceWaitHandle owns a
 * SequenceSynchronization, releases it once and refuses access to it after disposal.
 */
using System;
using System.Runtime.Remoting.Lifetime;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Remoting;

namespace BrinoLin.Infrastructure.AsynchronousExecution
{
	/// <summary>
	/// Encapsulates SequenceWaitHandle for using SimpleWaiting.
	/// </summary>
	public class WaitSequence
	{
		public readonly SequenceContext context;
		private readonly SequenceWaitHandle _waitHandle;
		private readonly string _sequenceDomain;

		public WaitSequence(string sequenceDomain)
		{
			_sequenceDomain = sequenceDomain;
            context = new SequenceContext(_sequenceDomain, SequenceSynchronizationType.Required);
			// BeginWait runs inside the constructor, after the context exists, so the handle that
			// Wait passes to EndWait is ready as soon as the object is.
			_waitHandle = CoRoutine.BeginWait(_sequenceDomain);
		}

		public WaitSequence()
		{
			_sequenceDomain = "WaitSequence";
            context = new SequenceContext(_sequenceDomain, SequenceSynchronizationType.Required);
			// The parameterless BeginWait is used here, even though the context is named
			// "WaitSequence".
			_waitHandle = CoRoutine.BeginWait();
		}

		public void Wait()
		{
			CoRoutine.EndWait(_waitHandle);
		}
	}

	public sealed class SequenceWaitHandle : IDisposable
	{
		private bool          _Disposed;

        internal SequenceSynchronization SequenceSynchronization
		{
			get
			{
				// Fails through DbC once Dispose has run, because the field is set to null at that
				// point.
				CheckDisposedState();
				return _SequenceSynchronization;
			}
		}

        private SequenceSynchronization _SequenceSynchronization;

        internal SequenceWaitHandle(SequenceSynchronization sequenceSynchronization)
		{
			DesignByContract.DbC.RequireParameterNotNull(this, sequenceSynchronization);
			_SequenceSynchronization = sequenceSynchronization;
		}

		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// Disposes this.
		/// </summary>
		/// <param name="disposing">If this is <code>true</code> managed ressources are released too.</param>
		private void Dispose(bool disposing)
		{
			// The _Disposed check means that repeated Dispose calls release the synchronization
			// only once.
			if(disposing && !_Disposed)
			{
				_SequenceSynchronization.Dispose();
				_SequenceSynchronization = null;
			}

			_Disposed = true;
		}

		/// <summary>
		/// Checks whether this is disposed and throws an exception if so.
		/// </summary>
		private void CheckDisposedState()
		{
			DesignByContract.DbC.RequireNotDisposed(this, _Disposed);
		}
	}
}
