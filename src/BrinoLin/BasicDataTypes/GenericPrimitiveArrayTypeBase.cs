using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using BrinoLin.Infrastructure.DesignByContract;

namespace BrinoLin.BasicDataTypes
{
    /// <summary>
    /// This base class simplifies the implementation of CoDIA basic data
    /// types encapsulating C#/.NET CTS primitive data array types.
    /// </summary>
    [Serializable]
    public abstract class GenericPrimitiveArrayTypeBase<T>
        : GenericArrayTypeBase<T> where T : struct
    {
        /// <summary>
        /// The default value of this type.
        /// </summary>
        public static readonly T[] DefaultValue = new T[0];

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Nested constructor class (needed to be able to provide static DefaultInstance in derived classes)
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!", true)]
        protected GenericPrimitiveArrayTypeBase() : base(DefaultValue)
        {
            
        }
        
        /// <summary>
        /// A null array gives the empty default; otherwise the array is kept, or a copy of it
        /// when cloneValue is set.
        /// </summary>
        protected GenericPrimitiveArrayTypeBase(T[] value, bool cloneValue)
            : base(value == null ? DefaultValue : (cloneValue ? (T[])value.Clone() : value))
        {
        }

        /// <summary>
        /// The passed array is copied through GetRange, so later changes to the caller's array do
        /// not reach this instance.
        /// </summary>
        protected GenericPrimitiveArrayTypeBase(T[] value, int offset, int length)
            : base(GetRange(value, offset, length))
        {
        }
        
        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Indexer which provides access to the array.
        /// </summary>
        public T this[int index]
        {
            get { return Value[index]; }
        }

        /// <summary>
        /// Returns an part of the array containing all elements from [minIndex,maxIndex].
        /// </summary>
        /// <param name="minIndex">Lower index inclusive</param>
        /// <param name="maxIndex">Upper index inclusive</param>
        public T[] GetRange(int minIndex, int maxIndex)
        {
            // Both bounds are inclusive. For example, minIndex 2 and maxIndex 4 gives 3 elements.
            // Indices beyond Value make Array.Copy throw.
            DbC.Require(this, maxIndex >= minIndex, "MaxIndex must be greater or equal MinIndex");
            
            T[] array = new T[maxIndex - minIndex + 1];
            Array.Copy(Value, minIndex, array, 0, array.Length);

            return array;
        }

        /// <summary>
        /// Returns part of the array containing the given number of elements from the given index.
        /// </summary>
        /// <param name="minIndex">Lower index inclusive</param>
        /// <param name="length">Number of elements to copy</param>
        public T[] GetRangeL(int minIndex, int length)
        {
            // The arguments are not checked here. A negative length throws from the array
            // allocation, and a range past the end throws from Array.Copy.
            T[] array = new T[length];
            Array.Copy(Value, minIndex, array, 0, array.Length);

            return array;
        }

        /////////////////////////////////////////////////////////////////////////
        protected void SerializeInternal(XmlElement e)
        {
            // Writes one "Entry" child per element, in array order. An empty array adds no
            // children.
            foreach (T elem in Value)
            {
                XmlElement sub = e.OwnerDocument.CreateElement("Entry");
                sub.InnerText = Convert.ToString(elem, System.Globalization.CultureInfo.InvariantCulture);
                e.AppendChild(sub);
            }
        }

        protected T[] DeserializeInternal(XmlElement e)
        {
            // GetElementsByTagName finds "Entry" elements at any depth, in document order, and not
            // only the direct children.
            XmlNodeList list = e.GetElementsByTagName("Entry");
            int numMembers = list.Count;

            T[] arr = new T[numMembers];

            for (int i = 0; i < numMembers; i++)
            {
                    // Parsed with the invariant culture. Text that does not fit T makes
                    // Convert.ChangeType throw, and nothing is caught here.
                    arr[i] = (T)Convert.ChangeType(list[i].InnerText, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
            }

            return arr;
        }

        public static T[] GetRange(T[] array, int offset, int length)
        {
            DbC.RequireParameterNotNull(typeof(GenericPrimitiveArrayTypeBase<T>), array);
            DbC.Require(typeof(GenericPrimitiveArrayTypeBase<T>), offset >= 0, "'offset' must not be negative");
            DbC.Require(typeof(GenericPrimitiveArrayTypeBase<T>), length >= 0, "'length' must not be negative");
            // For example, offset 3 and length 2 need an array of at least 5 elements.
            DbC.Require(typeof(GenericPrimitiveArrayTypeBase<T>), offset + length <= array.Length, "Requested range is located outside passed array bounds!");

            T[] rangeArray = new T[length];
            // A zero length yields a new empty array without copying. A non-empty range is always
            // a fresh copy.
            if (length > 0)
                Array.Copy(array, offset, rangeArray, 0, length);
            return rangeArray;
        }

		/// <summary>
		/// The copy is shallow, which for a struct T means the values themselves are copied. A null
		/// array throws.
		/// </summary>
		public static T[] GetShallowCopy(T[] array)
		{
			T[] copy = new T[array.Length];
			array.CopyTo(copy, 0);
			return copy;
		}

		public T[] ClonedValue
		{
			get { return GetShallowCopy(Value); }
		}

    }
}
