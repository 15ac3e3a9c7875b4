using System;
using System.ComponentModel;
using System.Xml;
using BrinoLin.Infrastructure.DesignByContract;

namespace BrinoLin.BasicDataTypes
{
	/// <summary>
	/// Encapsulates an unsigned 8Bit Integer for use as DIAObject value.
	/// U8Values are immutable data types, i.e. to modify the contained
	/// value, you have to use Modify() of the containing DIAObject.
	/// </summary>
	[Serializable]
	public class U8Value : GenericNumericTypeBase< byte >
	{
	   /// <summary>
	   /// Default instance that can be used to create user-defined variables
	   /// or return values without creating multiple objects with likely the same
		/// value. All instances of this instance are empty (=0).
	   /// </summary>
	   public static readonly U8Value DefaultInstance = new U8Value();
		
	   /// <summary>
	   /// Constructor defined to make the Object compatible with .Net reflection services.
	   /// Do not use this constructor.
	   /// Please use the a different Constructor that takes a valid value as parameter.
	   /// </summary>
	   [Obsolete("Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!")]
	   [EditorBrowsable(EditorBrowsableState.Never)]
	   public U8Value()
	   {
				
	   }
		
		/// <summary>
		/// Creates an Unsigned 8 Value with the specified initialization Value
		/// </summary>
		public U8Value( byte value ) : base(value)
		{}

		/// <summary>
		/// Overrides the deserializing so that deserializing a U8Value
		/// returns a U8Value.
		/// </summary>
		public override object Deserialize( XmlElement e )
		{
			
			// The base method does the XML parsing; this override only wraps the byte in a U8Value
			// so callers get the concrete type back instead of the base type.
			return new U8Value( base.DeserializeInternal( e ) );
		}
	}
}
