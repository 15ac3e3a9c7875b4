using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Data object holding an unsigned 32 bit integer; it starts at 0.
	/// </summary>
	public class U32DataObject : DataObjectBase
	{
		private uint _min = uint.MinValue;
		private uint _max = uint.MaxValue;

		public U32DataObject()
		{
			_value = new U32Value(0);
		}

		public uint Value
		{
			get { return ((U32Value)_value).Value; }
			set { VariantValue = new U32Value(value); }
		}

		/// <summary>
		/// The value the data object started with (DefaultValue); a device model may set its own, which
		/// ResetToDefault then goes back to.
		/// </summary>
		public uint Default
		{
			get { return ((U32Value)DefaultValue).Value; }
			set { DefaultValue = new U32Value(value); }
		}

		/// <summary>
		/// The range of valid values (ConstantU32Min, ConstantU32Max/DynamicU32Max; the whole range where the field names none); a rule may change it.
		/// </summary>
		public uint Min
		{
			get { return _min; }
			set { _min = value; EvaluateConstraints(); OnAttributeChanged("Min"); }
		}

		public uint Max
		{
			get { return _max; }
			set { _max = value; EvaluateConstraints(); OnAttributeChanged("Max"); }
		}

		protected override CoDIAValue GetAttributeValue(string attributeName)
		{
			switch (attributeName)
			{
				case "Min": return new U32Value(Min);
				case "Max": return new U32Value(Max);
				default: return base.GetAttributeValue(attributeName);
			}
		}

		protected override void SetAttributeValue(string attributeName, CoDIAValue value)
		{
			if (attributeName == "Min")
			{
				_min = ((U32Value)value).Value;
			}
			else if (attributeName == "Max")
			{
				_max = ((U32Value)value).Value;
			}
			EvaluateConstraints();
		}

		protected override void ApplyAttribute(object attribute)
		{
			if (attribute is ConstantU32MinAttribute)
			{
				_min = ((ConstantU32MinAttribute)attribute).Value;
			}
			else if (attribute is ConstantU32MaxAttribute)
			{
				_max = ((ConstantU32MaxAttribute)attribute).Value;
			}
			else if (attribute is DynamicU32MaxAttribute)
			{
				_max = ((DynamicU32MaxAttribute)attribute).Value;
			}
			else
			{
				base.ApplyAttribute(attribute);
			}
		}
	}
}
