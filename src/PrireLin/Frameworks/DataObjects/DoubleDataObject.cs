using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Data object holding a double precision floating point number; it starts at 0. Its valid
	/// range (Min, Max) lies within the range it can ever take (AbsMin, AbsMax); MinMaxConstraint checks it.
	/// </summary>
	public class DoubleDataObject : DataObjectBase
	{
		private double _absMin = double.NegativeInfinity;
		private double _absMax = double.PositiveInfinity;
		private double? _min;
		private double? _max;

		public DoubleDataObject()
		{
			_value = new DoubleValue(0);
		}

		/// <summary>
		/// The value the data object started with; setting it sets the default only, not the value.
		/// </summary>
		public double Default
		{
			get { return ((DoubleValue)DefaultValue).Value; }
			set { DefaultValue = new DoubleValue(value); }
		}

		public double Value
		{
			get { return ((DoubleValue)_value).Value; }
			set { VariantValue = new DoubleValue(value); }
		}

		/// <summary>
		/// The range the value can ever take.
		/// </summary>
		public double AbsMin
		{
			get { return _absMin; }
		}

		public double AbsMax
		{
			get { return _absMax; }
		}

		/// <summary>
		/// The range of valid values; the absolute range where the field names none. A rule may narrow it.
		/// </summary>
		public double Min
		{
			get { return _min ?? _absMin; }
			set { _min = value; EvaluateConstraints(); OnAttributeChanged("Min"); }
		}

		public double Max
		{
			get { return _max ?? _absMax; }
			set { _max = value; EvaluateConstraints(); OnAttributeChanged("Max"); }
		}

		protected override CoDIAValue GetAttributeValue(string attributeName)
		{
			switch (attributeName)
			{
				case "Min": return new DoubleValue(Min);
				case "Max": return new DoubleValue(Max);
				case "AbsMin": return new DoubleValue(AbsMin);
				case "AbsMax": return new DoubleValue(AbsMax);
				default: return base.GetAttributeValue(attributeName);
			}
		}

		protected override void SetAttributeValue(string attributeName, CoDIAValue value)
		{
			double v = ((DoubleValue)value).Value;
			switch (attributeName)
			{
				case "Min": _min = v; break;
				case "Max": _max = v; break;
				case "AbsMin": _absMin = v; break;
				case "AbsMax": _absMax = v; break;
			}
			EvaluateConstraints();
		}

		protected override void ApplyAttribute(object attribute)
		{
			if (attribute is ConstantDoubleAbsMinAttribute)
			{
				_absMin = ((ConstantDoubleAbsMinAttribute)attribute).Value;
			}
			else if (attribute is ConstantDoubleAbsMaxAttribute)
			{
				_absMax = ((ConstantDoubleAbsMaxAttribute)attribute).Value;
			}
			else if (attribute is ConstantDoubleMinAttribute)
			{
				_min = ((ConstantDoubleMinAttribute)attribute).Value;
			}
			else if (attribute is ConstantDoubleMaxAttribute)
			{
				_max = ((ConstantDoubleMaxAttribute)attribute).Value;
			}
			else if (attribute is DynamicDoubleMinAttribute)
			{
				_min = ((DynamicDoubleMinAttribute)attribute).Value;
			}
			else if (attribute is DynamicDoubleMaxAttribute)
			{
				_max = ((DynamicDoubleMaxAttribute)attribute).Value;
			}
			else
			{
				base.ApplyAttribute(attribute);
			}
		}
	}
}
