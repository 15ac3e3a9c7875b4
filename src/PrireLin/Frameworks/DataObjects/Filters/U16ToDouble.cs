/*
 * Widens an unsigned 16 bit device value to a double on Forward and, on Reverse, rounds a double
 * back to 16 bits, each after a contract check of the input type.
 */
using System;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects.Filters
{
	/// <summary>
	/// Converts an unsigned 16 bit device value into a double, and back.
	/// </summary>
	public sealed class U16ToDouble : FilterBase
	{
		public override CoDIAValue Forward(CoDIAValue value)
		{
			DbC.Require(this, value is U16Value, "Forward: Input object type incorrect");
			var v = ((U16Value)value).Value;
			return new DoubleValue(v);
		}

		public override CoDIAValue Reverse(CoDIAValue value)
		{
			DbC.Require(this, value is DoubleValue, "Reverse: Input object type incorrect");
			var v = ((DoubleValue)value).Value;
			// Math.Round rounds halves to even (2.5 gives 2, 3.5 gives 4); checked throws
			// OverflowException for a result below 0 or above 65535, e.g. -1 or 70000.
			return new U16Value(checked((ushort)Math.Round(v)));
		}

		public override Type InputType
		{
			get { return typeof(U16Value); }
		}

		public override Type OutputType
		{
			get { return typeof(DoubleValue); }
		}
	}
}
