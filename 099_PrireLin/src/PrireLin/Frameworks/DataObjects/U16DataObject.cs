using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Data object holding an unsigned 16 bit integer; it starts at 0.
	/// </summary>
	public class U16DataObject : DataObjectBase
	{
		public U16DataObject()
		{
			_value = new U16Value(0);
		}

		public ushort Value
		{
			get { return ((U16Value)_value).Value; }
			set { VariantValue = new U16Value(value); }
		}
	}
}
