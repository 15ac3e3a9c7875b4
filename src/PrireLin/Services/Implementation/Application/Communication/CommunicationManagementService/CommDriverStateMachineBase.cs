/*
 * Builds a fixed, nested state machine for a communication driver on top of PassiveStateMachine
 * and leaves every side effect to a derived class. The constructor calls Initialize, which creates
 * the State objects, wraps the abstract action methods in ActionHandler fields, registers
 * transitions keyed by EventID values, links substates to superstates, sets history types and
 * initial substates, and finally starts the machine in NoConnection. Callers then drive it with
 * the Send family, passing enum events that are cast to the int ids the base class works with.
 * CurrentState, Event2String and State2String turn the base class's int ids back into enum values
 * or names.
 */
using System;

using PrireLin.Infrastructure.Statemachine;

namespace PrireLin.Services.Implementation.Application.Communication.CommunicationManagementService
{
	/// <summary>
	/// A derived class must implement the eight abstract entry and exit handlers and the five
	/// abstract actions; this class only fixes which state or transition calls each of them.
	/// </summary>
	public abstract class CommDriverStateMachineBase : PassiveStateMachine
	{
		/// <summary>
		/// These int values are the keys under which InitializeTransitions registers transitions,
		/// from 1 (CommDesired) to 12 (DisconnectSuccess); InvalidEvent (0) has no transition and
		/// only serves as the fallback name in Event2String.
		/// </summary>
		public enum EventID : int
		{
			InvalidEvent = 0,
			CommDesired,
			CommAllowed,
			CommNotAllowed,
			ConnectSuccess,
			ConnectFail,
			CommError,
			ProtectedCommDesired,
			CommNotDesired,
			AbortCommunication,
			ProtectedCommNotDesired,
			LastTransaction,
			DisconnectSuccess
		}

		/// <summary>
		/// The values run from 0 to 15, and each State built in InitializeStates carries one of
		/// them as its id; the underscores spell the path from the top-level state down.
		/// Uninitialized (0) never gets a State object and is only the fallback for CurrentState
		/// and State2String.
		/// </summary>
		public enum StateID : int
		{
			Uninitialized = 0,
			NoConnection,
			NoConnection_CommNotDesired,
			NoConnection_CommNotDesired_CommNotAllowed,
			NoConnection_CommNotDesired_CommAllowed,
			NoConnection_EstablishConnection,
			ConnectionEstablished,
			ConnectionEstablished_Communicating,
			ConnectionEstablished_Communicating_Online,
			ConnectionEstablished_Communicating_ProtectedOnline,
			ConnectionEstablished_Communicating_ProtectedOnline_CommAllowed,
			ConnectionEstablished_Communicating_ProtectedOnline_CommNotAllowed,
			ConnectionEstablished_WaitPendingTransactions,
			ConnectionEstablished_Disconnecting,
			ConnectionEstablished_Disconnecting_CommAllowed,
			ConnectionEstablished_Disconnecting_CommNotAllowed,

		}



		#region declaration of states


		// Level State NoConnection
		// Level State NoConnection_CommNotDesired
		// Level State NoConnection_CommNotDesired_CommNotAllowed
		// Level State NoConnection_CommNotDesired_CommAllowed
		// Level State NoConnection_EstablishConnection
		// Level State ConnectionEstablished
		// Level State ConnectionEstablished_Communicating
		// Level State ConnectionEstablished_Communicating_Online
		// Level State ConnectionEstablished_Communicating_ProtectedOnline
		// Level State ConnectionEstablished_Communicating_ProtectedOnline_CommAllowed
		// Level State ConnectionEstablished_Communicating_ProtectedOnline_CommNotAllowed
		// Level State ConnectionEstablished_WaitPendingTransactions
		// Level State ConnectionEstablished_Disconnecting
		// Level State ConnectionEstablished_Disconnecting_CommAllowed
		// Level State ConnectionEstablished_Disconnecting_CommNotAllowed
		private State stateNoConnection;
		/// <summary>
		/// These fields, like stateNoConnection above, stay null until InitializeStates assigns
		/// them, so every later Initialize step depends on that call coming first.
		/// </summary>
		private State stateNoConnection_CommNotDesired;
		private State stateNoConnection_CommNotDesired_CommNotAllowed;
		private State stateNoConnection_CommNotDesired_CommAllowed;
		private State stateNoConnection_EstablishConnection;
		private State stateConnectionEstablished;
		private State stateConnectionEstablished_Communicating;
		private State stateConnectionEstablished_Communicating_Online;
		private State stateConnectionEstablished_Communicating_ProtectedOnline;
		private State stateConnectionEstablished_Communicating_ProtectedOnline_CommAllowed;
		private State stateConnectionEstablished_Communicating_ProtectedOnline_CommNotAllowed;
		private State stateConnectionEstablished_WaitPendingTransactions;
		private State stateConnectionEstablished_Disconnecting;
		private State stateConnectionEstablished_Disconnecting_CommAllowed;
		private State stateConnectionEstablished_Disconnecting_CommNotAllowed;

		#endregion


		#region declaration of actions

		/// <summary>
		/// used for a transition from
		/// NoConnection_CommNotDesired_CommNotAllowed to NoConnection_CommNotDesired_CommNotAllowed
		/// NoConnection_EstablishConnection to NoConnection_CommNotDesired_CommAllowed
		/// </summary>
		private ActionHandler actionOpenCommResponseNegative;

		/// <summary>
		/// used for a transition from
		/// NoConnection_EstablishConnection to ConnectionEstablished
		/// </summary>
		private ActionHandler actionOpenCommResponsePositive;

		/// <summary>
		/// used for a transition from
		/// ConnectionEstablished_Communicating to ConnectionEstablished_Disconnecting_CommAllowed
		/// </summary>
		private ActionHandler actionCommErrorCancelPendingTransactions;

		/// <summary>
		/// used for a transition from
		/// ConnectionEstablished_Communicating_Online to ConnectionEstablished_Disconnecting_CommNotAllowed
		/// ConnectionEstablished_Communicating_Online to ConnectionEstablished_Disconnecting_CommAllowed
		/// ConnectionEstablished_Communicating_ProtectedOnline_CommNotAllowed to ConnectionEstablished_Disconnecting_CommNotAllowed
		/// </summary>
		private ActionHandler actionCancelPendingTransactions;

		/// <summary>
		/// used for a transition from
		/// ConnectionEstablished_WaitPendingTransactions to ConnectionEstablished_Disconnecting_CommAllowed
		/// </summary>
		private ActionHandler actionCloseCommunicationResponse;


		#endregion

		#region initialization

		/// <summary>
		/// store the statemachine in the initialized state.
		/// </summary>
		protected CommDriverStateMachineBase()
		{
			// Initialize is virtual, so an override in a derived class runs here, before that
			// derived class's own constructor body has run.
			this.Initialize();
		}


		/// <summary>
		/// This maps the base class's CurrentStateID onto StateID, and an id outside 0 to 15 falls
		/// back to Uninitialized. For example, 8 yields ConnectionEstablished_Communicating_Online,
		/// while 16 or -1 yields Uninitialized.
		/// </summary>
		public CommDriverStateMachineBase.StateID CurrentState
		{
			get
			{
				return (Enum.IsDefined(typeof(CommDriverStateMachineBase.StateID), CurrentStateID)
					? (CommDriverStateMachineBase.StateID)CurrentStateID
					: CommDriverStateMachineBase.StateID.Uninitialized);
			}
		}

		#region Initialize

		/// <summary>
		/// The order matters. States must exist before transitions, relationships and initial
		/// states refer to them, and actions must be created before InitializeTransitions adds
		/// them, or null handlers would be stored. The final call starts at stateNoConnection,
		/// whose InitialState chain leads through NoConnection_CommNotDesired to
		/// NoConnection_CommNotDesired_CommNotAllowed.
		/// </summary>
		public virtual void Initialize()
		{
			InitializeStates();
			InitializeGuards();
			InitializeActions();

			InitializeTransitions();

			InitializeRelationships();

			InitializeHistoryTypes();

			InitializeInitialStates();

			// start by putting State Machine in initial state
			Initialize(stateNoConnection);
		}

		/// <summary>
		/// Each State is built from its StateID cast to int, plus an entry handler and an exit
		/// handler. States that need no behaviour on entry or exit get the base class's
		/// _emptyEntryHandler or _emptyExitHandler, and the rest get the abstract methods declared
		/// below.
		/// </summary>
		private void InitializeStates()
		{
			stateNoConnection = new State((int)StateID.NoConnection,
				_emptyEntryHandler,
				_emptyExitHandler);
			stateNoConnection_CommNotDesired = new State((int)StateID.NoConnection_CommNotDesired,
				_emptyEntryHandler,
				_emptyExitHandler);
			stateNoConnection_CommNotDesired_CommNotAllowed = new State((int)StateID.NoConnection_CommNotDesired_CommNotAllowed,
				EntryNoConnection_CommNotDesired_CommNotAllowed,
				_emptyExitHandler);
			stateNoConnection_CommNotDesired_CommAllowed = new State((int)StateID.NoConnection_CommNotDesired_CommAllowed,
				EntryNoConnection_CommNotDesired_CommAllowed,
				_emptyExitHandler);
			stateNoConnection_EstablishConnection = new State((int)StateID.NoConnection_EstablishConnection,
				EntryNoConnection_EstablishConnection,
				_emptyExitHandler);
			// ConnectionEstablished is the only state with a real exit handler, so
			// ExitConnectionEstablished is the single place a derived class can react when any
			// connected substate is left for NoConnection.
			stateConnectionEstablished = new State((int)StateID.ConnectionEstablished,
				EntryConnectionEstablished,
				ExitConnectionEstablished);
			stateConnectionEstablished_Communicating = new State((int)StateID.ConnectionEstablished_Communicating,
				_emptyEntryHandler,
				_emptyExitHandler);
			stateConnectionEstablished_Communicating_Online = new State((int)StateID.ConnectionEstablished_Communicating_Online,
				_emptyEntryHandler,
				_emptyExitHandler);
			stateConnectionEstablished_Communicating_ProtectedOnline = new State((int)StateID.ConnectionEstablished_Communicating_ProtectedOnline,
				_emptyEntryHandler,
				_emptyExitHandler);
			stateConnectionEstablished_Communicating_ProtectedOnline_CommAllowed = new State((int)StateID.ConnectionEstablished_Communicating_ProtectedOnline_CommAllowed,
				_emptyEntryHandler,
				_emptyExitHandler);
			stateConnectionEstablished_Communicating_ProtectedOnline_CommNotAllowed = new State((int)StateID.ConnectionEstablished_Communicating_ProtectedOnline_CommNotAllowed,
				_emptyEntryHandler,
				_emptyExitHandler);
			stateConnectionEstablished_WaitPendingTransactions = new State((int)StateID.ConnectionEstablished_WaitPendingTransactions,
				EntryConnectionEstablished_WaitPendingTransactions,
				_emptyExitHandler);
			stateConnectionEstablished_Disconnecting = new State((int)StateID.ConnectionEstablished_Disconnecting,
				_emptyEntryHandler,
				_emptyExitHandler);
			stateConnectionEstablished_Disconnecting_CommAllowed = new State((int)StateID.ConnectionEstablished_Disconnecting_CommAllowed,
				EntryConnectionEstablished_Disconnecting_CommAllowed,
				_emptyExitHandler);
			stateConnectionEstablished_Disconnecting_CommNotAllowed = new State((int)StateID.ConnectionEstablished_Disconnecting_CommNotAllowed,
				EntryConnectionEstablished_Disconnecting_CommNotAllowed,
				_emptyExitHandler);
		}


		/// <summary>
		/// No guards are created, and every Transition built below gets null as its first argument.
		/// </summary>
		private void InitializeGuards()
		{
		}

		/// <summary>
		/// Each ActionHandler wraps one abstract action method. One instance is shared by every
		/// transition that needs the same action: actionCancelPendingTransactions is added to three
		/// transitions and actionOpenCommResponseNegative to two.
		/// </summary>
		private void InitializeActions()
		{
			this.actionOpenCommResponseNegative = new ActionHandler(OpenCommResponseNegative);

			this.actionOpenCommResponsePositive = new ActionHandler(OpenCommResponsePositive);

			this.actionCommErrorCancelPendingTransactions = new ActionHandler(CommErrorCancelPendingTransactions);

			this.actionCancelPendingTransactions = new ActionHandler(CancelPendingTransactions);

			this.actionCloseCommunicationResponse = new ActionHandler(CloseCommunicationResponse);

		}

		/// <summary>
		/// Each transition is created with its target state, gets its actions, and is added to the
		/// source state's Transitions under an EventID cast to int. The variable is reused, so each
		/// new Transition must be created before the next Add.
		/// </summary>
		private void InitializeTransitions()
		{
			Transition transition;

			// create all Transitions
			transition = new Transition(null, stateConnectionEstablished_Disconnecting_CommAllowed);
			// CommError is registered on the Communicating superstate itself rather than on the
			// Online or ProtectedOnline leaves, and it leads to disconnecting while communication
			// is still allowed.
			transition.Actions.Add(this.actionCommErrorCancelPendingTransactions);
			stateConnectionEstablished_Communicating.Transitions.Add((int)EventID.CommError, transition);

			// ProtectedCommDesired targets the ProtectedOnline superstate, whose InitialState
			// chain then leads into ProtectedOnline_CommAllowed.
			transition = new Transition(null, stateConnectionEstablished_Communicating_ProtectedOnline);
			stateConnectionEstablished_Communicating_Online.Transitions.Add((int)EventID.ProtectedCommDesired, transition);
			transition = new Transition(null, stateConnectionEstablished_Disconnecting_CommNotAllowed);
			transition.Actions.Add(this.actionCancelPendingTransactions);
			stateConnectionEstablished_Communicating_Online.Transitions.Add((int)EventID.CommNotAllowed, transition);
			// Unlike CommNotAllowed and AbortCommunication, a CommNotDesired event from Online
			// runs no cancel action; it waits in WaitPendingTransactions until LastTransaction
			// arrives.
			transition = new Transition(null, stateConnectionEstablished_WaitPendingTransactions);
			stateConnectionEstablished_Communicating_Online.Transitions.Add((int)EventID.CommNotDesired, transition);
			transition = new Transition(null, stateConnectionEstablished_Disconnecting_CommAllowed);
			transition.Actions.Add(this.actionCancelPendingTransactions);
			stateConnectionEstablished_Communicating_Online.Transitions.Add((int)EventID.AbortCommunication, transition);

			transition = new Transition(null, stateConnectionEstablished_Communicating_Online);
			stateConnectionEstablished_Communicating_ProtectedOnline_CommAllowed.Transitions.Add((int)EventID.ProtectedCommNotDesired, transition);
			transition = new Transition(null, stateConnectionEstablished_Communicating_ProtectedOnline_CommNotAllowed);
			stateConnectionEstablished_Communicating_ProtectedOnline_CommAllowed.Transitions.Add((int)EventID.CommNotAllowed, transition);
			transition = new Transition(null, stateConnectionEstablished_Disconnecting_CommNotAllowed);
			transition.Actions.Add(this.actionCancelPendingTransactions);
			stateConnectionEstablished_Communicating_ProtectedOnline_CommNotAllowed.Transitions.Add((int)EventID.ProtectedCommNotDesired, transition);

			transition = new Transition(null, stateNoConnection_CommNotDesired_CommAllowed);
			stateConnectionEstablished_Disconnecting_CommAllowed.Transitions.Add((int)EventID.DisconnectSuccess, transition);
			// This CommError transition is created with a null target state and no action, so what
			// it does is left to how the base class treats a null target.
			transition = new Transition(null, (State)null);
			stateConnectionEstablished_Disconnecting_CommAllowed.Transitions.Add((int)EventID.CommError, transition);
			transition = new Transition(null, stateConnectionEstablished_Disconnecting_CommNotAllowed);
			stateConnectionEstablished_Disconnecting_CommAllowed.Transitions.Add((int)EventID.CommNotAllowed, transition);

			// DisconnectSuccess is the only event registered on Disconnecting_CommNotAllowed, and
			// it returns to the not-allowed NoConnection leaf. Disconnecting_CommAllowed returns
			// to the allowed one instead.
			transition = new Transition(null, stateNoConnection_CommNotDesired_CommNotAllowed);
			stateConnectionEstablished_Disconnecting_CommNotAllowed.Transitions.Add((int)EventID.DisconnectSuccess, transition);

			transition = new Transition(null, stateConnectionEstablished_Disconnecting_CommAllowed);
			transition.Actions.Add(this.actionCloseCommunicationResponse);
			stateConnectionEstablished_WaitPendingTransactions.Transitions.Add((int)EventID.LastTransaction, transition);

			// A full connect cycle from the start state runs like this. CommAllowed leads to
			// CommNotDesired_CommAllowed, CommDesired leads to EstablishConnection, and
			// ConnectSuccess leads to ConnectionEstablished, which descends to
			// Communicating_Online.
			transition = new Transition(null, stateNoConnection_CommNotDesired_CommNotAllowed);
			stateNoConnection_CommNotDesired_CommAllowed.Transitions.Add((int)EventID.CommNotAllowed, transition);
			transition = new Transition(null, stateNoConnection_EstablishConnection);
			stateNoConnection_CommNotDesired_CommAllowed.Transitions.Add((int)EventID.CommDesired, transition);

			// A CommDesired event while communication is not allowed is a self-transition that
			// runs OpenCommResponseNegative, so the requester still gets an answer.
			transition = new Transition(null, stateNoConnection_CommNotDesired_CommNotAllowed);
			transition.Actions.Add(this.actionOpenCommResponseNegative);
			stateNoConnection_CommNotDesired_CommNotAllowed.Transitions.Add((int)EventID.CommDesired, transition);
			transition = new Transition(null, stateNoConnection_CommNotDesired_CommAllowed);
			stateNoConnection_CommNotDesired_CommNotAllowed.Transitions.Add((int)EventID.CommAllowed, transition);

			// ConnectFail sends the machine back to CommNotDesired_CommAllowed rather than the
			// not-allowed leaf, because allowance was already given before EstablishConnection
			// could be reached.
			transition = new Transition(null, stateConnectionEstablished);
			transition.Actions.Add(this.actionOpenCommResponsePositive);
			stateNoConnection_EstablishConnection.Transitions.Add((int)EventID.ConnectSuccess, transition);
			transition = new Transition(null, stateNoConnection_CommNotDesired_CommAllowed);
			transition.Actions.Add(this.actionOpenCommResponseNegative);
			stateNoConnection_EstablishConnection.Transitions.Add((int)EventID.ConnectFail, transition);
		}

		/// <summary>
		/// This forms two trees. NoConnection holds CommNotDesired (with its CommAllowed and
		/// CommNotAllowed leaves) and EstablishConnection. ConnectionEstablished holds
		/// Communicating (Online, and ProtectedOnline with two leaves), Disconnecting (two leaves)
		/// and WaitPendingTransactions.
		/// </summary>
		private void InitializeRelationships()
		{
			// set substates to superstates relationships
			#region level 1

			stateConnectionEstablished.Substates.Add(stateConnectionEstablished_Communicating);
			stateConnectionEstablished_Communicating.Substates.Add(stateConnectionEstablished_Communicating_Online);
			stateConnectionEstablished_Communicating.Substates.Add(stateConnectionEstablished_Communicating_ProtectedOnline);
			stateConnectionEstablished_Communicating_ProtectedOnline.Substates.Add(stateConnectionEstablished_Communicating_ProtectedOnline_CommAllowed);
			stateConnectionEstablished_Communicating_ProtectedOnline.Substates.Add(stateConnectionEstablished_Communicating_ProtectedOnline_CommNotAllowed);
			stateConnectionEstablished.Substates.Add(stateConnectionEstablished_Disconnecting);
			stateConnectionEstablished_Disconnecting.Substates.Add(stateConnectionEstablished_Disconnecting_CommAllowed);
			stateConnectionEstablished_Disconnecting.Substates.Add(stateConnectionEstablished_Disconnecting_CommNotAllowed);
			stateConnectionEstablished.Substates.Add(stateConnectionEstablished_WaitPendingTransactions);
			stateNoConnection.Substates.Add(stateNoConnection_CommNotDesired);
			stateNoConnection_CommNotDesired.Substates.Add(stateNoConnection_CommNotDesired_CommAllowed);
			stateNoConnection_CommNotDesired.Substates.Add(stateNoConnection_CommNotDesired_CommNotAllowed);
			stateNoConnection.Substates.Add(stateNoConnection_EstablishConnection);

			#endregion
		}

		/// <summary>
		/// Every state's history type is None, so re-entering a superstate is not set up to resume
		/// its previous substate; the InitialState links set in InitializeInitialStates decide
		/// where it lands.
		/// </summary>
		private void InitializeHistoryTypes()
		{
			// set history types
			#region level 1
			stateConnectionEstablished.HistoryType = PrireLin.Infrastructure.Statemachine.HistoryType.None;
			stateConnectionEstablished_Communicating.HistoryType = PrireLin.Infrastructure.Statemachine.HistoryType.None;
			stateConnectionEstablished_Communicating_Online.HistoryType = PrireLin.Infrastructure.Statemachine.HistoryType.None;
			stateConnectionEstablished_Communicating_ProtectedOnline.HistoryType = PrireLin.Infrastructure.Statemachine.HistoryType.None;
			stateConnectionEstablished_Communicating_ProtectedOnline_CommAllowed.HistoryType = PrireLin.Infrastructure.Statemachine.HistoryType.None;
			stateConnectionEstablished_Communicating_ProtectedOnline_CommNotAllowed.HistoryType = PrireLin.Infrastructure.Statemachine.HistoryType.None;
			stateConnectionEstablished_Disconnecting.HistoryType = PrireLin.Infrastructure.Statemachine.HistoryType.None;
			stateConnectionEstablished_Disconnecting_CommAllowed.HistoryType = PrireLin.Infrastructure.Statemachine.HistoryType.None;
			stateConnectionEstablished_Disconnecting_CommNotAllowed.HistoryType = PrireLin.Infrastructure.Statemachine.HistoryType.None;
			stateConnectionEstablished_WaitPendingTransactions.HistoryType = PrireLin.Infrastructure.Statemachine.HistoryType.None;
			stateNoConnection.HistoryType = PrireLin.Infrastructure.Statemachine.HistoryType.None;
			stateNoConnection_CommNotDesired.HistoryType = PrireLin.Infrastructure.Statemachine.HistoryType.None;
			stateNoConnection_CommNotDesired_CommAllowed.HistoryType = PrireLin.Infrastructure.Statemachine.HistoryType.None;
			stateNoConnection_CommNotDesired_CommNotAllowed.HistoryType = PrireLin.Infrastructure.Statemachine.HistoryType.None;
			stateNoConnection_EstablishConnection.HistoryType = PrireLin.Infrastructure.Statemachine.HistoryType.None;

			#endregion
		}

		/// <summary>
		/// Only superstates get an initial state, and each points at its first nested child. For
		/// example, entering ConnectionEstablished after ConnectSuccess goes to Communicating and
		/// then to Communicating_Online.
		/// </summary>
		private void InitializeInitialStates()
		{
			// set initial state relationships
			#region level 1
			stateConnectionEstablished.InitialState = stateConnectionEstablished_Communicating;
			stateConnectionEstablished_Communicating.InitialState = stateConnectionEstablished_Communicating_Online;
			stateConnectionEstablished_Communicating_ProtectedOnline.InitialState = stateConnectionEstablished_Communicating_ProtectedOnline_CommAllowed;
			stateConnectionEstablished_Disconnecting.InitialState = stateConnectionEstablished_Disconnecting_CommAllowed;
			stateNoConnection.InitialState = stateNoConnection_CommNotDesired;
			stateNoConnection_CommNotDesired.InitialState = stateNoConnection_CommNotDesired_CommNotAllowed;

			#endregion
		}


		#endregion


		#endregion

		#region Conversion/Debug Helper

		/// <summary>
		/// An id outside 0 to 12 is reported by name as InvalidEvent instead of throwing. For
		/// example, 3 gives "CommNotAllowed" and 13 gives "InvalidEvent".
		/// </summary>
		protected override string Event2String(int eventId)
		{
			return (Enum.IsDefined(typeof(CommDriverStateMachineBase.EventID), eventId)
				? ((CommDriverStateMachineBase.EventID)eventId).ToString()
				: CommDriverStateMachineBase.EventID.InvalidEvent.ToString());
		}

		/// <summary>
		/// This works like Event2String for states: an id outside 0 to 15 is reported as
		/// "Uninitialized".
		/// </summary>
		protected override string State2String(int stateId)
		{
			return (Enum.IsDefined(typeof(CommDriverStateMachineBase.StateID), stateId)
				? ((CommDriverStateMachineBase.StateID)stateId).ToString()
				: CommDriverStateMachineBase.StateID.Uninitialized.ToString());
		}

		#endregion

		#region event methods


		/// <summary>
		/// regularly send an event to the state machine
		/// </summary>
		/// <param name="eventID">Enumeration value representing the event id</param>
		/// <param name="args">the arguments</param>
		public void Send(CommDriverStateMachineBase.EventID eventID, params Object[] args)
		{
			// This overload casts the enum to int and passes the same args array through to the
			// base class's int overload; the three methods below forward in the same way.
			Send((int)eventID, args);
		}


		/// <summary>
		/// send a priority event to the state machine
		/// </summary>
		/// <param name="eventID">Enumeration value representing the event id</param>
		/// <param name="args">the arguments</param>
		public void SendPriority(CommDriverStateMachineBase.EventID eventID, params Object[] args)
		{
			SendPriority((int)eventID, args);
		}

		/// <summary>
		/// send an event to the state machine and execute it
		/// </summary>
		/// <param name="eventID">Enumeration value representing the event id</param>
		/// <param name="args">the arguments</param>
		public void SendAndExecute(CommDriverStateMachineBase.EventID eventID, params Object[] args)
		{
			base.SendAndExecute((int)eventID, args);
		}

		/// <summary>
		/// send a priority event to the state machine and execute it
		/// </summary>
		/// <param name="eventID">Enumeration value representing the event id</param>
		/// <param name="args">the arguments</param>
		public void SendPriorityAndExecute(CommDriverStateMachineBase.EventID eventID, params Object[] args)
		{
			base.SendPriorityAndExecute((int)eventID, args);
		}

		#endregion

		#region abstract state event handlers

		// entry methods
		protected abstract void EntryConnectionEstablished();
		/// <summary>
		/// Each abstract entry method, like ExitConnectionEstablished below, is handed to exactly
		/// one State in InitializeStates, so an implementation runs only when that state is entered
		/// or left.
		/// </summary>
		protected abstract void EntryConnectionEstablished_Disconnecting_CommAllowed();
		protected abstract void EntryConnectionEstablished_Disconnecting_CommNotAllowed();
		protected abstract void EntryConnectionEstablished_WaitPendingTransactions();
		protected abstract void EntryNoConnection_CommNotDesired_CommAllowed();
		protected abstract void EntryNoConnection_CommNotDesired_CommNotAllowed();
		protected abstract void EntryNoConnection_EstablishConnection();

		// exit methods
		protected abstract void ExitConnectionEstablished();

		#endregion

		#region abstract action methods

		// action methods
		protected abstract void OpenCommResponseNegative(Object[] args);
		/// <summary>
		/// The action methods receive the args array given to the Send call that triggered the
		/// transition. OpenCommResponseNegative serves both the CommDesired self-transition and the
		/// ConnectFail transition, and CancelPendingTransactions serves three different
		/// transitions.
		/// </summary>
		protected abstract void OpenCommResponsePositive(Object[] args);
		protected abstract void CommErrorCancelPendingTransactions(Object[] args);
		protected abstract void CancelPendingTransactions(Object[] args);
		protected abstract void CloseCommunicationResponse(Object[] args);

		#endregion
	}
}
