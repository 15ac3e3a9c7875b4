using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Data object holding a byte array; it starts empty.
	/// </summary>
	public class ByteArrayDataObject : DataObjectBase
	{
		public ByteArrayDataObject()
		{
			_value = new ByteArrayValue(new byte[0]);
		}

		/// <summary>
		/// Number of bytes of the value.
		/// </summary>
		public int Length
		{
			get { return Value.Length; }
		}

		public byte[] Value
		{
			get { return ((ByteArrayValue)_value).Value; }
			set { VariantValue = new ByteArrayValue(value); }
		}
	}
}
