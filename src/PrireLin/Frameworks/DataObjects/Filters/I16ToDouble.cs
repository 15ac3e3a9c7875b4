/*
 * Reads a signed 16 bit device value as a double and rounds it back to a whole number on write.
 */
using System;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects.Filters
{
	/// <summary>
	/// Converts a signed 16 bit device value into a double, and back.
	/// </summary>
	public sealed class I16ToDouble : FilterBase
	{
		public override CoDIAValue Forward(CoDIAValue value)
		{
			DbC.Require(this, value is I16Value, "Forward: Input object type incorrect");
			var v = ((I16Value)value).Value;
			return new DoubleValue(v);
		}

		public override CoDIAValue Reverse(CoDIAValue value)
		{
			DbC.Require(this, value is DoubleValue, "Reverse: Input object type incorrect");
			var v = ((DoubleValue)value).Value;
			// Math.Round rounds halves to even, so 2.5 gives 2 and 3.5 gives 4. The checked cast
			// throws OverflowException outside -32768..32767, for example for 40000.
			return new I16Value(checked((short)Math.Round(v)));
		}

		public override Type InputType
		{
			get { return typeof(I16Value); }
		}

		public override Type OutputType
		{
			get { return typeof(DoubleValue); }
		}
	}
}
