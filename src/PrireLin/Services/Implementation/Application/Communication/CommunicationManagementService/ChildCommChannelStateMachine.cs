/*
 * Builds a hierarchical state machine for one child communication channel on top of
 * PassiveStateMachine: subclasses supply the actions, and this class wires the states, transitions
 * and the open-channel cluster. The normal path runs from CommunicationNotDesired through
 * CommDesired and ExecuteOpenRequest to OpenCommunicationRequest, then through Success and
 * ExecuteEnqueuedCommRequests to CommunicationChannelOpen, whose initial substate is
 * Communicating. From there NoCommDesired leads to the close substate, and CommError or
 * AbortCommunicationRequest lead to the abort substate; Success in either returns to
 * CommunicationNotDesired. The constructor runs Initialize, which must build the states, then the
 * actions, then the transitions, before the starting state is set.
 */
namespace PrireLin.Services.Implementation.Application.Communication.CommunicationManagementService
{
	using System;

	using PrireLin.Infrastructure.Statemachine;

	/// <summary>
	/// State machine that manages a child communication channel.
	/// </summary>
	public abstract class ChildCommChannelStateMachine : PassiveStateMachine
	{
		#region Members

		/// <summary>
		/// One State object for each StateID except Uninitialized; they are created in
		/// InitializeStates and must exist before transitions, substates and initial states refer
		/// to them.
		/// </summary>
		private State stateCommunicationNotDesired;
		private State stateOpenCommunicationRequest;
		private State stateCommunicationChannelOpen;
		private State stateCommunicationChannelOpen_Communicating;
		private State stateCommunicationChannelOpen_CloseCommunicationRequest;
		private State stateCommunicationChannelOpen_AbortCommunicationRequest;
		#endregion Members

		#region Actions (Members)

		/// <summary>
		/// Delegates that wrap the abstract action methods, built once in InitializeActions and
		/// shared between transitions: actionGetConnectionState is attached in three states, and
		/// actionAnswerRedundantAbortNotification is attached for two events.
		/// </summary>
		private ActionHandler actionExecuteOpenRequest;
		private ActionHandler actionRefuseCommRequest;
		private ActionHandler actionAnswerRedundantAbortNotification;
		private ActionHandler actionAnswerRedundantCloseRequest;
		private ActionHandler actionGetConnectionState;
		private ActionHandler actionRefuseEnqueuedCommRequests;
		private ActionHandler actionExecuteEnqueuedCommRequests;
		private ActionHandler actionEnqueueCommRequest;
		private ActionHandler actionExecuteAbort;
		private ActionHandler actionExecuteCloseRequest;
		private ActionHandler actionExecuteCommRequest;
		#endregion Actions (Members)

		#region Actions (Abstract Methods)

		/// <summary>
		/// Entry hooks: EntryCommunicationChannelOpen is bound to the open cluster and
		/// EntryCommunicationNotDesired to the idle state; the other four states use the base's
		/// empty entry handler.
		/// </summary>
		protected abstract void EntryCommunicationChannelOpen();
		protected abstract void EntryCommunicationNotDesired();
		/// <summary>
		/// Transition actions implemented by subclasses, each taking the object[] argument list
		/// that the ActionHandler delegate carries.
		/// </summary>
		protected abstract void ExecuteOpenRequest(object[] args);
		protected abstract void RefuseCommRequest(object[] args);
		protected abstract void AnswerRedundantAbortNotification(object[] args);
		protected abstract void AnswerRedundantCloseRequest(object[] args);
		protected abstract void GetConnectionState(object[] args);
		protected abstract void RefuseEnqueuedCommRequests(object[] args);
		protected abstract void ExecuteEnqueuedCommRequests(object[] args);
		protected abstract void EnqueueCommRequest(object[] args);
		protected abstract void ExecuteAbort(object[] args);
		protected abstract void ExecuteCloseRequest(object[] args);
		protected abstract void ExecuteCommRequest(object[] args);
		#endregion Actions (Abstract Methods)
		#region Construction

		/// <summary>
		/// Because the virtual Initialize is called here, an override runs before the subclass
		/// constructor body and cannot rely on fields that constructor sets.
		/// </summary>
		protected ChildCommChannelStateMachine()
		{
			// The first function to call in every state machine!
			Initialize();
		}
		#endregion Construction

		/// <summary>
		/// Event identifiers; their integer values key the Transitions tables and are what the base
		/// machine receives. InvalidEvent (0) has no transition and is also the name Event2String
		/// reports for unknown numbers.
		/// </summary>
		public enum EventID
		{
			InvalidEvent = 0, // The more or less empty event...
			CommDesired = 1,
			CommunicationRequest = 2,
			CommError = 3,
			NoCommDesired = 4,

			AbortCommunicationRequest = 5,

			GetConnectionStateRequest = 6,
			Fail = 7,
			Success = 8,
		}

		/// <summary>
		/// State identifiers passed to each State constructor; Uninitialized (0) has no State
		/// object and stands for any ID outside this enum.
		/// </summary>
		public enum StateID
		{
			/// <summary>
			/// No state...
			/// </summary>
			Uninitialized = 0, // The empty state

			CommunicationNotDesired = 1,
			OpenCommunicationRequest = 2,
			CommunicationChannelOpen = 3,
			CommunicationChannelOpen_Communicating = 4,
			CommunicationChannelOpen_CloseCommunicationRequest = 5,
			CommunicationChannelOpen_AbortCommunicationRequest = 6,
		}

		/// <summary>
		/// Maps the base's integer CurrentStateID back to StateID: 4 gives
		/// CommunicationChannelOpen_Communicating, while 0 or an undefined number such as 42 gives
		/// Uninitialized rather than an out-of-range enum value.
		/// </summary>
		public StateID CurrentState
		{
			get
			{
				if (Enum.IsDefined(typeof(StateID), CurrentStateID))
				{
					return (StateID)CurrentStateID;
				}
				else
				{
					return StateID.Uninitialized;
				}
			}
		}

		#region Initialize State Machine

		/// <summary>
		/// Order matters: the states must exist before transitions, relationships and initial
		/// states refer to them, and the actions must exist before transitions add them, or null
		/// handlers would be stored.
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

			// This method must be called at the end of
			// the Initialize method of all implementing
			// classes!
			Initialize(stateCommunicationNotDesired);
		}

		private void InitializeStates()
		{
			// Only CommunicationNotDesired and CommunicationChannelOpen get real entry handlers
			// bound to the abstract hooks; the rest share the base's empty entry and exit
			// handlers.
			EntryHandler stateCommunicationNotDesiredEntry = new EntryHandler(EntryCommunicationNotDesired);

			stateCommunicationNotDesired = new State((int)StateID.CommunicationNotDesired, stateCommunicationNotDesiredEntry, _emptyExitHandler);
			stateOpenCommunicationRequest = new State((int)StateID.OpenCommunicationRequest, _emptyEntryHandler, _emptyExitHandler);

			EntryHandler stateCommunicationChannelOpenHandler = new EntryHandler(EntryCommunicationChannelOpen);

			stateCommunicationChannelOpen = new State((int)StateID.CommunicationChannelOpen, stateCommunicationChannelOpenHandler, _emptyExitHandler);
			stateCommunicationChannelOpen_Communicating = new State((int)StateID.CommunicationChannelOpen_Communicating, _emptyEntryHandler, _emptyExitHandler);
			stateCommunicationChannelOpen_CloseCommunicationRequest = new State((int)StateID.CommunicationChannelOpen_CloseCommunicationRequest, _emptyEntryHandler, _emptyExitHandler);
			stateCommunicationChannelOpen_AbortCommunicationRequest = new State((int)StateID.CommunicationChannelOpen_AbortCommunicationRequest, _emptyEntryHandler, _emptyExitHandler);
		}

		/// <summary>
		/// No guards are created; every Transition below passes null as its first argument.
		/// </summary>
		private void InitializeGuards()
		{

		}

		private void InitializeActions()
		{
			// Each abstract method is wrapped once, and every transition that uses the same action
			// reuses that instance.
			actionExecuteOpenRequest = new ActionHandler(ExecuteOpenRequest);
			actionRefuseCommRequest = new ActionHandler(RefuseCommRequest);
			actionAnswerRedundantAbortNotification = new ActionHandler(AnswerRedundantAbortNotification);
			actionAnswerRedundantCloseRequest = new ActionHandler(AnswerRedundantCloseRequest);
			actionGetConnectionState = new ActionHandler(GetConnectionState);
			actionRefuseEnqueuedCommRequests = new ActionHandler(RefuseEnqueuedCommRequests);
			actionExecuteEnqueuedCommRequests = new ActionHandler(ExecuteEnqueuedCommRequests);
			actionEnqueueCommRequest = new ActionHandler(EnqueueCommRequest);
			actionExecuteAbort = new ActionHandler(ExecuteAbort);
			actionExecuteCloseRequest = new ActionHandler(ExecuteCloseRequest);
			actionExecuteCommRequest = new ActionHandler(ExecuteCommRequest);
		}

		private void InitializeTransitions()
		{
			// Passing null as the second argument names no destination state, so the transition
			// carries only an action; here EnqueueCommRequest handles a CommunicationRequest
			// registered on the open cluster itself.
			Transition transStateCommunicationChannelOpenNullCommunicationRequestEnqueueCommRequest =
				new Transition(null, null);
			transStateCommunicationChannelOpenNullCommunicationRequestEnqueueCommRequest.Actions.Add(
				actionEnqueueCommRequest);
			stateCommunicationChannelOpen.Transitions.Add(
				(int)EventID.CommunicationRequest, transStateCommunicationChannelOpenNullCommunicationRequestEnqueueCommRequest);

			// GetConnectionStateRequest is answered on the open cluster without a destination
			// state.
			Transition transStateCommunicationChannelOpenNullGetConnectionStateRequestGetConnectionState =
				new Transition(null, null);
			transStateCommunicationChannelOpenNullGetConnectionStateRequestGetConnectionState.Actions.Add(
				actionGetConnectionState);
			stateCommunicationChannelOpen.Transitions.Add(
				(int)EventID.GetConnectionStateRequest, transStateCommunicationChannelOpenNullGetConnectionStateRequestGetConnectionState);

			// Success in the abort substate leads back to CommunicationNotDesired with no action.
			Transition transStateCommunicationChannelOpen_AbortCommunicationRequestNullSuccessStateCommunicationNotDesired =
				new Transition(null, stateCommunicationNotDesired);

			stateCommunicationChannelOpen_AbortCommunicationRequest.Transitions.Add(
				(int)EventID.Success, transStateCommunicationChannelOpen_AbortCommunicationRequestNullSuccessStateCommunicationNotDesired);

			// In the same way, Success after a close request returns to CommunicationNotDesired.
			Transition transStateCommunicationChannelOpen_CloseCommunicationRequestNullSuccessStateCommunicationNotDesired =
				new Transition(null, stateCommunicationNotDesired);

			stateCommunicationChannelOpen_CloseCommunicationRequest.Transitions.Add(
				(int)EventID.Success, transStateCommunicationChannelOpen_CloseCommunicationRequestNullSuccessStateCommunicationNotDesired);

			// A CommError while communicating runs ExecuteAbort and moves to the abort substate,
			// where a later Success completes the return to CommunicationNotDesired.
			Transition transStateCommunicationChannelOpen_CommunicatingStateCommunicationChannelOpen_AbortCommunicationRequestCommErrorExecuteAbort =
				new Transition(null, stateCommunicationChannelOpen_AbortCommunicationRequest);
			transStateCommunicationChannelOpen_CommunicatingStateCommunicationChannelOpen_AbortCommunicationRequestCommErrorExecuteAbort.Actions.Add(
				actionExecuteAbort);
			stateCommunicationChannelOpen_Communicating.Transitions.Add(
				(int)EventID.CommError, transStateCommunicationChannelOpen_CommunicatingStateCommunicationChannelOpen_AbortCommunicationRequestCommErrorExecuteAbort);

			// An explicit AbortCommunicationRequest takes the same path as CommError and shares
			// actionExecuteAbort.
			Transition transStateCommunicationChannelOpen_CommunicatingStateCommunicationChannelOpen_AbortCommunicationRequestAbortCommunicationRequestExecuteAbort =
				new Transition(null, stateCommunicationChannelOpen_AbortCommunicationRequest);
			transStateCommunicationChannelOpen_CommunicatingStateCommunicationChannelOpen_AbortCommunicationRequestAbortCommunicationRequestExecuteAbort.Actions.Add(
				actionExecuteAbort);
			stateCommunicationChannelOpen_Communicating.Transitions.Add(
				(int)EventID.AbortCommunicationRequest, transStateCommunicationChannelOpen_CommunicatingStateCommunicationChannelOpen_AbortCommunicationRequestAbortCommunicationRequestExecuteAbort);

			// NoCommDesired while communicating runs ExecuteCloseRequest and enters the close
			// substate.
			Transition transStateCommunicationChannelOpen_CommunicatingStateCommunicationChannelOpen_CloseCommunicationRequestNoCommDesiredExecuteCloseRequest =
				new Transition(null, stateCommunicationChannelOpen_CloseCommunicationRequest);
			transStateCommunicationChannelOpen_CommunicatingStateCommunicationChannelOpen_CloseCommunicationRequestNoCommDesiredExecuteCloseRequest.Actions.Add(
				actionExecuteCloseRequest);
			stateCommunicationChannelOpen_Communicating.Transitions.Add(
				(int)EventID.NoCommDesired, transStateCommunicationChannelOpen_CommunicatingStateCommunicationChannelOpen_CloseCommunicationRequestNoCommDesiredExecuteCloseRequest);

			// Communicating registers CommunicationRequest itself, with ExecuteCommRequest, while
			// its parent cluster registers the same event with EnqueueCommRequest.
			Transition transStateCommunicationChannelOpen_CommunicatingNullCommunicationRequestExecuteCommRequest =
				new Transition(null, null);
			transStateCommunicationChannelOpen_CommunicatingNullCommunicationRequestExecuteCommRequest.Actions.Add(
				actionExecuteCommRequest);
			stateCommunicationChannelOpen_Communicating.Transitions.Add(
				(int)EventID.CommunicationRequest, transStateCommunicationChannelOpen_CommunicatingNullCommunicationRequestExecuteCommRequest);

			// This is the only transition out of CommunicationNotDesired that names a destination:
			// CommDesired runs ExecuteOpenRequest and moves to OpenCommunicationRequest.
			Transition transStateCommunicationNotDesiredStateOpenCommunicationRequestCommDesiredExecuteOpenRequest =
				new Transition(null, stateOpenCommunicationRequest);
			transStateCommunicationNotDesiredStateOpenCommunicationRequestCommDesiredExecuteOpenRequest.Actions.Add(
				actionExecuteOpenRequest);
			stateCommunicationNotDesired.Transitions.Add(
				(int)EventID.CommDesired, transStateCommunicationNotDesiredStateOpenCommunicationRequestCommDesiredExecuteOpenRequest);

			// Requests that arrive while communication is not desired are refused, not queued.
			Transition transStateCommunicationNotDesiredNullCommunicationRequestRefuseCommRequest =
				new Transition(null, null);
			transStateCommunicationNotDesiredNullCommunicationRequestRefuseCommRequest.Actions.Add(
				actionRefuseCommRequest);
			stateCommunicationNotDesired.Transitions.Add(
				(int)EventID.CommunicationRequest, transStateCommunicationNotDesiredNullCommunicationRequestRefuseCommRequest);

			// CommError and AbortCommunicationRequest are both answered here by
			// AnswerRedundantAbortNotification, without a destination state.
			Transition transStateCommunicationNotDesiredNullCommErrorAnswerRedundantAbortNotification =
				new Transition(null, null);
			transStateCommunicationNotDesiredNullCommErrorAnswerRedundantAbortNotification.Actions.Add(
				actionAnswerRedundantAbortNotification);
			stateCommunicationNotDesired.Transitions.Add(
				(int)EventID.CommError, transStateCommunicationNotDesiredNullCommErrorAnswerRedundantAbortNotification);

			// NoCommDesired in this state runs AnswerRedundantCloseRequest, without a destination
			// state.
			Transition transStateCommunicationNotDesiredNullCloseCommunicationRequestAnswerRedundantCloseRequest =
				new Transition(null, null);
			transStateCommunicationNotDesiredNullCloseCommunicationRequestAnswerRedundantCloseRequest.Actions.Add(
				actionAnswerRedundantCloseRequest);
			stateCommunicationNotDesired.Transitions.Add(
				(int)EventID.NoCommDesired, transStateCommunicationNotDesiredNullCloseCommunicationRequestAnswerRedundantCloseRequest);

			Transition transStateCommunicationNotDesiredNullAbortCommunicationRequestAnswerRedundantAbortNotification =
				new Transition(null, null);
			transStateCommunicationNotDesiredNullAbortCommunicationRequestAnswerRedundantAbortNotification.Actions.Add(
				actionAnswerRedundantAbortNotification);
			stateCommunicationNotDesired.Transitions.Add(
				(int)EventID.AbortCommunicationRequest, transStateCommunicationNotDesiredNullAbortCommunicationRequestAnswerRedundantAbortNotification);

			// GetConnectionStateRequest is registered on all three top-level states
			// (CommunicationNotDesired, OpenCommunicationRequest and the open cluster), each time
			// with the same action.
			Transition transStateCommunicationNotDesiredNullGetConnectionStateRequestGetConnectionState =
				new Transition(null, null);
			transStateCommunicationNotDesiredNullGetConnectionStateRequestGetConnectionState.Actions.Add(
				actionGetConnectionState);
			stateCommunicationNotDesired.Transitions.Add(
				(int)EventID.GetConnectionStateRequest, transStateCommunicationNotDesiredNullGetConnectionStateRequestGetConnectionState);

			// Fail while opening refuses the queued requests and returns to
			// CommunicationNotDesired; Success below instead executes them and enters the open
			// cluster.
			Transition transStateOpenCommunicationRequestStateCommunicationNotDesiredFailRefuseEnqueuedCommRequests =
				new Transition(null, stateCommunicationNotDesired);
			transStateOpenCommunicationRequestStateCommunicationNotDesiredFailRefuseEnqueuedCommRequests.Actions.Add(
				actionRefuseEnqueuedCommRequests);
			stateOpenCommunicationRequest.Transitions.Add(
				(int)EventID.Fail, transStateOpenCommunicationRequestStateCommunicationNotDesiredFailRefuseEnqueuedCommRequests);

			Transition transStateOpenCommunicationRequestStateCommunicationChannelOpenSuccessExecuteEnqueuedCommRequests =
				new Transition(null, stateCommunicationChannelOpen);
			transStateOpenCommunicationRequestStateCommunicationChannelOpenSuccessExecuteEnqueuedCommRequests.Actions.Add(
				actionExecuteEnqueuedCommRequests);
			stateOpenCommunicationRequest.Transitions.Add(
				(int)EventID.Success, transStateOpenCommunicationRequestStateCommunicationChannelOpenSuccessExecuteEnqueuedCommRequests);

			// While the open is pending, CommunicationRequest is queued, so
			// ExecuteEnqueuedCommRequests or RefuseEnqueuedCommRequests can deal with it when
			// Success or Fail arrives.
			Transition transStateOpenCommunicationRequestNullCommunicationRequestEnqueueCommRequest =
				new Transition(null, null);
			transStateOpenCommunicationRequestNullCommunicationRequestEnqueueCommRequest.Actions.Add(
				actionEnqueueCommRequest);
			stateOpenCommunicationRequest.Transitions.Add(
				(int)EventID.CommunicationRequest, transStateOpenCommunicationRequestNullCommunicationRequestEnqueueCommRequest);

			Transition transStateOpenCommunicationRequestNullGetConnectionStateRequestGetConnectionState =
				new Transition(null, null);
			transStateOpenCommunicationRequestNullGetConnectionStateRequestGetConnectionState.Actions.Add(
				actionGetConnectionState);
			stateOpenCommunicationRequest.Transitions.Add(
				(int)EventID.GetConnectionStateRequest, transStateOpenCommunicationRequestNullGetConnectionStateRequestGetConnectionState);
		}

		/// <summary>
		/// Nests the abort, close and communicating states under CommunicationChannelOpen, placing
		/// the cluster's own CommunicationRequest and GetConnectionStateRequest transitions above
		/// all three.
		/// </summary>
		private void InitializeRelationships()
		{
			// Cluster StateCommunicationChannelOpen
			stateCommunicationChannelOpen.Substates.Add(stateCommunicationChannelOpen_AbortCommunicationRequest);
			stateCommunicationChannelOpen.Substates.Add(stateCommunicationChannelOpen_CloseCommunicationRequest);
			stateCommunicationChannelOpen.Substates.Add(stateCommunicationChannelOpen_Communicating);
			// End of Cluster StateCommunicationChannelOpen
		}

		private void InitializeHistoryTypes()
		{
			// Each of the six states is set explicitly to HistoryType.None.
			stateCommunicationChannelOpen.HistoryType = HistoryType.None;
			stateCommunicationChannelOpen_AbortCommunicationRequest.HistoryType = HistoryType.None;
			stateCommunicationChannelOpen_CloseCommunicationRequest.HistoryType = HistoryType.None;
			stateCommunicationChannelOpen_Communicating.HistoryType = HistoryType.None;
			stateCommunicationNotDesired.HistoryType = HistoryType.None;
			stateOpenCommunicationRequest.HistoryType = HistoryType.None;
		}

		/// <summary>
		/// Sets Communicating as the cluster's initial substate; Success from
		/// OpenCommunicationRequest names only the cluster as its target and relies on this to
		/// choose the substate.
		/// </summary>
		private void InitializeInitialStates()
		{
			// Cluster StateCommunicationChannelOpen
			stateCommunicationChannelOpen.InitialState = stateCommunicationChannelOpen_Communicating;
			// End of Cluster StateCommunicationChannelOpen
		}

		/// <summary>
		/// Gives the base class an event's name: 2 gives "CommunicationRequest", and an undefined
		/// number such as 99 gives "InvalidEvent".
		/// </summary>
		protected override string Event2String(int eventId)
		{
			if (Enum.IsDefined(typeof(EventID), eventId))
			{
				return ((EventID)eventId).ToString();
			}
			else
			{
				return EventID.InvalidEvent.ToString();
			}
		}

		/// <summary>
		/// Same mapping for states: 3 gives "CommunicationChannelOpen", and any undefined number
		/// gives "Uninitialized".
		/// </summary>
		protected override string State2String(int stateId)
		{
			if (Enum.IsDefined(typeof(StateID), stateId))
			{
				return ((StateID)stateId).ToString();
			}
			else
			{
				return StateID.Uninitialized.ToString();
			}
		}

		#endregion Initialize State Machine

		#region Send Events

		/// <summary>
		/// Typed wrappers over the base's int-based send methods: the EventID is cast to int and
		/// args are passed on unchanged. The four variants differ only in which base method they
		/// call.
		/// </summary>
		public void Send(EventID eventID, params object[] args)
		{
			base.Send((int)eventID, args);
		}

		public void SendPriority(EventID eventID, params object[] args)
		{
			base.SendPriority((int)eventID, args);
		}

		public void SendAndExecute(EventID eventID, params object[] args)
		{
			base.SendAndExecute((int)eventID, args);
		}

		public void SendPriorityAndExecute(EventID eventID, params object[] args)
		{
			base.SendPriorityAndExecute((int)eventID, args);
		}
		#endregion Send Events
	}
}
