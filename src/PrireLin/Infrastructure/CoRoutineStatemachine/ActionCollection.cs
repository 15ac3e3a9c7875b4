using System;
using System.Collections;

namespace PrireLin.Infrastructure.CoRoutineStatemachine
{
	/// <summary>
	/// Strongly typed collection of actions.
	/// </summary>
	public class ActionCollection: ICollection
	{
		#region Public interface

		/// <summary>
		/// Add an action to this container.
		/// </summary>
		/// <param name="action"></param>
		public void Add(ActionHandler action)
		{
			// Duplicates are allowed; Remove takes out only the first matching entry.
			_actions.Add(action);
		}

		/// <summary>
		/// Remove an action from this container.
		/// </summary>
		/// <param name="action"></param>
		public void Remove(ActionHandler action)
		{
			_actions.Remove(action);
		}

		#endregion Public interface

		#region Interface ICollection

		/// <summary>
		/// Indicates whether the collection is synchronized
		/// </summary>
		public bool IsSynchronized
		{
			// Not synchronized; callers that share it across threads must lock SyncRoot, which is
			// the collection itself.
			get { return false; }
		}

		/// <summary>
		/// Returns the number of elements in the collection
		/// </summary>
		public int Count
		{
			get { return _actions.Count; }
		}

		/// <summary>
		/// Copies items to an array
		/// </summary>
		/// <param name="array"></param>
		/// <param name="index"></param>
		public void CopyTo(Array array, int index)
		{
			_actions.CopyTo(array, index);
		}

		/// <summary>
		/// Returns the object that can be used to synchronize access to the collection
		/// </summary>
		public object SyncRoot
		{
			get { return this; }
		}

		#endregion Interface ICollection

		#region Interface IEnumerable

		/// <summary>
		/// Returns an enumerator that can iterate through the collection
		/// </summary>
		/// <returns></returns>
		public IEnumerator GetEnumerator()
		{
			return _actions.GetEnumerator();
		}

		#endregion Interface IEnumerable

		#region Data

		private readonly ArrayList _actions = new ArrayList();

		#endregion Data
	}
}
