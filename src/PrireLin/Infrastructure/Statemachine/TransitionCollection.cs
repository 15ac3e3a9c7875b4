using System.Collections;

namespace PrireLin.Infrastructure.Statemachine
{
	/// <summary>
	/// The transitions of a state, by event ID.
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
			TransitionList list = (TransitionList)_transitions[eventID];
			if (list == null)
			{
				list = new TransitionList();
				_transitions.Add(eventID, list);
			}
			list.Add(transition);
		}

		/// <summary>The transitions for the event, null when there are none.</summary>
		public TransitionList this[int eventID]
		{
			get { return (TransitionList)_transitions[eventID]; }
		}
	}
}
