/*
 * Implements a state of a hierarchical state machine whose entry, exit, event dispatch and history
 * re-entry all run as resumable co-routine sequences. Each operation has three parts. A launcher
 * binds a proxy to a SequenceContext and starts CoRoutine.ExecuteSequence. The proxy unpacks
 * SequenceParameters. The _Impl body branches on ExecutionPosition, so a run that suspended while
 * waiting on a child sequence resumes at the right step. Suspending bodies write their arguments
 * back into SequenceParameters and push local state onto the context, then pop that state when
 * re-invoked. States form a tree through Superstate, Level, InitialState and a history pointer
 * that the exit sequence records on the superstate.
 */
using System;
using System.Collections;

using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;

namespace PrireLin.Infrastructure.CoRoutineStatemachine
{
 /// <summary>Represents a state in a state machine.</summary>
	public class State
	{
		/// <summary>
		/// Do not fire nor stop the search.
		/// </summary>
		private readonly TransitionResult _notFiredResult = new TransitionResult(false, null, null);

		/// <summary>Create a new state.</summary>
		/// <param name="stateID">State ID.</param>
		public State(int stateID)
		{
			InitializeState(stateID);
		}

		/// <summary>Create a new state.</summary>
		/// <param name="stateID">State ID.</param>
		/// <param name="entryHandler">Event handler called when the state is entered.</param>
		public State(int stateID,
			EntryHandler entryHandler)
		{
			// Handler fields are assigned here rather than in InitializeState because they are
			// readonly and can only be set in a constructor.
			_entryHandler = entryHandler;
			InitializeState(stateID);
		}

		/// <summary>Create a new state.</summary>
		/// <param name="stateID">State ID.</param>
		/// <param name="exitHandler">Event handler called when the state is exited.</param>
		public State(int stateID,
			ExitHandler exitHandler)
		{
			_exitHandler = exitHandler;
			InitializeState(stateID);
		}

		/// <summary>Create a new state.</summary>
		/// <param name="stateID">State ID.</param>
		/// <param name="entryHandler">Event handler called when the state is entered.</param>
		/// <param name="exitHandler">Event handler called when the state is exited.</param>
		public State(int stateID,
			EntryHandler entryHandler,
			ExitHandler exitHandler)
		{
			_entryHandler = entryHandler;
			_exitHandler = exitHandler;
			InitializeState(stateID);
		}

		/// <summary>Initialize the object.</summary>
		/// <param name="stateID">State ID.</param>
		private void InitializeState(int stateID)
		{
			_stateID = stateID;

			// Both collections receive this state as their owner.
			_substates = new SubstateCollection(this);
			_transitions = new TransitionCollection(this);
			// A new state counts as top level until a Superstate is assigned, which recomputes the
			// level for its whole subtree.
			_level = 1;
		}

		/// <summary>
		/// Dispatches an event with this state as origin. At position 0 it runs the origin-aware
		/// dispatch as a child sequence. At position 1, which is a resume after that child
		/// suspended, there is nothing left but to finish. Any higher position throws.
		/// </summary>
		private void Sequence_DispatchEvent_Impl(SequenceContext context, int eventID, object[] args)
		{
			if (context.ExecutionPosition < 0)
			{
				throw new ExecutionNotStartedException();
			}

			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;

			if (context.ExecutionPosition == 1)
			{
				// nothing to do...
			}
			else if (context.ExecutionPosition > 1)
			{
				throw new ExecutionFinishedException();
			}
			else
			{
				// The automatic-breakpoint hook is consulted at each step boundary of every
				// sequence, so an attached debugger can stop between co-routine steps.
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				{
					System.Diagnostics.Debugger.Break();
				}
				
				// Passes this state as origin, so transitions found higher in the superstate chain
				// still receive the state where the event arrived.
				Sequence_Dispatch(context.NewChild(), this, eventID, args);

				context.Yield();
				
				// True means the child has not completed. The arguments are written back so the
				// proxy can unpack the same eventID and args when the sequence resumes at position
				// 1.
				if (context.WaitForResponse(1))
				{
					context.SequenceParameters[0] = eventID;
					context.SequenceParameters[1] = args;
					return;
				}

				context.BreakAfterYield = true;
			}

			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
			{
				System.Diagnostics.Debugger.Break();
			}

			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		[SequenceImplementationFound]
		private void Sequence_DispatchEvent_Proxy(SequenceContext context)
		{
			// The slot order must match the array built in the launcher below and the writes made
			// before suspending; a mismatch breaks the casts.
			object[] parameters = context.SequenceParameters;
			Sequence_DispatchEvent_Impl(context, (int)parameters[0], (object[])parameters[1]);
		}

		/// <summary>
		/// A null context starts a fresh run, while a disposed one is rejected. The proxy is bound
		/// as the sequence function, and eventID and args are packed in proxy order.
		/// </summary>
		internal void Sequence_Dispatch(SequenceContext context, int eventID, object[] args)
		{
			SequenceFunction sequence = Sequence_DispatchEvent_Proxy;

			if (context == null)
			{
				context = new SequenceContext();
			}

			if (context.IsDisposed())
			{
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. " +
					"Re-create the SequenceContext object or set it to null to start sequence again.");
			}

			context.ContextInformation.SequenceFunction = sequence;
			CoRoutine.ExecuteSequence(context, new object[] { eventID, args });
		}

		/// <summary>
		/// Searches this state's transitions for eventID, firing each one as a child sequence with
		/// the origin and args until one reports HasFired. If none fires, it delegates to the
		/// superstate with the same origin. For example, if event 5 has transitions A, which does
		/// not fire, and B, which fires, B is the result and the superstate is never asked. The
		/// final TransitionResult becomes the sequence result. Position 1 resumes inside the loop
		/// and position 2 resumes after the superstate call.
		/// </summary>
		private void Sequence_DispatchFromOrigin_Impl(SequenceContext context, State origin, int eventID, object[] args)
		{
			object[] sequenceResult = null;
			Transition transition = null;
			IEnumerator enumerator = null;
			TransitionResult result = null;
			bool suspended = false;

			if (context.ExecutionPosition < 0)
			{
				throw new ExecutionNotStartedException();
			}

			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
			
			if (context.ExecutionPosition != 0)
			{
				// Pops run in the reverse order of the pushes at the suspend exit (result,
				// enumerator, transition, sequenceResult), so both lists must change together. Only a
				// run that suspended pushed anything, hence the position check.
				sequenceResult  = (object[])context.PopObject();
				transition = (Transition) context.PopObject();
				enumerator = (IEnumerator) context.PopObject();
				result = (TransitionResult) context.PopObject();
			}
	
			if (context.ExecutionPosition > 2)
			{
				throw new ExecutionFinishedException();
			}

			if (context.ExecutionPosition == 0)
			{
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				{
					System.Diagnostics.Debugger.Break();
				}

				// The shared not-fired result is the default when no transition list exists for
				// eventID, so the superstate fallback below is taken.
				result = _notFiredResult;
			}
			
			// Position 1 resumes inside the transition loop and position 2 resumes after the
			// superstate call. When no transition of this state fires, the superstate is asked.
			if (context.ExecutionPosition == 1 || (context.ExecutionPosition == 0 && _transitions[eventID] != null))
			{
				bool resumed = context.ExecutionPosition == 1;

				if (!resumed)
				{
					enumerator = _transitions[eventID].GetEnumerator();
				}

				// On resume, MoveNext is skipped so the restored enumerator stays on the
				// transition that suspended; that transition's result is then read below instead
				// of being fired again.
				while (resumed || enumerator.MoveNext())
				{
					if (!resumed)
					{
						transition = (Transition) enumerator.Current;
						DbC.Require(this, transition != null, "transition is null");
						// The transition receives the origin state, not necessarily this one,
						// because dispatch may have climbed from a substate.
						transition.Sequence_Fire(context.NewChild(), origin, args);
					
						context.Yield();
					
						// The child transition is still pending, so the loop stops and the locals
						// are saved in the suspended block further down.
						if (context.WaitForResponse(1))
						{
							suspended = true;
							break;
						}

						context.BreakAfterYield = true;
					}

					resumed = false;
					
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
					{
						System.Diagnostics.Debugger.Break();
					}					
					
					// Reads the outcome of the child transition that just completed, either inline
					// or after a resume.
					result = (TransitionResult) context.ExecutionResult.ToObject();

					// The first transition that fires ends the search; later transitions
					// registered for the same event are not tried.
					if (result.HasFired)
					{
						break;
					}
				}
			}
			// Position 2 means resuming after a superstate call that had suspended. Otherwise the
			// superstate is consulted only when nothing has fired and a superstate exists. With no
			// superstate, the not-fired result is returned.
			if (!suspended && !result.HasFired && (context.ExecutionPosition == 2 || Superstate != null))
			{
				if (context.ExecutionPosition != 2)
				{
					// The origin is passed unchanged, so the search walks up the chain until some
					// ancestor fires or the top state is reached.
					Superstate.Sequence_Dispatch(context.NewChild(), origin, eventID, args);

					context.Yield();

					if (context.WaitForResponse(2))
					{
						suspended = true;
					}
					else
					{
						context.BreakAfterYield = true;
					}
				}

				if (!suspended)
				{
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
					{
						System.Diagnostics.Debugger.Break();
					}
					
					// The `as` cast yields null if the child's result is not a TransitionResult,
					// and that null is then wrapped as the sequence result.
					result = context.ExecutionResult.ToObject() as TransitionResult;
				}
			}

			// The push order is the reverse of the pop order at resume, so the stack unwinds into
			// the same locals.
			if (suspended)
			{
				context.PushObject(result);
				context.PushObject(enumerator);
				context.PushObject(transition); 
				context.PushObject(sequenceResult);

				// Parameters are rewritten in proxy order (origin, eventID, args) so the resumed
				// proxy calls the body with the same arguments.
				context.SequenceParameters[0] = origin;
				context.SequenceParameters[1] = eventID;
				context.SequenceParameters[2] = args;
				return;
			}

			// The run is reported as Success even when nothing fired; callers must inspect
			// HasFired on the wrapped result.
			sequenceResult = new object[] { result };
			context.SetSequenceResult(CoDIAException.Success, sequenceResult);
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		[SequenceImplementationFound]
		private void Sequence_DispatchFromOrigin_Proxy(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_DispatchFromOrigin_Impl(context, (State)parameters[0], (int)parameters[1], (object[])parameters[2]);
		}

		/// <summary>
		/// Launcher for the origin-aware dispatch; apart from packing three parameters, it works
		/// like the public dispatch launcher.
		/// </summary>
		private void Sequence_Dispatch(SequenceContext context, State origin, int eventID, object[] args)
		{
			SequenceFunction sequence = Sequence_DispatchFromOrigin_Proxy;

			if (context == null)
			{
				context = new SequenceContext();
			}

			if (context.IsDisposed())
			{
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. " +
					"Re-create the SequenceContext object or set it to null to start sequence again.");
			}

			context.ContextInformation.SequenceFunction = sequence;
			CoRoutine.ExecuteSequence(context, new object[] { origin, eventID, args });
		}

		/// <summary>
		/// Runs the entry handler as a child sequence. Position 1 is a resume after the handler
		/// suspended, and it only finishes.
		/// </summary>
		private void Sequence_Entry_Impl(SequenceContext context)
		{
			if (context.ExecutionPosition < 0)
			{
				throw new ExecutionNotStartedException();
			}

			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;

			if (context.ExecutionPosition == 1)
			{
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				{
					System.Diagnostics.Debugger.Break();
				}
			}
			else if (context.ExecutionPosition > 1)
			{
				throw new ExecutionFinishedException();
			}
			else
			{
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				{
					System.Diagnostics.Debugger.Break();
				}

				// With no handler, the sequence finishes immediately without yielding.
				if (_entryHandler != null)
				{
					_entryHandler(context.NewChild());

					context.Yield();

					// The handler is still pending; returning here leaves the sequence unfinished
					// until it is resumed at position 1.
					if (context.WaitForResponse(1))
					{
						return;
					}

					context.BreakAfterYield = true;
				
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
					{
						System.Diagnostics.Debugger.Break();
					}
				}
			}

			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		[SequenceImplementationFound]
		private void Sequence_Entry_Proxy(SequenceContext context)
		{
			Sequence_Entry_Impl(context);
		}

		internal void Sequence_Entry(SequenceContext context)
		{
			SequenceFunction sequence = Sequence_Entry_Proxy;

			if (context == null)
			{
				context = new SequenceContext();
			}

			if (context.IsDisposed())
			{
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. " +
					"Re-create the SequenceContext object or set it to null to start sequence again.");
			}

			context.ContextInformation.SequenceFunction = sequence;
			CoRoutine.ExecuteSequence(context, new object[0]);
		}

		/// <summary>
		/// Runs the exit handler as a child sequence, then records this state as its superstate's
		/// history.
		/// </summary>
		private void Sequence_Exit_Impl(SequenceContext context)
		{
			if (context.ExecutionPosition < 0)
			{
				throw new ExecutionNotStartedException();
			}

			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;

			if (context.ExecutionPosition == 1)
			{
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				{
					System.Diagnostics.Debugger.Break();
				}
			}
			else if (context.ExecutionPosition > 1)
			{
				throw new ExecutionFinishedException();
			}
			else
			{
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				{
					System.Diagnostics.Debugger.Break();
				}

				if (_exitHandler != null)
				{
					_exitHandler(context.NewChild());

					context.Yield();

					if (context.WaitForResponse(1))
					{
						return;
					}

					context.BreakAfterYield = true;
				
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
					{
						System.Diagnostics.Debugger.Break();
					}
				}
			}

			// History is recorded only once the exit handler has completed, whether inline or on
			// resume at position 1. For example, when substate S2 of P exits, P's history becomes
			// S2, which shallow and deep history entry into P then use.
			if (_superstate != null)
			{
				_superstate._historyState = this;
			}
			
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		[SequenceImplementationFound]
		private void Sequence_Exit_Proxy(SequenceContext context)
		{
			Sequence_Exit_Impl(context);
		}

		internal void Sequence_Exit(SequenceContext context)
		{
			SequenceFunction sequence = Sequence_Exit_Proxy;

			if (context == null)
			{
				context = new SequenceContext();
			}

			if (context.IsDisposed())
			{
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. " +
					"Re-create the SequenceContext object or set it to null to start sequence again.");
			}

			context.ContextInformation.SequenceFunction = sequence;
			CoRoutine.ExecuteSequence(context, new object[0]);
		}

		/// <summary>
		/// Enters the substate chosen by this state's HistoryType, without running this state's own
		/// entry handler. The sequence result is set to this state first. The child entry then runs
		/// at position 1, 2 or 3 depending on the branch taken, and every resume simply finishes.
		/// </summary>
		private void Sequence_EnterByHistory_Impl(SequenceContext context)
		{
			if (context.ExecutionPosition < 0)
			{
				throw new ExecutionNotStartedException();
			}
			
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;

			object[] sequenceResult = null;
			bool suspended = false;
			
			if (context.ExecutionPosition != 0)
			{
				// Only a suspended run pushed the result array, which is why this pop is guarded
				// by the position check.
				sequenceResult = (object[])context.PopObject();
			}

			if (context.ExecutionPosition > 3)
			{
				throw new ExecutionFinishedException();
			}

			if (context.ExecutionPosition == 0)
			{
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				{
					System.Diagnostics.Debugger.Break();
				}
				
				sequenceResult = new object[] { this };
				context.SetSequenceResult(CoDIAException.Success, sequenceResult);

				// None enters the initial state shallowly. Shallow re-enters the recorded history
				// state shallowly. Any other value (Deep) re-enters the history state deeply. A
				// null target skips the child entirely.
				if (HistoryType == HistoryType.None)
				{
					if (_initialState != null)
					{
						_initialState.Sequence_EnterShallow(context.NewChild());

						context.Yield();

						if (context.WaitForResponse(1))
						{
							suspended = true;
						}
						else
						{
							context.BreakAfterYield = true;

							if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
							{
								System.Diagnostics.Debugger.Break();
							}
						}
					}
				}
				else if (HistoryType == HistoryType.Shallow)
				{
					if (_historyState != null)
					{
						_historyState.Sequence_EnterShallow(context.NewChild());

						context.Yield();

						if (context.WaitForResponse(2))
						{
							suspended = true;
						}
						else
						{
							context.BreakAfterYield = true;

							if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
							{
								System.Diagnostics.Debugger.Break();
							}
						}
					}
				}
				else if (_historyState != null)
				{
					_historyState.Sequence_EnterDeep(context.NewChild());

					context.Yield();

					if (context.WaitForResponse(3))
					{
						suspended = true;
					}
					else
					{
						context.BreakAfterYield = true;

						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						{
							System.Diagnostics.Debugger.Break();
						}
					}
				}
			}
			else if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
			{
				System.Diagnostics.Debugger.Break();
			}

			if (suspended)
			{
				// Pushed so that the pop at the start of the resumed run finds it.
				context.PushObject(sequenceResult);
				return;
			}
			
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		[SequenceImplementationFound]
		private void Sequence_EnterByHistory_Proxy(SequenceContext context)
		{
			Sequence_EnterByHistory_Impl(context);
		}

		internal void Sequence_EnterByHistory(SequenceContext context)
		{
			SequenceFunction sequence = Sequence_EnterByHistory_Proxy;

			if (context == null)
			{
				context = new SequenceContext();
			}

			if (context.IsDisposed())
			{
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. " +
					"Re-create the SequenceContext object or set it to null to start sequence again.");
			}

			context.ContextInformation.SequenceFunction = sequence;
			CoRoutine.ExecuteSequence(context, new object[0]);
		}

		/// <summary>
		/// Runs this state's own entry sequence, then enters its initial substate shallowly,
		/// recursing down the initial-state chain. Position 1 resumes after the entry handler and
		/// position 2 resumes after the substate entry.
		/// </summary>
		private void Sequence_EnterShallow_Impl(SequenceContext context)
		{
			object[] sequenceResult = null;
			bool suspended = false;

			if (context.ExecutionPosition < 0)
			{
				throw new ExecutionNotStartedException();
			}
			
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
			
			if (context.ExecutionPosition != 0)
			{
				sequenceResult = (object[])context.PopObject();
			}

			if (context.ExecutionPosition > 2)
			{
				throw new ExecutionFinishedException();
			}

			if (context.ExecutionPosition == 0)
			{
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				{
					System.Diagnostics.Debugger.Break();
				}
				
				// This state's entry handler runs first, as a child sequence, so that a parent's
				// entry completes before any substate's entry.
				Sequence_Entry(context.NewChild());

				context.Yield();
		
				if (context.WaitForResponse(1))
				{
					suspended = true;
				}
				else
				{
					context.BreakAfterYield = true;
				}
			}

			// This is reached either after the entry completed inline at position 0 or on resume
			// at position 1. Position 2 skips it because the substate entry has already completed.
			if (context.ExecutionPosition <= 1 && !suspended)
			{
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				{
					System.Diagnostics.Debugger.Break();
				}
				
				// The result names this state; it is set before descending into the substate.
				sequenceResult = new object[] { this };
				context.SetSequenceResult(CoDIAException.Success, sequenceResult);
	
				if (_initialState != null)
				{
					// Shallow entry always descends through initial states and ignores the
					// recorded history of deeper levels.
					_initialState.Sequence_EnterShallow(context.NewChild());

					context.Yield();

					if (context.WaitForResponse(2))
					{
						suspended = true;
					}
					else
					{
						context.BreakAfterYield = true;

						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						{
							System.Diagnostics.Debugger.Break();
						}
					}
				}
			}
			else if (context.ExecutionPosition == 2)
			{
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				{
					System.Diagnostics.Debugger.Break();
				}					
			}

			if (suspended)
			{
				context.PushObject(sequenceResult);
				return;
			}
			
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		[SequenceImplementationFound]
		private void Sequence_EnterShallow_Proxy(SequenceContext context)
		{
			Sequence_EnterShallow_Impl(context);
		}

		/// <summary>
		/// Launcher for shallow entry; it is private and reached only from the entry sequences of
		/// this class.
		/// </summary>
		private void Sequence_EnterShallow(SequenceContext context)
		{
			SequenceFunction sequence = Sequence_EnterShallow_Proxy;

			if (context == null)
			{
				context = new SequenceContext();
			}

			if (context.IsDisposed())
			{
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. " +
					"Re-create the SequenceContext object or set it to null to start sequence again.");
			}

			context.ContextInformation.SequenceFunction = sequence;
			CoRoutine.ExecuteSequence(context, new object[0]);
		}

		/// <summary>
		/// Mirrors shallow entry, but descends through each level's recorded history state instead
		/// of its initial state. The result is that the whole previously active path is restored.
		/// </summary>
		private void Sequence_EnterDeep_Impl(SequenceContext context)
		{
			object[] sequenceResult = null;
			bool suspended = false;

			if (context.ExecutionPosition < 0)
			{
				throw new ExecutionNotStartedException();
			}
			
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
			
			if (context.ExecutionPosition != 0)
			{
				sequenceResult = (object[])context.PopObject();
			}

			if (context.ExecutionPosition > 2)
			{
				throw new ExecutionFinishedException();
			}

			if (context.ExecutionPosition == 0)
			{
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				{
					System.Diagnostics.Debugger.Break();
				}
				
				Sequence_Entry(context.NewChild());

				context.Yield();
		
				if (context.WaitForResponse(1))
				{
					suspended = true;
				}
				else
				{
					context.BreakAfterYield = true;
				}
			}

			if (context.ExecutionPosition <= 1 && !suspended)
			{
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				{
					System.Diagnostics.Debugger.Break();
				}
				
				sequenceResult = new object[] { this };
				context.SetSequenceResult(CoDIAException.Success, sequenceResult);
	
				if (_historyState != null)
				{
					// Because the InitialState setter also sets the history, a state that has
					// never been exited falls back to its initial state here. Recursion stops at
					// the first level with no history state.
					_historyState.Sequence_EnterDeep(context.NewChild());

					context.Yield();

					if (context.WaitForResponse(2))
					{
						suspended = true;
					}
					else
					{
						context.BreakAfterYield = true;

						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						{
							System.Diagnostics.Debugger.Break();
						}
					}
				}
			}
			else if (context.ExecutionPosition == 2)
			{
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				{
					System.Diagnostics.Debugger.Break();
				}					
			}

			if (suspended)
			{
				context.PushObject(sequenceResult);
				return;
			}
			
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		[SequenceImplementationFound]
		private void Sequence_EnterDeep_Proxy(SequenceContext context)
		{
			Sequence_EnterDeep_Impl(context);
		}

		private void Sequence_EnterDeep(SequenceContext context)
		{
			SequenceFunction sequence = Sequence_EnterDeep_Proxy;

			if (context == null)
			{
				context = new SequenceContext();
			}

			if (context.IsDisposed())
			{
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. " +
					"Re-create the SequenceContext object or set it to null to start sequence again.");
			}

			context.ContextInformation.SequenceFunction = sequence;
			CoRoutine.ExecuteSequence(context, new object[0]);
		}

		/// <summary>Gets the state ID.</summary>
		public int ID
		{
			get
			{
				return _stateID;
			}
		}

		/// <summary>Gets the substates.</summary>
		public SubstateCollection Substates
		{
			get
			{
				return _substates;
			}
		}

		/// <summary>Gets the transitions.</summary>
		public TransitionCollection Transitions
		{
			get
			{
				return _transitions;
			}
		}

		/// <summary>Gets or sets the superstate.</summary>
		public State Superstate
		{
			get
			{
				return _superstate;
			}
			set
			{
				// Only direct self-reference is rejected by this setter.
				if (this == value)
				{
					throw new ArgumentException("The superstate cannot be the same as this state.");
				}

				_superstate = value;
				
        // Level is recomputed from the new superstate, and the Level setter pushes it down the
        // subtree. For example, attaching a state under a level 2 parent makes it level 3 and its
        // substates level 4.
        if(_superstate == null)
        {
          Level = 1;
        }
        else // _superstate != null
        {
          Level = _superstate.Level + 1;
        }
			}
		}

		/// <summary>Gets or sets the initial state.</summary>
		public State InitialState
		{
			get
			{
				return _initialState;
			}
			set
			{
				if (this == value)
				{
					throw new ArgumentException("State cannot be an initial state to itself.");
				}

				// The value must already have this state as its Superstate, so Superstate has to
				// be assigned before InitialState.
				if (value.Superstate != this)
				{
					throw new ArgumentException("State is not a direct substate.");
				}

				_initialState = value;
        // History is reset to the initial state, so history or deep entry before any exit lands on
        // the initial state.
        _historyState = value;
			}
		}

    /// <summary>Gets or sets the history type. By default the history is disabled (<see cref="CoRoutineStatemachine.HistoryType.None"/>).</summary>
    /// <remarks><para>When history is enabled, the last state in which the superstate of this state was will be entered.</para>
    /// <para>If history is set to <see cref="CoRoutineStatemachine.HistoryType.Shallow"/>, then the last state in which the superstate of this state was in recorded and this state is entered. Likewise, the substates of this state are entered using <see cref="CoRoutineStatemachine.HistoryType.Shallow"/>.</para>
    /// <para>If history is set to <see cref="CoRoutineStatemachine.HistoryType.Deep"/>, then the last state the superstate of this state was in is recorded and specific data stored in that state is used to enter it. Likewise, the substates of this state are entered using <see cref="CoRoutineStatemachine.HistoryType.Deep"/>.</para></remarks>
    public HistoryType HistoryType
    {
      get
      {
        return _historyType;
      }
      set
      {
        // Plain storage; the value is read only when the state is entered by history.
        _historyType = value;
      }
    }

    /// <summary>Gets or sets the state level in the statemchine.</summary>
    internal int Level
    {
      get
      {
        return _level;
      }
      set
      {
        // Each substate's setter recurses in turn, so a single assignment renumbers the whole
        // subtree. For example, setting a root to 1 gives its children 2 and their children 3.
        _level = value;

        foreach(State s in Substates)
        {
          s.Level = _level + 1;
        }
      }
    }

    /// <summary>
    /// The superstate of this state.
    /// </summary>
    private State _superstate = null;

    /// <summary>
    /// The initial state.
    /// </summary>
    private State _initialState = null;

    /// <summary>
    /// History state.
    /// </summary>
    private State _historyState = null;

		/// <summary>
		/// All substates.
		/// </summary>
		private SubstateCollection _substates = null;

		/// <summary>
		/// All transitions that can happen from this state.
		/// </summary>
		private TransitionCollection _transitions = null;

		/// <summary>
		/// Event handler to call on entry.
		/// </summary>
		private readonly EntryHandler _entryHandler = null;

		/// <summary>
		/// Event handler to call on exit.
		/// </summary>
		private readonly ExitHandler _exitHandler = null;

    /// <summary>
    /// History type.
    /// </summary>
    private HistoryType _historyType = HistoryType.None;
    
    /// <summary>
    /// Hierarchy level.
    /// </summary>
    private int _level = 1;
    
    /// <summary>
    /// State ID.
    /// </summary>
    private int _stateID = 0;
	}
}
