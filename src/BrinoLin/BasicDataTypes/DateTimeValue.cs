using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml;

using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;

namespace BrinoLin.BasicDataTypes {

  /// <summary>
  /// Represents a Service Parameter which transports a DateTime object.
  /// </summary>
  [ Serializable ]
  public class DateTimeValue : GenericNumericTypeBase<DateTime> {

    /// <summary>
    /// Creates an instance of DateTimeValue with default value.
    /// </summary>
    [ Obsolete( "Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!", true ) ]
    [ EditorBrowsable( EditorBrowsableState.Never ) ]
    public DateTimeValue() {
    }

    /// <summary>
    /// Creates an instance of DateTimeValue with specified DateTime.
    /// </summary>
    /// <param name="value">The specified DateTime.</param>
    public DateTimeValue( DateTime value ) : base( value ) {
    }

    /// <summary>
    /// Creates an instance of DateTimeValue with specified string.
    /// </summary>
    /// <param name="value">The specified string.</param>
    public DateTimeValue( string value ) : base( DateTime.Parse( value ) ) {
    }

    /// <summary>
    /// Creates an instance of DateTimeValue with specified string.
    /// </summary>
    /// <param name="value">The specified string.</param>
    /// <param name="formatProvider">The format provider.</param>
    public DateTimeValue( string value, IFormatProvider formatProvider ) : base( DateTime.Parse( value, formatProvider ) ) {
    }

    /// <summary>
    /// Creates an instance of DateTimeValue with specified string.
    /// </summary>
    /// <param name="value">The specified string.</param>
    /// <param name="formatProvider">The format provider.</param>
    /// <param name="styles">The styles of the DateTime.</param>
    public DateTimeValue( string value, IFormatProvider formatProvider, DateTimeStyles styles ) : base( DateTime.Parse( value, formatProvider, styles ) ) {
    }

    /// <summary>
    /// Serializes the DateTimeValue to the given XmlElement.
    /// </summary>
    /// <param name="e">The XmlElement.</param>
    public override void Serialize( XmlElement e ) {

      // Round-trip format with seven fraction digits and an offset. The first 27 characters hold
      // the date and time without the offset, which Deserialize uses.
      e.InnerText = Value.ToString( "yyyy-MM-ddTHH:mm:ss.fffffffzzzzzz", CultureInfo.InvariantCulture );
    }

    /// <summary>
    /// Deserializes the given XmlElement, returning a new DateTimeValue 
    /// instance built from this element.
    /// </summary>
    /// <param name="e">The XmlElement.</param>
    /// <returns>A new DateTimeValue instance</returns>
    public override object Deserialize( XmlElement e ) {

      // may not be UTC!
      string innerText = e.InnerText;
      try {        
        // Text shorter than 27 characters throws here and falls to the next attempt. MinValue and
        // MaxValue return early so that applying the offset cannot overflow.
        DateTime dateTimeUtc = DateTime.ParseExact( innerText.Substring(0, 27), "yyyy-MM-ddTHH:mm:ss.fffffff", CultureInfo.InvariantCulture );
        if (dateTimeUtc == DateTime.MinValue)
          return new DateTimeValue(DateTime.MinValue);
        if (dateTimeUtc == DateTime.MaxValue)
          return new DateTimeValue(DateTime.MaxValue);

        // The offset is applied, and the parsed value is converted to local time.
        return new DateTimeValue(DateTime.ParseExact(innerText, "yyyy-MM-ddTHH:mm:ss.fffffffzzzzzz", CultureInfo.InvariantCulture));
      }
      catch (Exception exception) {
        Log.Warn( this, "Exception during deserialize of DateTimeValue with InvariantCulture. Try next format to save the day. Seapine 5803", exception );
      }

      try {
        // Same parse with the current culture, as a fallback when the invariant attempt failed.
        DateTime dateTimeUtc = DateTime.ParseExact(innerText.Substring(0, 27), "yyyy-MM-ddTHH:mm:ss.fffffff", CultureInfo.CurrentCulture);
        if (dateTimeUtc == DateTime.MinValue)
          return new DateTimeValue(DateTime.MinValue);
        if (dateTimeUtc == DateTime.MaxValue)
          return new DateTimeValue(DateTime.MaxValue);

        return new DateTimeValue(DateTime.ParseExact(innerText, "yyyy-MM-ddTHH:mm:ss.fffffffzzzzzz", CultureInfo.CurrentCulture));
      }
      catch (Exception exception) {
        Log.Warn( this, "Exception during deserialize of DateTimeValue with CurrentCulture. Try next format to save the day.", exception );
      }

      try {
        // The last fallback accepts any XML date form and returns local time. A failure here is
        // rethrown after DbC.Fail.
        return new DateTimeValue(XmlConvert.ToDateTime(e.InnerText, XmlDateTimeSerializationMode.Local));
      }
      catch ( Exception exception ) {
        DbC.Fail(this, "Exception during default deserialize of DateTimeValue with XmlConvert.ToDateTime. I give up.", exception );
        throw;
      }
    }

    #region Implementation of ICloneable

    /// <summary>
    /// Clone implementation
    /// </summary>
    /// <returns></returns>
    public override object Clone() {
      return new DateTimeValue( Value );
    }

    #endregion

    /// <summary>
    /// Initializer.
    /// </summary>
    protected static readonly DateTime DefaultValue = new DateTime(0);

    /// <summary>
    /// The only instance of the class representing an "empty" value.
    /// </summary>
    public static readonly DateTimeValue DefaultInstance = new DateTimeValue( DefaultValue );
  }
}
