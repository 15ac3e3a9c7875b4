using System;
using System.Collections;

namespace PrireLin.Infrastructure.CoRoutineStatemachine
{
	/// <summary>
	/// The substates of a state; a state added here gets the owner as its superstate.
	/// </summary>
	public class SubstateCollection : IEnumerable
	{
		private readonly State _owner;
		private readonly ArrayList _states = new ArrayList();

		public SubstateCollection(State owner)
		{
			_owner = owner;
		}

		/// <summary>Adds a substate; a state can have one superstate only.</summary>
		public void Add(State substate)
		{
			if (substate.Superstate != null && substate.Superstate != _owner)
			{
				throw new ArgumentException("State is already a substate of another state.");
			}
			if (!_states.Contains(substate))
			{
				_states.Add(substate);
				substate.Superstate = _owner;
			}
		}

		public int Count
		{
			get { return _states.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return _states.GetEnumerator();
		}
	}
}
