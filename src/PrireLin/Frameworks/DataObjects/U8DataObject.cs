using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Data object holding an unsigned 8 bit integer; it starts at 0.
	/// </summary>
	public class U8DataObject : DataObjectBase
	{
		private byte _min = byte.MinValue;
		private byte _max = byte.MaxValue;

		public U8DataObject()
		{
			_value = new U8Value(0);
		}

		public byte Value
		{
			get { return ((U8Value)_value).Value; }
			set { VariantValue = new U8Value(value); }
		}

		/// <summary>
		/// The value the data object started with (DefaultValue).
		/// </summary>
		public byte Default
		{
			get { return ((U8Value)DefaultValue).Value; }
		}

		/// <summary>
		/// The range of valid values (ConstantU8Min, ConstantU8Max/DynamicU8Max; the whole range where the field names none); a rule may change it.
		/// </summary>
		public byte Min
		{
			get { return _min; }
			set { _min = value; EvaluateConstraints(); OnAttributeChanged("Min"); }
		}

		public byte Max
		{
			get { return _max; }
			set { _max = value; EvaluateConstraints(); OnAttributeChanged("Max"); }
		}

		protected override CoDIAValue GetAttributeValue(string attributeName)
		{
			switch (attributeName)
			{
				case "Min": return new U8Value(Min);
				case "Max": return new U8Value(Max);
				default: return base.GetAttributeValue(attributeName);
			}
		}

		protected override void SetAttributeValue(string attributeName, CoDIAValue value)
		{
			if (attributeName == "Min")
			{
				_min = ((U8Value)value).Value;
			}
			else if (attributeName == "Max")
			{
				_max = ((U8Value)value).Value;
			}
			EvaluateConstraints();
		}

		protected override void ApplyAttribute(object attribute)
		{
			if (attribute is ConstantU8MinAttribute)
			{
				_min = ((ConstantU8MinAttribute)attribute).Value;
			}
			else if (attribute is ConstantU8MaxAttribute)
			{
				_max = ((ConstantU8MaxAttribute)attribute).Value;
			}
			else if (attribute is DynamicU8MaxAttribute)
			{
				_max = ((DynamicU8MaxAttribute)attribute).Value;
			}
			else
			{
				base.ApplyAttribute(attribute);
			}
		}
	}
}
