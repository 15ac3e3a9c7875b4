using System;
using System.ComponentModel;
using System.Xml;

namespace BrinoLin.BasicDataTypes
{
	/// <summary>
	/// holds a byte[] to allow the array functioning as a value type
	/// all property methods delegate to GenericPrimitiveArraryValue&lt;byte&gt; base class
	/// if assigning a "new byte[]" the given array is cloned
	/// </summary>
	[Serializable]
	public class ByteArrayValue : GenericPrimitiveArrayTypeBase<byte>, IPersistenceSerializer
	{
		/// <summary>
		/// use static DefaultInstance property to get an empty class instance insead of
		/// parameterless constructor
		/// constructor must be public for Activator.CreateInstance( System.Type )
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!", true)]
		public ByteArrayValue() : base() { }

		/// <summary>
		/// ctor
		/// </summary>
		/// <remarks>
		/// when using value != null new instance internal array is set to value
		/// </remarks>
		public ByteArrayValue(byte[] value, bool cloneValue = false) : base(value, cloneValue) { }

		/// <summary>
		/// ctor
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException">
		/// if either offset/length less then 0 or value.Length - offset maller then length	/// 
		/// </exception>
		public ByteArrayValue(byte[] value, int offset, int length) : base(value, offset, length) { }

		#region IPersistenceSerializer
		/// <summary>
		/// Method allows to serialize object.
		/// </summary>
		/// <param name="e">Xml element to serialize to</param>
		public void Serialize(XmlElement e)
		{
			// Value is written as Base64 text, the element's only content.
			e.InnerText = Convert.ToBase64String(Value);
		}

		/// <summary>
		/// Method allows to deserialize object.
		/// </summary>
		/// <param name="e">Xml element to deserialize from</param>
		public object Deserialize(XmlElement e)
		{
			// Returns a new instance instead of filling this one, so the caller must use the
			// return value; malformed text throws FormatException.
			return new ByteArrayValue(Convert.FromBase64String(e.InnerText));
		}
		#endregion

		#region IClonenable
		/// <summary>
		/// clone this class with its entire property set
		/// </summary>
		/// <returns>deep clone</returns>
		public override object Clone()
		{
			// ClonedValue gives the new instance its own array, so changes to either do not reach
			// the other.
			return new ByteArrayValue(ClonedValue);
		}
		#endregion

		/// <summary>
		/// create a get only not null instance of GenericDataType
		/// </summary>
		public static readonly ByteArrayValue DefaultInstance = new ByteArrayValue(DefaultValue);
	}
}
