using System;
using System.Collections;

namespace AlleLix
{
    /// <summary>
    /// A strongly typed collection of <see cref="Hashtable"/> objects.
    /// </summary>
    public class HashtableCollection : CollectionBase
    {
        #region Properties
        
        /// <summary>
        /// Returns whether or not the size of the collection is fixed
        /// </summary>
        public virtual bool IsFixed
        {
            // Always false, whatever the collection holds.
            get { return false;}
        }

        /// <summary>
        /// Returns whether or not the a collection can be modified
        /// </summary>
        public virtual bool IsReadOnly
        {
            get {return false;}
        }

        /// <summary>
        /// Gets or sets the item at the specified index in the collection. 
        /// </summary>
        public virtual Hashtable this[int index]
        {
            get
            {
                return (Hashtable)this.List[index];
            }
            set
            {
                this.List[index] = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Searches for the specified Object and returns the zero-based index of
        /// the first occurrence within the entire collection
        /// </summary>
        /// <param name="item">The Object to locate</param>
        /// <returns>The zero-based index of the first occurrence within the entire collection, 
        /// if found else -1</returns>
        public virtual int IndexOf(Hashtable item)
        {
            return List.IndexOf(item);
        }

        /// <summary>
        /// Adds an item at the end of the array list.
        /// </summary>
        /// <param name="item">The Object to add</param>
        /// <returns>The position into which the new element was inserted </returns>
        public virtual int Add(Hashtable item)
        {
            // Goes through List, so CollectionBase validation and hooks run for this call.
            return List.Add(item);
        }

        /// <summary>
        /// Removes the first occurrence of a specific item from the collection.
        /// </summary>
        /// <param name="item">The item to remove</param>
        public virtual void Remove(System.Collections.Hashtable item)
        {
            List.Remove(item);
        }

        /// <summary>
        ///  Copies the elements or a portion of the elements of the collection to an array.
        /// </summary>
        /// <param name="array">The one-dimensional array that is the destination of the 
        /// elements copied from the collection .</param>
        /// <param name="index">The zero-based index in array at which copying begins </param>
        public virtual void CopyTo(System.Array array ,int index)
        {
            List.CopyTo(array,index);
        }
        #endregion

        #region AddRange

        /// <summary>
        /// Appends the contents of collection to the end of this <see cref="HashtableCollection"/>.
        /// </summary>
        /// <param name="collection">The <see cref="HashtableCollection"/> whose contents are to be appended to this instance.
        /// </param>
        public virtual void AddRange(HashtableCollection collection)
        {
            // InnerList skips the CollectionBase OnInsert and OnValidate hooks that Add runs, and
            // a null collection throws.
            this.InnerList.AddRange(collection);
        }

        /// <summary>
        /// Appends the contents of collection to the end of this <see cref="HashtableCollection"/>.
        /// </summary>
        /// <param name="collection">An array of <see cref="Hashtable"/> whose contents are to be appended to this instance.
        /// </param>
        public virtual void AddRange(Hashtable[] collection)
        {
            // InnerList skips the CollectionBase OnInsert and OnValidate hooks, and a null array
            // throws.
            this.InnerList.AddRange(collection);
        }
        #endregion

        #region Contains

        /// <summary>
        /// Determines whether an element is in the <see cref="HashtableCollection"/>.
        /// </summary>
        /// <param name="item">The <see cref="Hashtable"/> to locate in the collection. 
        /// The value can be null for reference types.</param>
        /// <returns>true if item is found in the <see cref="HashtableCollection"/>; otherwise false.</returns>
        public virtual bool Contains(Hashtable item)
        {
            return List.Contains(item);
        }
        #endregion

        #region Insert
        /// <summary>
        /// Inserts an element into the <see cref="HashtableCollection"/> at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which item should be inserted.</param>
        /// <param name="item">The <see cref="Hashtable"/> to insert.</param>
        public virtual void Insert(int index, Hashtable item)
        {
            List.Insert(index, item);
        }
        #endregion
    }
}
