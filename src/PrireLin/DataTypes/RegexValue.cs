/*
   ***************************************************************
   ** DO NOT MODIFY THIS FILE BECAUSE ANY CHANGES WILL BE LOST! **
   ***************************************************************
*/

using System;
using System.Text.RegularExpressions;
using BrinoLin.BasicDataTypes;

namespace PrireLin.DataTypes
{
	/// <summary>
	/// Value wrapper around a Regex whose hash data and clone come from the pattern text and
	/// options.
	/// </summary>
	[Serializable]
	public class RegexValue : CoDIAValue, IRegexValue
	{
      #region Fields

      private readonly Regex _value;

      /// <summary>
      /// The Obsolete attribute is set to error, so code calling this constructor does not compile.
      /// </summary>
      [Obsolete("Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!", true), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      public RegexValue()
      {
         _value = DefaultValue;
      }

      #endregion


      #region Constructors

      public RegexValue( Regex value )
      {
         BrinoLin.Infrastructure.DesignByContract.DbC.RequireParameterNotNull( this, value );

         _value = value;
      }

      public RegexValue( string value )
      {
         BrinoLin.Infrastructure.DesignByContract.DbC.RequireParameterNotNull( this, value );

         // An invalid pattern makes the Regex constructor throw ArgumentException.
         _value = new Regex( value );
      }

      public RegexValue( string value, RegexOptions options )
      {
         BrinoLin.Infrastructure.DesignByContract.DbC.RequireParameterNotNull( this, value );

         _value = new Regex( value, options );
      }

      #endregion


      #region Properties

      public Regex Value { get { return _value; } }

      protected override void OnGetHashData( System.Collections.ArrayList customHashFields )
      {
         // Regex.ToString returns the pattern, so two objects with equal pattern and options give
         // the same hash data.
         customHashFields.Add( _value.ToString() );
         customHashFields.Add( _value.Options );
      }

      public override object Clone()
      {
         // Rebuilds from pattern and options rather than sharing the Regex instance.
         return new RegexValue( _value.ToString(), _value.Options );
      }
		#endregion


		#region IValue implementation

		public override object BoxedValue { get { return Value; } }

		#endregion


		#region Public static members

      /// <summary>
      /// This must stay above DefaultInstance, because static fields initialize in textual order
      /// and moving it would pass null into the constructor. Singleline lets the dot match
      /// newlines, so the pattern matches any input.
      /// </summary>
      private static readonly Regex DefaultValue = new Regex( ".*", RegexOptions.Singleline );
      public static readonly RegexValue DefaultInstance = new RegexValue( DefaultValue );
		#endregion
	}
}
