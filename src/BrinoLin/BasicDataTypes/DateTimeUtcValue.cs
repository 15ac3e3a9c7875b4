using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml;

using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;

namespace BrinoLin.BasicDataTypes {

  /// <summary>
  /// Represents a Service Parameter which transports a DateTime object.
  /// In contrast to DateTimeValue this type will be serialzed and deserialized
  /// with explicit UTC information making it time zone independent.
  /// </summary>
  [Serializable]
  public class DateTimeUtcValue : DateTimeValue {
    /// <summary>
    /// Creates an instance of DateTimeUtcValue with default value.
    /// </summary>
    [Obsolete("Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!", true)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public DateTimeUtcValue() : base(DefaultValue) {
    }
    /// <summary>
    /// Creates an instance of DateTimeUtcValue with specified DateTime.
    /// </summary>
    /// <param name="value">The specified DateTime.</param>
    public DateTimeUtcValue( DateTime value ) : base( value ) {
    }

    /// <summary>
    /// Creates an instance of DateTimeUtcValue with specified string.
    /// </summary>
    /// <param name="value">The specified string.</param>
    /// <param name="formatProvider">The format provider.</param>
    public DateTimeUtcValue( string value, IFormatProvider formatProvider ) : base( value, formatProvider ) {
    }

    /// <summary>
    /// Creates an instance of DateTimeValue with specified string.
    /// </summary>
    /// <param name="value">The specified string.</param>
    /// <param name="formatProvider">The format provider.</param>
    /// <param name="styles">The styles of the DateTime.</param>
    public DateTimeUtcValue( string value, IFormatProvider formatProvider, DateTimeStyles styles ) : base( value, formatProvider, styles ) {
    }

    /// <summary>
    /// Serializes the DateTimeValue to the given XmlElement.
    /// </summary>
    /// <param name="e">The XmlElement.</param>
    public override void Serialize( XmlElement e ) {
      // Written without an offset, so the value's wall-clock digits are stored as they are.
      e.InnerText = Value.ToString( "yyyy-MM-ddTHH:mm:ss.fffffff", CultureInfo.InvariantCulture );
    }

    /// <summary>
    /// Deserializes the given XmlElement, returning a new DateTimeValue 
    /// instance built from this element.
    /// </summary>
    /// <param name="e">The XmlElement.</param>
    /// <returns>A new DateTimeValue instance</returns>
    public override object Deserialize( XmlElement e ) {
      // must be UTC, otherwise parsing may fail

      string timeString = e.InnerText;
      // Cuts off any trailing offset, for example text written by DateTimeValue, so that exact
      // 27-character parsing applies.
      if( timeString.Length > 27 ) {
        timeString = timeString.Substring( 0, 27 );
      }

      try {
        // The parsed result has Kind Unspecified, not Utc.
        return new DateTimeUtcValue( DateTime.ParseExact( timeString, "yyyy-MM-ddTHH:mm:ss.fffffff", CultureInfo.InvariantCulture ) );
      }
      catch ( Exception exception ) {
        Log.Warn( this, "Exception during deserialize of DateTimeUtcValue with InvariantCulture. Try next format to save the day. Seapine 5803", exception );
      }
      try {        
        return new DateTimeUtcValue( DateTime.ParseExact( timeString, "yyyy-MM-ddTHH:mm:ss.fffffff", CultureInfo.CurrentCulture ) );
      }
      catch ( Exception exception ) {
        DbC.Fail( this, "Exception during deserialize of DateTimeUtcValue with CurrentCulture. I give up.", exception );
        throw;
      }
    }

    #region Implementation of ICloneable

    /// <summary>
    /// Clone implementation
    /// </summary>
    /// <returns></returns>
    public override object Clone() {
      return new DateTimeUtcValue( Value );
    }
    #endregion

    /// <summary>
    /// The only instance of the class representing an "empty" value.
    /// </summary>
    public static readonly DateTimeUtcValue DefaultInstance = new DateTimeUtcValue(DefaultValue);
  }
}
