using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Data object holding a flag; it starts false. Its field's true and false strings are the texts
	/// it shows for its values (attributes "TrueString", "FalseString").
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

		public LocalizedStringValue TrueString { get; private set; }

		public LocalizedStringValue FalseString { get; private set; }

		protected override void ApplyAttribute(object attribute)
		{
			if (attribute is ConstantTrueStringAttribute)
			{
				TrueString = ((ConstantTrueStringAttribute)attribute).Text;
			}
			else if (attribute is ConstantFalseStringAttribute)
			{
				FalseString = ((ConstantFalseStringAttribute)attribute).Text;
			}
			else
			{
				base.ApplyAttribute(attribute);
			}
		}
	}
}
