using System;
using System.Collections;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Exceptions;

namespace PrireLin.Infrastructure.CoRoutineStatemachine
{
	/// <summary>
	/// A transition an event fires from a state, run as a sequence: the guard (if any) is asked,
	/// the states up to the common superstate of source and target are left, the actions run,
	/// and the target is entered with its substates. Without a target only the actions run.
	/// Guards, actions and handlers are sequences themselves and may suspend it.
	/// </summary>
	public class Transition
	{
		private readonly GuardHandler _guard;
		private readonly State _target;
		private readonly ActionCollection _actions = new ActionCollection();

		public Transition(GuardHandler guard, State target)
		{
			_guard = guard;
			_target = target;
		}

		/// <summary>Gets the actions run when the transition fires, in the order added.</summary>
		public ActionCollection Actions
		{
			get { return _actions; }
		}

		/// <summary>Gets the target state; null for a transition that keeps the state.</summary>
		public State Target
		{
			get { return _target; }
		}

		/// <summary>
		/// Where a running transition stands: the steps left, one child sequence each.
		/// </summary>
		private sealed class Progress
		{
			public bool GuardAsked;
			public bool Planned;
			public readonly Queue Steps = new Queue();
			public bool EnteringByHistory;
			public State NewState;
		}

		/// <summary>
		/// Fires the transition, held by a state that origin (the current state) is or lies in.
		/// The sequence result is the TransitionResult: not fired when the guard refused.
		/// </summary>
		internal void Sequence_Fire(SequenceContext context, State origin, object[] args)
		{
			if (context == null)
			{
				context = new SequenceContext("Default");
			}
			if (context.IsDisposed())
			{
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. " +
					"Re-create the SequenceContext object or set it to null to start sequence again.");
			}
			context.ContextInformation.SequenceFunction = Sequence_Fire_Proxy;
			CoRoutine.ExecuteSequence(context, new object[] { origin, args });
		}

		[SequenceImplementationFound]
		private void Sequence_Fire_Proxy(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_Fire_Impl(context, (State)parameters[0], (object[])parameters[1]);
		}

		private void Sequence_Fire_Impl(SequenceContext context, State origin, object[] args)
		{
			if (context.ExecutionPosition < 0)
			{
				throw new ExecutionNotStartedException();
			}
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
			Progress progress = context.ExecutionPosition == 0 ? new Progress() : (Progress)context.PopObject();
			if (context.ExecutionPosition > 1)
			{
				throw new ExecutionFinishedException();
			}

			while (true)
			{
				if (!progress.GuardAsked)
				{
					progress.GuardAsked = true;
					if (_guard != null)
					{
						_guard(context.NewChild(), args);
						if (Suspend(context, progress, origin, args))
						{
							return;
						}
					}
				}
				if (!progress.Planned)
				{
					progress.Planned = true;
					// A guard answers with a boolean result; no answer lets the transition fire.
					object answer = _guard == null ? null : context.ExecutionResult.ToObject();
					if (answer is bool && !(bool)answer)
					{
						context.SetSequenceResult(CoDIAException.Success, new object[] { new TransitionResult(false, null, null) });
						break;
					}
					PlanSteps(progress, origin);
				}

				if (progress.EnteringByHistory)
				{
					progress.NewState = context.ExecutionResult.ToObject() as State;
					progress.EnteringByHistory = false;
				}
				if (progress.Steps.Count == 0)
				{
					context.SetSequenceResult(CoDIAException.Success, new object[] { new TransitionResult(true, progress.NewState, null) });
					break;
				}

				object[] step = (object[])progress.Steps.Dequeue();
				SequenceContext child = context.NewChild();
				switch ((string)step[0])
				{
					case "exit":
						((State)step[1]).Sequence_Exit(child);
						break;
					case "action":
						((ActionHandler)step[1])(child, args);
						break;
					case "entry":
						((State)step[1]).Sequence_Entry(child);
						break;
					default:
						progress.EnteringByHistory = true;
						((State)step[1]).Sequence_EnterByHistory(child);
						break;
				}
				if (Suspend(context, progress, origin, args))
				{
					return;
				}
			}
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		/// <summary>
		/// Yields after a child sequence was started; true when the child is still running and
		/// this sequence must wait for it.
		/// </summary>
		private static bool Suspend(SequenceContext context, Progress progress, State origin, object[] args)
		{
			context.Yield();
			if (context.WaitForResponse(1))
			{
				context.PushObject(progress);
				context.SequenceParameters[0] = origin;
				context.SequenceParameters[1] = args;
				return true;
			}
			context.BreakAfterYield = true;
			return false;
		}

		/// <summary>
		/// Lists the steps: leave the states from origin up to the common superstate of the
		/// source (the state holding the transition, origin or one it lies in) and the target, run
		/// the actions, enter the states down to the target and then its substates. A target that
		/// is the source or holds it is left and entered again.
		/// </summary>
		private void PlanSteps(Progress progress, State origin)
		{
			State ancestor = null;
			if (_target != null)
			{
				State source = origin;
				while (source.Superstate != null && !source.Transitions.Contains(this))
				{
					source = source.Superstate;
				}
				ancestor = source;
				while (ancestor != null && (!IsWithin(_target, ancestor) || ancestor == _target))
				{
					ancestor = ancestor.Superstate;
				}
				for (State s = origin; s != ancestor; s = s.Superstate)
				{
					progress.Steps.Enqueue(new object[] { "exit", s });
				}
			}
			foreach (ActionHandler action in _actions)
			{
				progress.Steps.Enqueue(new object[] { "action", action });
			}
			if (_target == null)
			{
				progress.NewState = origin;
				return;
			}
			Stack path = new Stack();
			for (State s = _target; s != ancestor; s = s.Superstate)
			{
				path.Push(s);
			}
			while (path.Count > 0)
			{
				progress.Steps.Enqueue(new object[] { "entry", path.Pop() });
			}
			progress.NewState = _target;
			progress.Steps.Enqueue(new object[] { "history", _target });
		}

		private static bool IsWithin(State state, State outer)
		{
			for (State s = state; s != null; s = s.Superstate)
			{
				if (s == outer)
				{
					return true;
				}
			}
			return false;
		}
	}
}
