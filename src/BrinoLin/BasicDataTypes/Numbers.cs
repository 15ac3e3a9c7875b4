/*
 * Numeric value types that compare, hash and persist to XML as text. NumericType defines
 * comparison through the boxed value and sets out the serializer contract.
 * GenericNumericTypeBase<T> stores one struct value, adds it to the hash data and converts it to
 * and from invariant-culture text. I32Value and DoubleValue are the concrete int and double types,
 * and DoubleValue writes Base64 of the raw bytes instead of text. Deserialize runs on an existing
 * instance and returns a new one built from the element, leaving the receiver unchanged.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Xml;
using BrinoLin.Infrastructure.DesignByContract;

namespace BrinoLin.BasicDataTypes
{
  [Serializable]
  public abstract class NumericType :
    CoDIAValue, IPersistenceSerializer, IComparable
  {
    public abstract void Serialize(XmlElement e);
    public abstract object Deserialize(XmlElement e);

    #region CompareTo-methods
    /// <summary>
    /// Uses the boxed values' own IComparable, so both sides must box the same type; comparing an
    /// I32Value with a DoubleValue makes Int32.CompareTo throw ArgumentException, because the
    /// argument is not an int.
    /// </summary>
    public int CompareTo(object obj)
    {
      // Throws if obj is not a CoDIAValue, because the as-cast then yields null.
      return (this.BoxedValue as IComparable).CompareTo(
          (obj as CoDIAValue).BoxedValue);
    }
    #endregion


  }

  [Serializable]
  public abstract class GenericNumericTypeBase<T> :
    NumericType
    where T : struct
  {
    private readonly T _value;

    #region Constructor
    [Obsolete("Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    protected GenericNumericTypeBase()
    {
      _value = default(T);
    }

    protected GenericNumericTypeBase(T value)
    {
      DbC.RequireParameterNotNull(this, value);

      _value = value;
    }
    #endregion Constructor

    #region Properties
    public T Value
    {
      get { return _value; }
    }

    override public Object BoxedValue
    {
      get { return _value; }
    }
    #endregion Properties

    #region Methods (non-public)
    /// <summary>
    /// The stored value is the only custom hash field, so instances holding equal values give equal
    /// hash data.
    /// </summary>
    protected override void OnGetHashData(System.Collections.ArrayList customHashFields)
    {
      customHashFields.Add(_value);
    }


    public override void Serialize(XmlElement e)
    {
      // Convert.ChangeType with the invariant culture writes 1234 as "1234", with no group
      // separator, so the text reads back the same whatever the machine's culture.
      e.InnerText = (string)Convert.ChangeType(Value, typeof(string), CultureInfo.InvariantCulture);
    }

    protected T DeserializeInternal(XmlElement e)
    {
      // Parses the element text back into T with the invariant culture; empty or non-numeric text
      // throws FormatException, and "3000000000" for an int throws OverflowException.
      return (T)Convert.ChangeType(e.InnerText, typeof(T), CultureInfo.InvariantCulture);
    }
    #endregion Methods (non-public)
  }

  [Serializable]
  public class I32Value :
    GenericNumericTypeBase<int>
  {
    /// <summary>
    /// Built through the parameterless constructor, so it holds default(int), which is 0.
    /// </summary>
    public static readonly I32Value DefaultInstance = new I32Value();

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [Obsolete("Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!")]
    public I32Value()
    {
    }

    public I32Value(int value)
      : base(value)
    {
    }

    override public object Deserialize(XmlElement e)
    {
      return new I32Value(DeserializeInternal(e));
    }
  }

  [Serializable]
  public class DoubleValue : GenericNumericTypeBase<double>
  {
    public static readonly DoubleValue DefaultInstance = new DoubleValue();

    #region Constructor
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [Obsolete("Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!")]
    public DoubleValue()
    {
    }

    public DoubleValue(double value)
      : base(value)
    {
    }
    #endregion Constructor

    #region Methods (public)
    public override void Serialize(XmlElement e)
    {
      // Writes the double's eight raw bytes as Base64 instead of text, so every bit pattern,
      // including negative zero and NaN payloads, round-trips exactly; the byte order is the
      // machine's, as BitConverter gives it.
      e.InnerText = Convert.ToBase64String(BitConverter.GetBytes(Value));
    }


    public override object Deserialize(XmlElement e)
    {
      // Reads eight bytes from offset 0; invalid Base64 throws FormatException, and text that
      // decodes to fewer than eight bytes throws ArgumentException.
      return new DoubleValue(BitConverter.ToDouble(Convert.FromBase64String(e.InnerText), 0));
    }
    #endregion Methods (public)
  }
}
