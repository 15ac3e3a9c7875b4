using System;
using System.Xml;
using System.ComponentModel;

namespace BrinoLin.BasicDataTypes
{
  #region I8, 8-bit signed integer, -128 to 127

  /// <summary>
  /// Represents an 8-bit signed integer.
  /// </summary>
  [Serializable]
  public class I8Value : GenericNumericTypeBase<sbyte>
  {
    /// <summary>
    /// Initializes a new instance of the I8Value class. Use I8Value.DefaultInstance.
    /// </summary>
    [Obsolete("Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public I8Value() { }

    /// <summary>
    /// Initializes a new instance of the I8Value class.
    /// </summary>
    /// <param name="value">The initial value ssigned to this datatype</param>
    public I8Value(sbyte value) : base(value) { }

    /// <summary>
    /// Desirializes this instance from an Xml element.
    /// </summary>
    /// <param name="e">The element to desirealize from</param>
    /// <returns>A new instance of this object</returns>
    public override object Deserialize(XmlElement e)
    {
      // The value read from XML is wrapped in a new instance; DefaultInstance itself is never
      // changed.
      return new I8Value(DeserializeInternal(e));
    }

    /// <summary>
    /// A new empty instance of the I8 value type.
    /// </summary>
    public static readonly I8Value DefaultInstance = new I8Value();
  }
  #endregion
}
