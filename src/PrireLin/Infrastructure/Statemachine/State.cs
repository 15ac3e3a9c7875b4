using System;

namespace PrireLin.Infrastructure.Statemachine
{
	/// <summary>
	/// A state of a hierarchical state machine: it may hold substates (one of them the initial
	/// one), handlers run on entry and exit, and the transitions that events fire from it.
	/// </summary>
	public class State
	{
		private readonly int _stateID;
		private readonly EntryHandler _entryHandler;
		private readonly ExitHandler _exitHandler;
		private readonly SubstateCollection _substates;
		private readonly TransitionCollection _transitions;
		private State _superstate;
		private State _initialState;
		private State _historyState;
		private HistoryType _historyType = HistoryType.None;

		/// <summary>Creates a state; either handler may be null.</summary>
		public State(int stateID, EntryHandler entryHandler, ExitHandler exitHandler)
		{
			_stateID = stateID;
			_entryHandler = entryHandler;
			_exitHandler = exitHandler;
			_substates = new SubstateCollection(this);
			_transitions = new TransitionCollection(this);
		}

		/// <summary>Gets the state ID.</summary>
		public int ID
		{
			get { return _stateID; }
		}

		/// <summary>Gets the substates; adding one makes this state its superstate.</summary>
		public SubstateCollection Substates
		{
			get { return _substates; }
		}

		/// <summary>Gets the transitions, by event ID.</summary>
		public TransitionCollection Transitions
		{
			get { return _transitions; }
		}

		/// <summary>Gets the superstate, null for a top-level state.</summary>
		public State Superstate
		{
			get { return _superstate; }
			internal set
			{
				if (value == this)
				{
					throw new ArgumentException("The superstate cannot be the same as this state.");
				}
				_superstate = value;
			}
		}

		/// <summary>
		/// Gets or sets the substate entered when this state is entered without history.
		/// </summary>
		public State InitialState
		{
			get { return _initialState; }
			set
			{
				if (value == this)
				{
					throw new ArgumentException("State cannot be an initial state to itself.");
				}
				if (value.Superstate != this)
				{
					throw new ArgumentException("State is not a direct substate.");
				}
				_initialState = value;
				// A history entry before any substate was left enters the initial state.
				_historyState = value;
			}
		}

		/// <summary>
		/// Gets or sets how the substate to enter is chosen: the initial one (None), the one last
		/// left (Shallow), or the one last left at every level below (Deep).
		/// </summary>
		public HistoryType HistoryType
		{
			get { return _historyType; }
			set { _historyType = value; }
		}

		/// <summary>
		/// Looks for a transition for the event here and then in the superstates, and fires the
		/// first whose guard lets it. Returns the result, or null when no transition fired.
		/// </summary>
		internal TransitionResult Dispatch(State origin, int eventID, object[] args)
		{
			TransitionList transitions = _transitions[eventID];
			if (transitions != null)
			{
				foreach (Transition transition in transitions)
				{
					TransitionResult result = transition.Fire(this, origin, args);
					if (result != null)
					{
						return result;
					}
				}
			}
			return _superstate == null ? null : _superstate.Dispatch(origin, eventID, args);
		}

		/// <summary>Runs the entry handler.</summary>
		internal void Entry()
		{
			if (_entryHandler != null)
			{
				_entryHandler();
			}
		}

		/// <summary>Runs the exit handler and records this state as its superstate's history.</summary>
		internal void Exit()
		{
			if (_exitHandler != null)
			{
				_exitHandler();
			}
			if (_superstate != null)
			{
				_superstate._historyState = this;
			}
		}

		/// <summary>
		/// Descends from this (already entered) state into its substates as its history type
		/// says, running their entry handlers. Returns the innermost state entered.
		/// </summary>
		internal State EnterSubstates()
		{
			switch (_historyType)
			{
				case HistoryType.Shallow:
					return _historyState == null ? this : _historyState.EnterShallow();
				case HistoryType.Deep:
					return _historyState == null ? this : _historyState.EnterDeep();
				default:
					return _initialState == null ? this : _initialState.EnterShallow();
			}
		}

		/// <summary>Enters this state, then its initial substates.</summary>
		private State EnterShallow()
		{
			Entry();
			return _initialState == null ? this : _initialState.EnterShallow();
		}

		/// <summary>Enters this state, then the substates last left at every level.</summary>
		private State EnterDeep()
		{
			Entry();
			return _historyState == null ? this : _historyState.EnterDeep();
		}

		/// <summary>True when this state is the given state or lies inside it.</summary>
		internal bool IsWithin(State state)
		{
			for (State s = this; s != null; s = s._superstate)
			{
				if (s == state)
				{
					return true;
				}
			}
			return false;
		}
	}
}
