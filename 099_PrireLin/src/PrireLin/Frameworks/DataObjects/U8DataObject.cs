using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Data object holding an unsigned 8 bit integer; it starts at 0.
	/// </summary>
	public class U8DataObject : DataObjectBase
	{
		public U8DataObject()
		{
			_value = new U8Value(0);
		}

		public byte Value
		{
			get { return ((U8Value)_value).Value; }
			set { VariantValue = new U8Value(value); }
		}
	}
}
