/*
 * Array-backed value types. GenericArrayTypeBase<T> wraps a T[] and provides its length,
 * enumeration, hashing and string form. GenericListValueBase<T> adds element-wise cloning for
 * reference types that implement ICloneable. Lists passed to a constructor are copied entry by
 * entry through Clone, and the range methods and CloneInternal also return clones. Value, however,
 * returns the stored array itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Infrastructure.Helper;

namespace BrinoLin.BasicDataTypes
{
  [Serializable]
  public abstract class GenericArrayTypeBase<T> :
    CoDIAValue, IEnumerable
  {
    private readonly T[] _value;

    /// <summary>
    /// GenericListValueBase passes in either a newly built array of clones or the shared empty
    /// DefaultValue.
    /// </summary>
    protected GenericArrayTypeBase(T[] value)
    {
      _value = value;
    }


    public T[] Value
    {
      get { return _value; }
    }


    public int Length
    {
      get { return Value.Length; }
    }


    override public object BoxedValue
    {
      // Array.Clone copies only the array, so the boxed result is a new array holding the same
      // element objects.
      get { return Value.Clone(); }
    }


    protected override void OnGetHashData(System.Collections.ArrayList customHashFields)
    {
      // An empty array would add no fields, so the runtime type is added instead; this gives empty
      // values a hash entry and separates empty values of different types.
      if (Value.Length == 0)
      {
        customHashFields.Add(GetType());
        return;
      }

      customHashFields.AddRange(Value);
    }

    public override string ToString()
    {
      return StringUtils.ArrayToStringBuilder(Value).ToString();
    }

    #region IEnumerable implementation
    public IEnumerator GetEnumerator()
    {
      return Value.GetEnumerator();
    }
    #endregion IEnumerable implementation
  }

  [Serializable]
  public abstract class GenericListValueBase<T> :
    GenericArrayTypeBase<T>
    where T : class, ICloneable
  {
    /// <summary>
    /// One empty array per closed type, shared by every instance built from a null list or through
    /// the parameterless constructor; with zero length it cannot be changed through Value.
    /// </summary>
    protected static T[] DefaultValue = new T[0];

    #region Constructor
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [Obsolete("Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!", true)]
    protected GenericListValueBase() : base(DefaultValue)
    {}

    protected GenericListValueBase(IList<T> values)
      : base(ConstructorHelper(values))
    {
    }
    #endregion Constructor

    #region Private methods
    private static T[] ConstructorHelper(IList<T> values)
    {
      // A null list gives an empty value instead of an error; a null element inside a non-null
      // list throws NullReferenceException on Clone.
      if (values == null)
      {
        return DefaultValue;
      }

      T[] cloneValues = new T[values.Count];

      for (int i = 0; i < values.Count; i++)
      {
        cloneValues[i] = (T)values[i].Clone();
      }
      return cloneValues;
    }
    #endregion

    #region Methods (public)
    public T[] GetRange(int minIndex, int maxIndex)
    {
      // With minIndex 2 and maxIndex 4 the result holds 4 - 2 + 1 = 3 clones, of Value[2],
      // Value[3] and Value[4]; an index outside the array throws IndexOutOfRangeException.
      DbC.Require(this, maxIndex >= minIndex, "MaxIndex must be greater or equal MinIndex");

      T[] result = new T[maxIndex - minIndex + 1];

      for (int i = 0; i <= (maxIndex - minIndex); i++)
      {
        result[i] = (T)Value[i + minIndex].Clone();
      }
      return result;
    }


    public T[] GetRangeL(int minIndex, int length)
    {
      // Takes a start and a count: minIndex 2 with length 3 clones Value[2] through Value[4]; a
      // negative length throws OverflowException when the array is allocated.
      T[] result = new T[length];

      for (int i = 0; i < length; i++)
      {
        result[i] = (T)Value[i + minIndex].Clone();
      }
      return result;
    }
    #endregion Methods (public)

    #region Methods (non-public)
    /// <summary>
    /// Gives subclasses a new array of clones for their Clone methods, so the copy shares no
    /// entries with the original.
    /// </summary>
    protected T[] CloneInternal()
    {
      T[] cloneValues = new T[Value.Length];

      for (int i = 0; i < Value.Length; i++)
      {
        cloneValues[i] = (T)Value[i].Clone();
      }
      return cloneValues;
    }
    #endregion Methods (non-public)
  }
}
