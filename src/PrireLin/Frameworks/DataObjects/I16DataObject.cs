/*
 * Holds a signed 16 bit value with a Min/Max range. Field attributes, the attribute accessors and
 * the Min and Max properties each set the range, but only the properties both call
 * EvaluateConstraints and raise an attribute change.
 */
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Data object holding a signed 16 bit integer; it starts at 0.
	/// </summary>
	public class I16DataObject : DataObjectBase
	{
		/// <summary>
		/// The bounds start at the whole short range, -32768 to 32767, until an attribute, accessor
		/// or setter narrows them.
		/// </summary>
		private short _min = short.MinValue;
		private short _max = short.MaxValue;

		public I16DataObject()
		{
			_value = new I16Value(0);
		}

		public short Value
		{
			get { return ((I16Value)_value).Value; }
			set { VariantValue = new I16Value(value); }
		}

		/// <summary>
		/// The range of valid values (DynamicI16Min/DynamicI16Max; the whole range where the field names none); a rule may change it.
		/// </summary>
		public short Min
		{
			get { return _min; }
			// The new bound is stored before EvaluateConstraints runs, so the check sees it, and
			// only then is the change announced; Max does the same.
			set { _min = value; EvaluateConstraints(); OnAttributeChanged("Min"); }
		}

		public short Max
		{
			get { return _max; }
			set { _max = value; EvaluateConstraints(); OnAttributeChanged("Max"); }
		}

		protected override CoDIAValue GetAttributeValue(string attributeName)
		{
			switch (attributeName)
			{
				case "Min": return new I16Value(Min);
				case "Max": return new I16Value(Max);
				default: return base.GetAttributeValue(attributeName);
			}
		}

		protected override void SetAttributeValue(string attributeName, CoDIAValue value)
		{
			if (attributeName == "Min")
			{
				_min = ((I16Value)value).Value;
			}
			else if (attributeName == "Max")
			{
				_max = ((I16Value)value).Value;
			}
			// EvaluateConstraints runs for every attribute name, even one that matches neither
			// branch; unlike the Min and Max setters, no attribute change is raised here.
			EvaluateConstraints();
		}

		protected override void ApplyAttribute(object attribute)
		{
			if (attribute is DynamicI16MinAttribute)
			{
				// Field attributes set the bounds directly, without EvaluateConstraints; any other
				// attribute goes to the base class.
				_min = ((DynamicI16MinAttribute)attribute).Value;
			}
			else if (attribute is DynamicI16MaxAttribute)
			{
				_max = ((DynamicI16MaxAttribute)attribute).Value;
			}
			else
			{
				base.ApplyAttribute(attribute);
			}
		}
	}
}
