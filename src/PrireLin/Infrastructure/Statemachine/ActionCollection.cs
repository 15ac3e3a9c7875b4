using System;
using System.Collections;

namespace PrireLin.Infrastructure.Statemachine
{
	/// <summary>
	/// <Font color=red><Font size=+2>Don't edit this file - it will be overwritten by the CoDIA tooling!</Font></Font>
	/// 
	/// @description Collection of actions (Action interface) to readback all registered Actions later. 
	/// </summary>
	public class ActionCollection : ICollection
	{
		/// <summary>
		/// Add the Action to the collection
		/// </summary>
		/// <param name="action">(<see cref="ActionHandler"/>) Action to add</param>
		public void  Add(ActionHandler action)
		{
			// Duplicates are allowed; the same handler can be added more than once.
			_actions.Add(action);
		}

		/// <summary>
		/// Remove the Action from the collection.
		/// </summary>
		/// <param name="action">(<see cref="ActionHandler"/>) Action to remove</param>
		public void  Remove(ActionHandler action)
		{
			// Removes only the first match; a missing action is ignored.
			_actions.Remove(action);
		}


		#region ICollection Members

		public bool IsSynchronized
		{
			get
			{
				// The collection is not synchronized; callers must lock SyncRoot themselves.
				return false;
			}
		}

		public int Count
		{
			get
			{
				return _actions.Count;
			}
		}

		public void CopyTo(Array array, int index)
		{
			_actions.CopyTo(array,index);
		}

		public object SyncRoot
		{
			get
			{
				// The collection itself is the lock object, so callers share one lock for it.
				return this;
			}
		}

		#endregion

		#region IEnumerable Members

		/// <summary>
		/// Changing the collection while it is being enumerated invalidates this enumerator.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return _actions.GetEnumerator();
		}
 
		#endregion




		ArrayList _actions = new ArrayList();


	}
}
