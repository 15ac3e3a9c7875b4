using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Data object holding a flag; it starts false.
	/// </summary>
	public class BooleanDataObject : DataObjectBase
	{
		public BooleanDataObject()
		{
			_value = new BooleanValue(false);
		}

		public bool Value
		{
			get { return ((BooleanValue)_value).Value; }
			set { VariantValue = new BooleanValue(value); }
		}
	}
}
