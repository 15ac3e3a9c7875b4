using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Data object holding an unsigned 32 bit integer; it starts at 0.
	/// </summary>
	public class U32DataObject : DataObjectBase
	{
		public U32DataObject()
		{
			_value = new U32Value(0);
		}

		public uint Value
		{
			get { return ((U32Value)_value).Value; }
			set { VariantValue = new U32Value(value); }
		}
	}
}
