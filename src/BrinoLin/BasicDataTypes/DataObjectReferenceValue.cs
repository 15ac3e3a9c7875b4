using System;
using System.Collections.Generic;
using System.ComponentModel;

using BrinoLin.Infrastructure.DesignByContract;

namespace BrinoLin.BasicDataTypes {
  /// <summary>
  /// Represents a DataObjectReference.
  /// </summary>
  [Serializable]
  public class DataObjectReferenceValue : GenericListValueBase<string> {
    /// <summary>
    /// Creates an instance of DataObjectValue with default value.
    /// </summary>
    [Obsolete("Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public DataObjectReferenceValue() {
    }

    /// <summary>
    /// Creates an instance of DataObjectReferenceValue with the given DataObjectReferenceName.
    /// </summary>
    /// <param name="dataObjectName">The name of the object.</param>
    public DataObjectReferenceValue(string dataObjectName) : base(Split(dataObjectName)) {
    }

    /// <summary>
    /// An empty name gives DefaultValue, not [""]. A name like "a..b" keeps an empty middle
    /// segment.
    /// </summary>
    private static  string[] Split(string dataObjectName) {
      DbC.RequireParameterNotNull(typeof(DataObjectReferenceValue), dataObjectName);
      if (dataObjectName.Length != 0) {
        return dataObjectName.Split('.');
      }
      return DefaultValue;
    }

    /// <summary>
    /// Creates an instance of DataObjectReferenceValue with the given DataObjectReference.
    /// </summary>
    /// <param name="dataObjectName">The name of the object.</param>
    public DataObjectReferenceValue(IList<string> dataObjectName) : base( dataObjectName ) {
    }

    /// <summary>
    ///       Creates an instance of DataObjectReferenceValue by the concatenation of
    ///       one reference and another reference 
    /// </summary>
    public DataObjectReferenceValue(DataObjectReferenceValue value, IList<string> dataObjectName) : base(Merge(value, dataObjectName)) {
    }

    /// <summary>
    ///       Creates an instance of DataObjectReferenceValue by the concatenation of
    ///       one reference and just one string
    /// </summary>
    public DataObjectReferenceValue(DataObjectReferenceValue value, string dataObjectName) : this(value, new string[] { dataObjectName }) {
    }

    /// <summary>
    /// Copies both lists into a new array, so the result shares no storage with its inputs.
    /// </summary>
    private static IList<string> Merge(DataObjectReferenceValue value, IList<string> dataObjectName) {
      DbC.RequireParameterNotNull(typeof(DataObjectReferenceValue), value);
      DbC.RequireParameterNotNull(typeof(DataObjectReferenceValue), dataObjectName);
      List<string> res = new List<string>();
      res.AddRange(value.Value);
      res.AddRange(dataObjectName);
      return res.ToArray();
    }

    /// <summary>
    /// Returns a string representing the DataObjectReferenceValue.
    /// </summary>
    /// <returns></returns>
    public override string ToString() {
      // Joining with "." inverts the string constructor only if no segment itself contains a dot.
      return String.Join(".", Value);
    }

    /// <summary>
    /// Gets the data object reference at the specified position.
    /// </summary>
    /// <param name="position">The position of the data reference to retrieve</param>
    /// <returns>The data object reference</returns>
    public string this[int position] {
      get {
        // No range check is done here; a bad position throws IndexOutOfRangeException from the
        // array.
        return Value[position];
      }
    }

    #region Implementation of ICloneable

    /// <summary>
    /// Clone implementation
    /// </summary>
    /// <returns></returns>
    public override object Clone() {
      string[] strings = CloneInternal();
      return new DataObjectReferenceValue(strings);
    }

    #endregion

    /// <summary>
    ///       Concatenates the current dataObjectReference with the new name
    /// </summary>
    /// <param name="suffixes">The name of the data reference (without any dot separators)</param>
    /// <returns>the new data object reference</returns>
    public DataObjectReferenceValue Append(params string[] suffixes) {
      return new DataObjectReferenceValue(this, suffixes);
    }

    /// <summary>
    /// The only instance of the class representing an "empty" value.
    /// </summary>
    public static readonly DataObjectReferenceValue DefaultInstance = new DataObjectReferenceValue();
  }
}
