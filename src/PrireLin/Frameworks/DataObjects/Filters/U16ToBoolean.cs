/*
 * Maps an unsigned 16 bit device value to a boolean on Forward and back on Reverse, each after a
 * contract check that the input has the expected value type; InputType and OutputType name the two
 * types the filter links.
 */
using System;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects.Filters
{
	/// <summary>
	/// Converts an unsigned 16 bit device value into a boolean (0 is false), and back.
	/// </summary>
	public sealed class U16ToBoolean : FilterBase
	{
		public override CoDIAValue Forward(CoDIAValue value)
		{
			DbC.Require(this, value is U16Value, "Forward: Input object type incorrect");
			var v = ((U16Value)value).Value;
			// Any nonzero value is true, e.g. 256 gives true, which Reverse then writes back as 1,
			// not 256.
			return new BooleanValue(v != 0);
		}

		public override CoDIAValue Reverse(CoDIAValue value)
		{
			DbC.Require(this, value is BooleanValue, "Reverse: Input object type incorrect");
			var v = ((BooleanValue)value).Value;
			return new U16Value((ushort)(v ? 1 : 0));
		}

		public override Type InputType
		{
			get { return typeof(U16Value); }
		}

		public override Type OutputType
		{
			get { return typeof(BooleanValue); }
		}
	}
}
