using System;
using PrireLin.Infrastructure.Helper;

namespace Briririx.Services.CommonLibrary.DravevioExcelSupport
{
    /// <summary>
    /// Represents a collection of <see cref="DravevioItem"/>s.
    /// </summary>
    public class DravevioItemCollection : ObservableCollectionBase
    {
        #region ~IList Properties
        /// <summary>
        /// Gets a value indicating whether the <see cref="DravevioItemCollection"/> has a fixed size.
        /// </summary>
        public virtual bool IsFixed
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="DravevioItemCollection"/> is read-only.
        /// </summary>
        public virtual bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the <see cref="DravevioItem" /> at the specified index.
        /// </summary>
        /// <exception cref="System.ArgumentOutOfRangeException">ObservableCollectionBase.this[Index]</exception>
        public virtual DravevioItem this[int index]
        {
            // The cast throws if the underlying list holds something other than an DravevioItem.
            get { return (DravevioItem)List[index]; }
            set { List[index] = value; }
        }
        #endregion IList Properties

        #region ~IList methods
        /// <summary>
        /// Determines the index of a specific <see cref="DravevioItem" /> in the
        ///    <see cref="DravevioItemCollection" />.
        /// </summary>
        ///
        /// <returns>
        /// The index of value if found in the list; otherwise, -1.
        /// </returns>
        /// <param name="item">The <see cref="DravevioItem" /> to locate in the <see cref="DravevioItemCollection" />.</param>
        public virtual int IndexOf(DravevioItem item)
        {
            return List.IndexOf(item);
        }

        /// <summary>
        /// Adds an item to the end of the <see cref="DravevioItemCollection" />.
        /// </summary>
        ///
        /// <remarks>
        /// Has an overridable side effect, <see cref="ObservableCollectionBase.OnInsertComplete" />.
        /// </remarks>
        /// <param name="item">The <see cref="DravevioItem" /> to add.</param>
        /// <returns>The position into which the item was inserted.</returns>
        public virtual int Add(DravevioItem item)
        {
            // The index comes from the underlying list. Duplicates are allowed; nothing here
            // checks for them.
            return List.Add(item);
        }

        /// <summary>
        /// Removes the first occurrence of item from the <see cref="DravevioItemCollection" />.
        /// </summary>
        ///
        /// <remarks>
        /// Has an overridable side effect, <see cref="ObservableCollectionBase.OnRemoveComplete" />.
        ///
        /// The elements are renumbered after this method has been executed.
        /// </remarks>
        /// <param name="item">
        /// The <see cref="DravevioItem" /> to remove from the <see cref="DravevioItemCollection" />.
        /// </param>
        public virtual void Remove(DravevioItem item)
        {
            // Only the first equal item is removed; if there is none, the list stays unchanged.
            List.Remove(item);
        }

        /// <summary>
        /// Copies the elements of the <see cref="DravevioItemCollection" /> to an
        ///    <see cref="System.Array" />, starting at a particular
        ///    <see cref="System.Array" />index.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="index">The index.</param>
        public virtual void CopyTo(Array array, int index)
        {
            List.CopyTo(array, index);
        }
        #endregion IList methods

        #region ~Other Methods
        /// <summary>
        /// Adds a <see cref="DravevioItemCollection"/> to the underlying <see cref="ObservableCollectionBase" />.
        /// </summary>
        /// <param name="collection">The collection to add.</param>
        public virtual void AddRange(DravevioItemCollection collection)
        {
            // Both AddRange overloads delegate to the base AddRange_.
            AddRange_(collection);
        }

        /// <summary>
        /// Adds a <see cref="DravevioItemCollection"/> to the underlying <see cref="ObservableCollectionBase" />.
        /// </summary>
        /// <param name="collection">The collection to add.</param>
        public virtual void AddRange(DravevioItem[] collection)
        {
            AddRange_(collection);
        }

        /// <summary>
        /// Tests if item is found within the <see cref="DravevioItemCollection"/>.
        /// </summary>
        /// <param name="item">The item to find.</param>
        /// <returns>true if it is in the list.</returns>
        public virtual bool Contains(DravevioItem item)
        {
            return List.Contains(item);
        }

        /// <summary>
        /// Inserts the item at the given <paramref name="index"/>.
        /// </summary>
        /// <param name="index">Index where to insert.</param>
        /// <param name="item">Item to insert</param>
        public virtual void Insert(int index, DravevioItem item)
        {
            // Insert uses the base list's index rules: an index past the end throws.
            List.Insert(index, item);
        }
        #endregion Other Methods
    }
}
