/*
 * Widens an unsigned 16 bit device value to a 32 bit integer on Forward and narrows it back on
 * Reverse, each after a contract check of the input type.
 */
using System;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects.Filters
{
	/// <summary>
	/// Converts an unsigned 16 bit device value into a 32 bit integer, and back.
	/// </summary>
	public sealed class U16ToI32 : FilterBase
	{
		public override CoDIAValue Forward(CoDIAValue value)
		{
			DbC.Require(this, value is U16Value, "Forward: Input object type incorrect");
			var v = ((U16Value)value).Value;
			return new I32Value(v);
		}

		public override CoDIAValue Reverse(CoDIAValue value)
		{
			DbC.Require(this, value is I32Value, "Reverse: Input object type incorrect");
			var v = ((I32Value)value).Value;
			// Only 0 to 65535 fit; checked throws OverflowException for anything else, e.g. -1 or
			// 65536, so no value wraps.
			return new U16Value(checked((ushort)v));
		}

		public override Type InputType
		{
			get { return typeof(U16Value); }
		}

		public override Type OutputType
		{
			get { return typeof(I32Value); }
		}
	}
}
