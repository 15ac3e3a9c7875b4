using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Data object holding an array of unsigned 32 bit integers; it starts empty.
	/// </summary>
	public class U32ArrayDataObject : DataObjectBase
	{
		public U32ArrayDataObject()
		{
			_value = U32ArrayValue.DefaultInstance.Clone() as U32ArrayValue;
		}

		/// <summary>
		/// The values; setting null empties the array.
		/// </summary>
		public uint[] Value
		{
			get { return ((U32ArrayValue)_value).Value; }
			set { VariantValue = new U32ArrayValue(value ?? new uint[0]); }
		}
	}
}
