/*
 * Converts a single precision device value to double for the data object and narrows it again on
 * write.
 */
using System;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects.Filters
{
	/// <summary>
	/// Converts a single precision device value into a double, and back.
	/// </summary>
	public sealed class FloatToDouble : FilterBase
	{
		public override CoDIAValue Forward(CoDIAValue value)
		{
			DbC.Require(this, value is FloatValue, "Forward: Input object type incorrect");
			var v = ((FloatValue)value).Value;
			// Widening is exact, so reading never changes the value.
			return new DoubleValue(v);
		}

		public override CoDIAValue Reverse(CoDIAValue value)
		{
			DbC.Require(this, value is DoubleValue, "Reverse: Input object type incorrect");
			var v = ((DoubleValue)value).Value;
			// Narrowing rounds to the nearest float. Doubles beyond the float range become
			// infinity instead of throwing.
			return new FloatValue((float)v);
		}

		public override Type InputType
		{
			get { return typeof(FloatValue); }
		}

		public override Type OutputType
		{
			get { return typeof(DoubleValue); }
		}
	}
}
