using System.Collections;

namespace PrireLin.Infrastructure.Statemachine
{
	/// <summary>
	/// The transitions of one state for one event, in the order they were added: the first whose
	/// guard lets it fires.
	/// </summary>
	public class TransitionList : IEnumerable
	{
		private readonly ArrayList _transitions = new ArrayList();

		internal void Add(Transition transition)
		{
			_transitions.Add(transition);
		}

		public int Count
		{
			get { return _transitions.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return _transitions.GetEnumerator();
		}
	}
}
