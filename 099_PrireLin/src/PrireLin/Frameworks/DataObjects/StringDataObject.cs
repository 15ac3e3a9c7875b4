using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Data object holding a string; it starts empty.
	/// </summary>
	public class StringDataObject : DataObjectBase
	{
		public StringDataObject()
		{
			_value = StringValue.Empty;
		}

		public string Value
		{
			get { return ((StringValue)_value).Value; }
			set { VariantValue = new StringValue(value); }
		}
	}
}
