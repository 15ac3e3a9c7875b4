using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Data object holding an unsigned 16 bit integer; it starts at 0.
	/// </summary>
	public class U16DataObject : DataObjectBase
	{
		private ushort _min = ushort.MinValue;
		private ushort _max = ushort.MaxValue;

		public U16DataObject()
		{
			_value = new U16Value(0);
		}

		public ushort Value
		{
			get { return ((U16Value)_value).Value; }
			set { VariantValue = new U16Value(value); }
		}

		/// <summary>
		/// The value the data object started with (its field's default).
		/// </summary>
		public ushort Default
		{
			get { return ((U16Value)DefaultValue).Value; }
		}

		/// <summary>
		/// The range of valid values (ConstantU16Min/ConstantU16Max; the whole range where the field names none); a rule may change it.
		/// </summary>
		public ushort Min
		{
			get { return _min; }
			set { _min = value; EvaluateConstraints(); OnAttributeChanged("Min"); }
		}

		public ushort Max
		{
			get { return _max; }
			set { _max = value; EvaluateConstraints(); OnAttributeChanged("Max"); }
		}

		protected override CoDIAValue GetAttributeValue(string attributeName)
		{
			switch (attributeName)
			{
				case "Min": return new U16Value(Min);
				case "Max": return new U16Value(Max);
				default: return base.GetAttributeValue(attributeName);
			}
		}

		protected override void SetAttributeValue(string attributeName, CoDIAValue value)
		{
			if (attributeName == "Min")
			{
				_min = ((U16Value)value).Value;
			}
			else if (attributeName == "Max")
			{
				_max = ((U16Value)value).Value;
			}
			EvaluateConstraints();
		}

		protected override void ApplyAttribute(object attribute)
		{
			if (attribute is ConstantU16MinAttribute)
			{
				_min = ((ConstantU16MinAttribute)attribute).Value;
			}
			else if (attribute is ConstantU16MaxAttribute)
			{
				_max = ((ConstantU16MaxAttribute)attribute).Value;
			}
			else if (attribute is DynamicU16MaxAttribute)
			{
				_max = ((DynamicU16MaxAttribute)attribute).Value;
			}
			else
			{
				base.ApplyAttribute(attribute);
			}
		}
	}
}
