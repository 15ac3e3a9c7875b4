using System;
using System.Diagnostics;
using System.Collections;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;

namespace PrireLin.Infrastructure.CoRoutineStatemachine
{
	/// <summary>
	/// This is the abstract base class for all co-routine-based state machines.
	/// 
	/// Almost all methods of this class, which are relevant must be implemented by the target co-routine state machine.
	/// The associated code generator is responsible for these implementations, and the abstract modifier says: It is generated.
	/// 
	/// The actions and method declarations to implement here are:
	///		Event2String, State2String: Conversion of event and state id to strings
	///		StateMachineType:			Generated state machine type
	///		Send:						Send (add) an event to the current state
	///		SendPriority:				Send (add) a priority event to the current state (will be executed before all other events)
	///		Sequence_Initialize:		Initialize sequence code (generated)
	///		
	///	All protected members of this class can/are used by the co-routine generated code.
	/// </summary>
	public abstract class StateMachineBase : BrinoLin.Infrastructure.Logging.IInstanceInfo
	{
		protected State				_currentState;
		private   bool				_initialized = false;
		protected EntryHandler		_emptyEntryHandler;
		protected ExitHandler		_emptyExitHandler;

		protected StateMachineBase()
		{
			// Initialize dummy entry/exit actions
			_emptyEntryHandler = new EntryHandler(Sequence_DummyEntryExitAction);
			_emptyExitHandler = new ExitHandler(Sequence_DummyEntryExitAction);
		}

		/// <summary>
		/// Called when a transition is completed
		/// </summary>
		public event TransitionCompletedEventHandler TransitionCompleted;
		
		// Abstract generator-dependent methods
		protected abstract void Sequence_Initialize(SequenceContext context,State initialState);
		public    abstract void Send(int eventID, params object[] args);
		public	  abstract void SendPriority(int eventID, params object[] args);
		protected abstract string Event2String(int eventId);
		protected abstract string State2String(int stateId);
		public    abstract StateMachineType StateMachineType { get; }

		/// <summary>
		/// Resumable body of the initialization sequence. Position 0 is a fresh start, 1 resumes
		/// inside the entry loop, 2 resumes after the history entry; anything above 2 means the
		/// sequence already finished.
		/// </summary>
		private void Sequence_InitializeStateMachine_Impl_B129DDF2(SequenceContext context,State initialState)
		{
			Stack	doExitHistory = null;
			State	curr = null;
			int		position = context.ExecutionPosition;

			if (position < 0) throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;

			//----------------|Statemachine Initialization|------------------
			if (position != 0)
			{
				// Locals are restored in the reverse order of the pushes before each return:
				// doExitHistory was pushed last, so it is popped first.
				doExitHistory = (Stack)context.PopObject();
				curr          = (State)context.PopObject();
			}
			// The position is checked only after the pop, so the saved locals leave the context
			// even when the position is out of range.
			if (position > 2) throw new ExecutionFinishedException();

			if (position == 0)
			{
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

				DbC.RequireParameterNotNull(this,initialState);

				// Set before any entry action runs, so CurrentStateID does not trip its
				// precondition while entry code is running.
				_initialized = true;

				curr = initialState;
				doExitHistory = new Stack();
				// This stack operation is done, because we need to create an ancestor list, but start with the ancestor
				while(curr != null)
				{
					doExitHistory.Push(curr);
					curr = curr.Superstate;
				}
			}
			else if (position == 1)
			{
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
			}

			if (position < 2)
			{
				// Execute all entry actions in the ancestor list
				while(doExitHistory.Count > 0)
				{
					// Only the popped state is saved on a suspend. On resume at position 1, the
					// remaining stack carries on with the next ancestor, so no entry runs twice.
					curr = (State)doExitHistory.Pop();

					// call the Sequence_Entry method of the targetstate
					curr.Sequence_Entry(context.NewChild());
					context.Yield();
					// Suspend point 1. The locals and the parameter are saved so the next call can
					// pick up the loop where it stopped.
					if (context.WaitForResponse(1))
					{
						context.PushObject(curr);
						context.PushObject(doExitHistory);
						// Written back so that the proxy can hand the same initial state to this
						// method again on resume.
						context.SequenceParameters[0] = initialState;
						return;
					}
					// Requests a debugger break right after the resume, matching the "right after
					// yield" breakpoint rule.
					context.BreakAfterYield = true;

					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
				}

				// Now the target state is entered.

				// call the Sequence_EnterByHistory method of the target state
				initialState.Sequence_EnterByHistory(context.NewChild());
				context.Yield();
				// Suspend point 2. Curr and the stack, now empty, are still pushed so the pops at
				// the top stay balanced on resume.
				if (context.WaitForResponse(2))
				{
					context.PushObject(curr);
					context.PushObject(doExitHistory);
					context.SequenceParameters[0] = initialState;
					return;
				}
				context.BreakAfterYield = true;
			}

			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

			// The current state comes from the result of the last child sequence, not from
			// initialState. A result that is not a State leaves it null.
			_currentState = (context.ExecutionResult.ToObject() as State);

			context.ExecutionState      = SequenceContext.SequenceExecutionState.Finished;
		}

		/// <summary>
		/// Attribute that marks this method as a sequence entry point.
		/// </summary>
		[SequenceImplementationFound]
		private void Sequence_InitializeStateMachine_Proxy_B129DDF2(SequenceContext context)
		{
			object[]	parameters = context.SequenceParameters;
			Sequence_InitializeStateMachine_Impl_B129DDF2(context,(State)parameters[0]);
		}

		/// <summary>
		/// A null context starts a new top-level run. A disposed context belongs to a run that has
		/// already finished and cannot be reused.
		/// </summary>
		protected void Sequence_InitializeStateMachine(SequenceContext context,State initialState)
		{
			SequenceFunction	function = new SequenceFunction(Sequence_InitializeStateMachine_Proxy_B129DDF2);
			if (context == null) context = new SequenceContext();
			if (context.IsDisposed())
			{
				throw new ObjectDisposedException("SequenceContext","Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			}
			context.ContextInformation.SequenceFunction = function;
			CoRoutine.ExecuteSequence(context,new object[] { initialState });
		}

		/// <summary>
		/// Called when a transition has been completed
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnTransitionCompleted(TransitionCompletedEventArgs e)
		{
			Log.Debug(this,"State changed");
			if (this.TransitionCompleted != null) this.TransitionCompleted(this,e);
		}

		// Dummy entry/exit actions for states which don't have any
		private void Sequence_DummyEntryExitAction_Impl_485F56FF(SequenceContext context)
		{
			if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
			if (context.ExecutionPosition > 0) throw new ExecutionFinishedException();

			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

			context.ExecutionState      = SequenceContext.SequenceExecutionState.Finished;
		}

		[SequenceImplementationFound]
		private void Sequence_DummyEntryExitAction_Proxy_485F56FF(SequenceContext context)
		{
			Sequence_DummyEntryExitAction_Impl_485F56FF(context);
		}

		protected void Sequence_DummyEntryExitAction(SequenceContext context)
		{
			SequenceFunction	function = new SequenceFunction(Sequence_DummyEntryExitAction_Proxy_485F56FF);
			if (context == null) context = new SequenceContext();
			if (context.IsDisposed())
			{
				throw new ObjectDisposedException("SequenceContext","Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			}
			context.ContextInformation.SequenceFunction = function;
			CoRoutine.ExecuteSequence(context,new object[0]);
		}


		/// <summary>
		/// The current state ID
		/// </summary>
		public int CurrentStateID
		{
			// Reading the state before initialization breaks the contract. A null current state
			// reads as ID 0.
			get { DbC.Require(this,_initialized,"State machine has not been initialized.");
					return (_currentState==null ? 0 : _currentState.ID); }
		}

		/// <summary>
		/// The current state name
		/// </summary>
		public string CurrentStateName
		{
			get { return State2String(CurrentStateID); }
		}

		/// <summary>
		/// The result of the most recently executed action
		/// </summary>
		/// <remarks>
		/// This has the same functionality as <see cref="SequenceContext.ExecutionResult">SequenceContext.ExecutionResult</see>,
		/// and it is being provided here for convenience.
		/// </remarks>
		protected object ActionResult { get; set;}
		
		/// <summary>
		/// true: State machine was initialized (i.e. set to an initial state)
		/// </summary>
		protected bool IsInitialized
		{
			get { return _initialized; }		
		}

		string BrinoLin.Infrastructure.Logging.IInstanceInfo.InstanceName()
		{
			// Returning null means this object supplies no instance name.
			return null;
		}

		string BrinoLin.Infrastructure.Logging.IInstanceInfo.ContextInfo()
		{
			// Goes through CurrentStateName, so logging before initialization fails the
			// precondition of CurrentStateID.
			return string.Concat("State: ",this.CurrentStateName);
		}
	}
}
