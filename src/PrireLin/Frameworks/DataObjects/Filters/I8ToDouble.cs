/*
 * Reads a signed 8 bit device value as a double and rounds it back to a whole number on write.
 */
using System;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects.Filters
{
	/// <summary>
	/// Converts a signed 8 bit device value into a double, and back.
	/// </summary>
	public sealed class I8ToDouble : FilterBase
	{
		public override CoDIAValue Forward(CoDIAValue value)
		{
			DbC.Require(this, value is I8Value, "Forward: Input object type incorrect");
			var v = ((I8Value)value).Value;
			return new DoubleValue(v);
		}

		public override CoDIAValue Reverse(CoDIAValue value)
		{
			DbC.Require(this, value is DoubleValue, "Reverse: Input object type incorrect");
			var v = ((DoubleValue)value).Value;
			// Math.Round rounds halves to even, so 0.5 gives 0 and 1.5 gives 2. The checked cast
			// throws OverflowException outside -128..127, for example for 200.
			return new I8Value(checked((sbyte)Math.Round(v)));
		}

		public override Type InputType
		{
			get { return typeof(I8Value); }
		}

		public override Type OutputType
		{
			get { return typeof(DoubleValue); }
		}
	}
}
