using System;
using System.Collections;

namespace PrireLin.Infrastructure.Helper
{
	/// <summary>
	/// Base class for collections that need to fire an event whenever the collection is changed.
	/// </summary>
    public abstract class ObservableCollectionBase : CollectionBase
	{
		#region CollectionChanged event

		/// <summary>
		/// Holds the combined delegate list; the add and remove accessors swap it atomically so no
		/// lock is needed for subscription.
		/// </summary>
		private ObservableCollectionChangedEventHandler _CollectionChangedHandlers;

		/// <summary>
		/// Occurs when the collection is changed.
		/// </summary>
		public event ObservableCollectionChangedEventHandler CollectionChanged
		{
            add
            {
                ObservableCollectionChangedEventHandler alteredHandlers;
                ObservableCollectionChangedEventHandler oldHandlers;

                // Retry until no other thread replaced the handler list between the read and the
                // swap, so a concurrent subscription is never lost.
                do
                {
                    oldHandlers = _CollectionChangedHandlers;
                    alteredHandlers = (ObservableCollectionChangedEventHandler)Delegate.Combine(
                        oldHandlers, value);
                } while ((object)oldHandlers != (object)System.Threading.Interlocked.CompareExchange<ObservableCollectionChangedEventHandler>(
                    ref _CollectionChangedHandlers, alteredHandlers, oldHandlers));
            }
            remove
            {
                ObservableCollectionChangedEventHandler alteredHandlers;
                ObservableCollectionChangedEventHandler oldHandlers;

                // Same compare-and-swap loop as in add; removing a handler that was never added
                // leaves the list unchanged.
                do
                {
                    oldHandlers = _CollectionChangedHandlers;
                    alteredHandlers = (ObservableCollectionChangedEventHandler)Delegate.Remove(
                        oldHandlers, value);
                } while ((object)oldHandlers != (object)System.Threading.Interlocked.CompareExchange<ObservableCollectionChangedEventHandler>(
                    ref _CollectionChangedHandlers, alteredHandlers, oldHandlers));
            }
        }

		/// <summary>
		/// Raises the <see cref="CollectionChanged"/> event.
		/// </summary>
		/// <param name="e">The <see cref="ObservableCollectionChangedEventArgs"/> instance containing the event data.</param>
		protected virtual void OnCollectionChanged(ObservableCollectionChangedEventArgs e)
		{
            // Handlers run synchronously on the thread that changed the collection; an exception
            // from a handler propagates into the collection operation.
            if (_CollectionChangedHandlers != null)
                _CollectionChangedHandlers(this, e);
		}
		#endregion

		#region Clear
		/// <summary>
		/// Carries the snapshot taken in OnClear to OnClearComplete, since the items are gone once
		/// the clear has happened.
		/// </summary>
		private ObservableCollectionChangedEventArgs _clearEventArgs = null;

		/// <summary>
		/// Performs additional custom processes before clearing the contents of the <see cref="T:System.Collections.CollectionBase"></see> instance.
		/// </summary>
		/// <exception cref="T:System.NotSupportedException">The collection is read-only.-or- The collection has a fixed size. </exception>
		protected override void OnClear()
		{
			// Grab the contents of the collection for the event
			_clearEventArgs = new ObservableCollectionChangedEventArgs( 
				ObservableCollectionChangedAction.Cleared, (IList)InnerList.Clone(), 0, null, -1 );

			// The snapshot must be taken before this call; afterwards InnerList is empty and the
			// Cleared event would report no old items.
			base.OnClear();
		}

		/// <summary>
		/// Performs additional custom processes after clearing the contents of the <see cref="T:System.Collections.CollectionBase"></see> instance.
		/// </summary>
		/// <exception cref="T:System.NotSupportedException">The collection is read-only.-or- The collection has a fixed size. </exception>
		protected override void OnClearComplete()
		{
			// Call base method
			base.OnClearComplete();

			// We've cleared the contents, fire our event.
			OnCollectionChanged( _clearEventArgs );

			// Clear the event args
			_clearEventArgs = null;
		}

		#endregion

		#region Insert
		/// <summary>
		/// Performs additional custom processes before inserting a new element into the <see cref="T:System.Collections.CollectionBase"></see> instance.
		/// </summary>
		/// <param name="index">The zero-based index at which to insert value.</param>
		/// <param name="value">The new value of the element at index.</param>
		/// <exception cref="T:System.ArgumentOutOfRangeException">index is less than zero.-or- index is equal to or greater than <see cref="P:System.Collections.CollectionBase.Count"></see>. </exception>
		/// <exception cref="T:System.NotSupportedException">The collection is read-only.-or- The collection has a fixed size. </exception>
		protected override void OnInsert( int index, object value )
		{
			// Fired before the item is stored, so handlers see the collection without it; a
			// throwing handler stops the insert.
			OnCollectionChanged( new ObservableCollectionChangedEventArgs( 
				 ObservableCollectionChangedAction.Inserting, null, -1, new object[]{value}, index ) );

			// Call base method
			base.OnInsert( index, value );
		}

		/// <summary>
		/// Performs additional custom processes after inserting a new element into the <see cref="T:System.Collections.CollectionBase"></see> instance.
		/// </summary>
		/// <param name="index">The zero-based index at which to insert value.</param>
		/// <param name="value">The new value of the element at index.</param>
		/// <exception cref="T:System.ArgumentOutOfRangeException">index is less than zero.-or- index is equal to or greater than <see cref="P:System.Collections.CollectionBase.Count"></see>. </exception>
		/// <exception cref="T:System.NotSupportedException">The collection is read-only.-or- The collection has a fixed size. </exception>
		protected override void OnInsertComplete( int index, object value )
		{
			// Call base method
			base.OnInsertComplete( index, value );

			// Fired only after the base method returns, so handlers see the item already at index.
			OnCollectionChanged( new ObservableCollectionChangedEventArgs( 
				ObservableCollectionChangedAction.Inserted, null, -1, new object[]{value}, index ) );
		}

		#endregion

		#region Set
		/// <summary>
		/// Performs additional custom processes before setting a value in the <see cref="T:System.Collections.CollectionBase"></see> instance.
		/// </summary>
		/// <param name="index">The zero-based index at which oldValue can be found.</param>
		/// <param name="oldValue">The value to replace with newValue.</param>
		/// <param name="newValue">The new value of the element at index.</param>
		/// <exception cref="T:System.ArgumentOutOfRangeException">index is less than zero.-or- index is equal to or greater than <see cref="P:System.Collections.CollectionBase.Count"></see>. </exception>
		/// <exception cref="T:System.NotSupportedException">The collection is read-only.-or- The collection has a fixed size. </exception>
		protected override void OnSet( int index, object oldValue, object newValue )
		{
			// Old and new values share the same index because a set replaces in place.
			OnCollectionChanged( new ObservableCollectionChangedEventArgs(
				ObservableCollectionChangedAction.Setting, new object[] {oldValue}, index, new object[] {newValue}, index) );

			// Call base method
			base.OnSet( index, oldValue, newValue );
		}

		/// <summary>
		/// Performs additional custom processes after setting a value in the <see cref="T:System.Collections.CollectionBase"></see> instance.
		/// </summary>
		/// <param name="index">The zero-based index at which oldValue can be found.</param>
		/// <param name="oldValue">The value to replace with newValue.</param>
		/// <param name="newValue">The new value of the element at index.</param>
		/// <exception cref="T:System.ArgumentOutOfRangeException">index is less than zero.-or- index is equal to or greater than <see cref="P:System.Collections.CollectionBase.Count"></see>. </exception>
		/// <exception cref="T:System.NotSupportedException">The collection is read-only.-or- The collection has a fixed size. </exception>
		protected override void OnSetComplete( int index, object oldValue, object newValue )
		{
			// Call base method
			base.OnSetComplete( index, oldValue, newValue );

			// Fired after the replacement, so the list already holds newValue at index.
			OnCollectionChanged( new ObservableCollectionChangedEventArgs(
				ObservableCollectionChangedAction.Set, new object[]{oldValue}, index, new object[] {newValue}, index) );
		}

		#endregion

		#region Remove
		/// <summary>
		/// Performs additional custom processes before removing a value from the <see cref="T:System.Collections.CollectionBase"></see> instance.
		/// </summary>
		/// <param name="index">The zero-based index at which value can be found.</param>
		/// <param name="value">The value of the element to remove from index.</param>
		/// <exception cref="T:System.ArgumentOutOfRangeException">index is less than zero.-or- index is equal to or greater than <see cref="P:System.Collections.CollectionBase.Count"></see>. </exception>
		/// <exception cref="T:System.NotSupportedException">The collection is read-only.-or- The collection has a fixed size. </exception>
		protected override void OnRemove( int index, object value )
		{
			// Fired while the item is still in the list at index.
			OnCollectionChanged( new ObservableCollectionChangedEventArgs(
				ObservableCollectionChangedAction.Removing, new object[]{value}, index, null, -1) );

			// Call base method
		    base.OnRemove( index, value );
		}

		/// <summary>
		/// Performs additional custom processes after removing a value from the <see cref="T:System.Collections.CollectionBase"></see> instance.
		/// </summary>
		/// <param name="index">The zero-based index at which value can be found.</param>
		/// <param name="value">The value of the element to remove from index.</param>
		/// <exception cref="T:System.ArgumentOutOfRangeException">index is less than zero.-or- index is equal to or greater than <see cref="P:System.Collections.CollectionBase.Count"></see>. </exception>
		/// <exception cref="T:System.NotSupportedException">The collection is read-only.-or- The collection has a fixed size. </exception>
		protected override void OnRemoveComplete( int index, object value )
		{
			// Call base method
			base.OnRemoveComplete( index, value );

			// The index refers to the position the item had; later items have already moved down
			// by one.
			OnCollectionChanged( new ObservableCollectionChangedEventArgs(
				ObservableCollectionChangedAction.Removed, new object[]{value}, index, null, -1) );
		}
		#endregion

        /// <summary>
        /// Adds a range of objects to the collection.
        /// </summary>
        /// <param name="range">The range to add to the collection.</param>
        protected void AddRange_(IList range)
        {
            // The items will start at the current end, e.g. with 3 items the range starts at index
            // 3.
            int newIndex = List.Count;

            // The range is passed through as given, so handlers see the caller's list and not a
            // copy.
            OnCollectionChanged(
                new ObservableCollectionChangedEventArgs(ObservableCollectionChangedAction.Adding, null, -1, range, newIndex));

            // Writes to InnerList directly, so the per-item OnInsert hooks and their events do not
            // fire; only the Adding and Added pair is raised.
            InnerList.AddRange(range);

            OnCollectionChanged(
                new ObservableCollectionChangedEventArgs(ObservableCollectionChangedAction.Added, null, -1, range, newIndex));
        }
	}
}
