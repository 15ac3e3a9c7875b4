/*
   ***************************************************************
   ** DO NOT MODIFY THIS FILE BECAUSE ANY CHANGES WILL BE LOST! **
   ***************************************************************
*/

using System;
using System.ComponentModel;
using System.Xml;

namespace BrinoLin.BasicDataTypes
{
	/// <summary>
	/// Float wrapper whose XML form is Base64 of the value's raw bytes.
	/// </summary>
	[Serializable]
	public class FloatValue : GenericNumericTypeBase<float> 
	{
      #region Constructors

      [Obsolete("Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!"), EditorBrowsable(EditorBrowsableState.Never)]
      public FloatValue()
      {
      }

      public FloatValue( float value ) : base( value )
		{
		}

		#endregion

		

		#region IXmlSerializable implementation

		public override void Serialize( XmlElement e )
		{
			// The four bytes are in the host's byte order and become 8 Base64 characters. The
			// exact bits, NaN included, come back on a machine with the same byte order.
			e.InnerText = Convert.ToBase64String( System.BitConverter.GetBytes( Value ) );
		}

		public override object Deserialize( XmlElement e )
		{
			// Builds a new instance rather than filling this one. Text that decodes to fewer than
			// 4 bytes throws.
			return new FloatValue( System.BitConverter.ToSingle( Convert.FromBase64String( e.InnerText ), 0 ) );
		}

		#endregion

      
      #region Public static members

      public static readonly FloatValue DefaultInstance = new FloatValue();

      #endregion
   }
}
