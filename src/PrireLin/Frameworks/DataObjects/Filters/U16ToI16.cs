/*
 * Reinterprets the 16 bits of a device value as signed on Forward and as unsigned on Reverse, each
 * after a contract check of the input type.
 */
using System;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects.Filters
{
	/// <summary>
	/// Converts an unsigned 16 bit device value into a signed 16 bit integer (same bits), and back.
	/// </summary>
	public sealed class U16ToI16 : FilterBase
	{
		public override CoDIAValue Forward(CoDIAValue value)
		{
			DbC.Require(this, value is U16Value, "Forward: Input object type incorrect");
			var v = ((U16Value)value).Value;
			// Unchecked keeps the bits as they are: 65535 becomes -1 and 32768 becomes -32768,
			// with no overflow.
			return new I16Value(unchecked((short)v));
		}

		public override CoDIAValue Reverse(CoDIAValue value)
		{
			DbC.Require(this, value is I16Value, "Reverse: Input object type incorrect");
			var v = ((I16Value)value).Value;
			// Undoes Forward bit for bit, so -1 gives 65535 again.
			return new U16Value(unchecked((ushort)v));
		}

		public override Type InputType
		{
			get { return typeof(U16Value); }
		}

		public override Type OutputType
		{
			get { return typeof(I16Value); }
		}
	}
}
