/*
 * Narrows an unsigned 16 bit device value to 8 bits on Forward and widens it back on Reverse, each
 * after a contract check of the input type.
 */
using System;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects.Filters
{
	/// <summary>
	/// Converts an unsigned 16 bit device value into an unsigned 8 bit integer, and back.
	/// </summary>
	public sealed class U16ToU8 : FilterBase
	{
		public override CoDIAValue Forward(CoDIAValue value)
		{
			DbC.Require(this, value is U16Value, "Forward: Input object type incorrect");
			var v = ((U16Value)value).Value;
			// Device values above 255 make checked throw OverflowException, where 256 would
			// otherwise wrap to 0; Reverse always fits.
			return new U8Value(checked((byte)v));
		}

		public override CoDIAValue Reverse(CoDIAValue value)
		{
			DbC.Require(this, value is U8Value, "Reverse: Input object type incorrect");
			var v = ((U8Value)value).Value;
			return new U16Value(v);
		}

		public override Type InputType
		{
			get { return typeof(U16Value); }
		}

		public override Type OutputType
		{
			get { return typeof(U8Value); }
		}
	}
}
