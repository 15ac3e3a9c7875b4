using System;
using System.Collections;

namespace PrireLin.Infrastructure.Helper
{
	/// <summary>
	/// Provides data for the <see cref="ObservableCollectionBase.CollectionChanged"/> event.
	/// </summary>
    public class ObservableCollectionChangedEventArgs : EventArgs
	{
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="ObservableCollectionChangedEventArgs"/> class.
		/// </summary>
		/// <param name="action">The action that caused the event to occur.</param>
		/// <param name="oldItems">The items affected by the change.</param>
		/// <param name="oldStartingIndex">The index where the change occurred.</param>
		/// <param name="newItems">The new items the collection is changed to.</param>
		/// <param name="newStartingIndex">The index of the new items provided.</param>
		public ObservableCollectionChangedEventArgs(
			ObservableCollectionChangedAction action, 
			System.Collections.IList oldItems,
			int oldStartingIndex,
			System.Collections.IList newItems,
			int newStartingIndex)
		{
			// The event args are immutable; the lists are stored as given, so a caller changing
			// them later changes what handlers see.
			_action = action;
			_oldItems = oldItems;
			_oldStartingIndex = oldStartingIndex;
			_newItems = newItems;
			_newStartingIndex = newStartingIndex;
		}
		#endregion

		#region Public Members
		/// <summary>
		/// Gets the action that caused the event to occur.
		/// </summary>
		public ObservableCollectionChangedAction Action
		{
			get { return _action; }
		}

		/// <summary>
		/// Gets the new items affected by the change.
		/// </summary>
		public IList NewItems
		{
			get { return _newItems; }
		}

		/// <summary>
		/// Gets the items affected by the change.
		/// </summary>
		public IList OldItems
		{
			get { return _oldItems; }
		}

		/// <summary>
		/// Gets the index where the new items are added.
		/// </summary>
		public int NewStartingIndex
		{
			get { return _newStartingIndex; }
		}

		/// <summary>
		/// Gets the index where the old items are.
		/// </summary>
		public int OldStartingIndex
		{
			get { return _oldStartingIndex; }
		}
		#endregion

		#region Private Members
		/// <summary>
		/// Unused positions hold null for item lists and -1 for indexes, as supplied by
		/// ObservableCollectionBase.
		/// </summary>
		private readonly ObservableCollectionChangedAction _action;
		private readonly System.Collections.IList _newItems;
		private readonly System.Collections.IList _oldItems;
		private readonly int _newStartingIndex;
		private readonly int _oldStartingIndex;
		#endregion
	}
}
