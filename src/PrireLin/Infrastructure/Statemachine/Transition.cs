using System;

namespace PrireLin.Infrastructure.Statemachine
{
	/// <summary>
	/// A transition an event fires from a state: when its guard (if any) lets it, the states up
	/// to the common superstate of source and target are left, the actions run, and the target
	/// is entered. Without a target the actions run and the state stays as it is.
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
		/// Fires the transition from source, the state that holds it, while origin (source or a
		/// state inside it) is the current state. Returns null when the guard refuses.
		/// </summary>
		internal TransitionResult Fire(State source, State origin, object[] args)
		{
			if (_guard != null && !_guard(args))
			{
				return null;
			}
			if (_target == null)
			{
				RunActions(args);
				return new TransitionResult(origin);
			}

			// Leave every state from the current one up to the common superstate of source and
			// target; a target that is the source or holds it is left and entered again.
			State ancestor = source;
			while (ancestor != null && (!_target.IsWithin(ancestor) || ancestor == _target))
			{
				ancestor = ancestor.Superstate;
			}
			for (State s = origin; s != ancestor; s = s.Superstate)
			{
				s.Exit();
			}

			RunActions(args);

			// Enter from the outermost state below the common superstate down to the target.
			System.Collections.Stack path = new System.Collections.Stack();
			for (State s = _target; s != ancestor; s = s.Superstate)
			{
				path.Push(s);
			}
			while (path.Count > 0)
			{
				((State)path.Pop()).Entry();
			}
			return new TransitionResult(_target.EnterSubstates());
		}

		private void RunActions(object[] args)
		{
			foreach (ActionHandler action in _actions)
			{
				action(args);
			}
		}
	}
}
