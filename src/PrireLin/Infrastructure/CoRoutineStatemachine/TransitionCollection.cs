using System.Collections;

namespace PrireLin.Infrastructure.CoRoutineStatemachine
{
	/// <summary>
	/// The transitions of a state, by event ID, each event's in the order they were added.
	/// </summary>
	public class TransitionCollection
	{
		private readonly Hashtable _transitions = new Hashtable();

		/// <summary>The owner is the state the transitions fire from.</summary>
		public TransitionCollection(State owner)
		{
		}

		/// <summary>Adds a transition that the event fires from the owning state.</summary>
		public void Add(int eventID, Transition transition)
		{
			ArrayList list = (ArrayList)_transitions[eventID];
			if (list == null)
			{
				list = new ArrayList();
				_transitions.Add(eventID, list);
			}
			list.Add(transition);
		}

		/// <summary>True when the transition is one of this state's.</summary>
		internal bool Contains(Transition transition)
		{
			foreach (ArrayList list in _transitions.Values)
			{
				if (list.Contains(transition))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>The transitions for the event, null when there are none.</summary>
		public IList this[int eventID]
		{
			get { return (IList)_transitions[eventID]; }
		}
	}
}
