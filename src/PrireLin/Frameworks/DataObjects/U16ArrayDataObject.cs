using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Data object holding an array of unsigned 16 bit integers; it starts empty.
	/// </summary>
	public class U16ArrayDataObject : DataObjectBase
	{
		public U16ArrayDataObject()
		{
			_value = new GenericPrimitiveArrayType<ushort>(new ushort[0]);
		}

		/// <summary>
		/// The values; setting null empties the array.
		/// </summary>
		public ushort[] Value
		{
			get { return ((GenericPrimitiveArrayType<ushort>)_value).Value; }
			set { VariantValue = new GenericPrimitiveArrayType<ushort>(value ?? new ushort[0]); }
		}
	}
}
