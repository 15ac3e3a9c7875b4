using System;
using System.Collections;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;

namespace PrireLin.Infrastructure.Statemachine
{
	/// <summary>
	/// A hierarchical state machine that runs on its owner's thread: Send queues an event, and
	/// Execute dispatches the queued events one after the other to the current state.
	/// </summary>
	public abstract class PassiveStateMachine : IInstanceInfo
	{
		private readonly ArrayList _queue = new ArrayList();
		private State _currentState;
		private bool _initialized;
		private bool _executing;

		/// <summary>Entry handler of states that do nothing on entry.</summary>
		protected EntryHandler _emptyEntryHandler;

		/// <summary>Exit handler of states that do nothing on exit.</summary>
		protected ExitHandler _emptyExitHandler;

		protected PassiveStateMachine()
		{
			_emptyEntryHandler = DummyEntryExitAction;
			_emptyExitHandler = DummyEntryExitAction;
		}

		/// <summary>Raised after each event that fired a transition or failed in one.</summary>
		public event TransitionCompletedEventHandler TransitionCompleted;

		protected abstract string Event2String(int eventId);

		protected abstract string State2String(int stateId);

		/// <summary>
		/// Enters the initial state: its superstates from the outermost down, the state itself,
		/// then its substates as their history types say.
		/// </summary>
		protected void Initialize(State initialState)
		{
			DbC.RequireParameterNotNull(this, initialState);
			_initialized = true;
			Stack path = new Stack();
			for (State s = initialState; s != null; s = s.Superstate)
			{
				path.Push(s);
			}
			while (path.Count > 0)
			{
				((State)path.Pop()).Entry();
			}
			_currentState = initialState.EnterSubstates();
		}

		/// <summary>The ID of the current (innermost) state.</summary>
		public int CurrentStateID
		{
			get
			{
				DbC.Require(this, _initialized, "State machine has not been initialized.");
				return _currentState == null ? 0 : _currentState.ID;
			}
		}

		public string CurrentStateName
		{
			get { return State2String(CurrentStateID); }
		}

		/// <summary>Queues the event behind those already waiting.</summary>
		public void Send(int eventID, params object[] args)
		{
			lock (_queue)
			{
				_queue.Add(new object[] { eventID, args });
			}
		}

		/// <summary>Queues the event ahead of those already waiting.</summary>
		public void SendPriority(int eventID, params object[] args)
		{
			lock (_queue)
			{
				_queue.Insert(0, new object[] { eventID, args });
			}
		}

		/// <summary>Queues the event and dispatches the queue.</summary>
		public void SendAndExecute(int eventID, params object[] args)
		{
			Send(eventID, args);
			Execute();
		}

		/// <summary>Queues the event ahead of the others and dispatches the queue.</summary>
		public void SendPriorityAndExecute(int eventID, params object[] args)
		{
			SendPriority(eventID, args);
			Execute();
		}

		/// <summary>
		/// Dispatches the queued events in turn, including those that handlers send meanwhile.
		/// An event that no transition of the current state or its superstates takes is dropped.
		/// Returns false when a handler threw; the exception is logged and handed on with
		/// TransitionCompleted, and the events after it are still dispatched.
		/// </summary>
		public bool Execute()
		{
			DbC.Require(this, _initialized, "State machine has not been initialized.");
			if (_executing)
			{
				// Called from a handler: the running Execute dispatches the event next.
				return true;
			}
			bool success = true;
			_executing = true;
			try
			{
				while (true)
				{
					object[] entry;
					lock (_queue)
					{
						if (_queue.Count == 0)
						{
							break;
						}
						entry = (object[])_queue[0];
						_queue.RemoveAt(0);
					}
					int eventID = (int)entry[0];
					Exception error = null;
					TransitionResult result = null;
					try
					{
						result = _currentState.Dispatch(_currentState, eventID, (object[])entry[1]);
						if (result != null)
						{
							_currentState = result.NewState;
						}
					}
					catch (Exception ex)
					{
						error = ex;
						success = false;
						Log.Error(this, "Event " + Event2String(eventID) + " failed in state " + CurrentStateName, ex);
					}
					if (result == null && error == null)
					{
						Log.Debug(this, "Event " + Event2String(eventID) + " ignored in state " + CurrentStateName);
					}
					else
					{
						OnTransitionCompleted(new TransitionCompletedEventArgs(CurrentStateID, eventID, error));
					}
				}
			}
			finally
			{
				_executing = false;
			}
			return success;
		}

		protected virtual void OnTransitionCompleted(TransitionCompletedEventArgs e)
		{
			if (TransitionCompleted != null)
			{
				TransitionCompleted(this, e);
			}
		}

		private void DummyEntryExitAction()
		{
		}

		string IInstanceInfo.InstanceName()
		{
			return null;
		}

		string IInstanceInfo.ContextInfo()
		{
			return string.Concat("State: ", _initialized ? CurrentStateName : "not initialized");
		}
	}
}
