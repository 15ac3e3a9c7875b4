using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Data object holding a signed 8 bit integer; it starts at 0.
	/// </summary>
	public class I8DataObject : DataObjectBase
	{
		public I8DataObject()
		{
			_value = new I8Value(0);
		}

		public sbyte Value
		{
			get { return ((I8Value)_value).Value; }
			set { VariantValue = new I8Value(value); }
		}
	}
}
