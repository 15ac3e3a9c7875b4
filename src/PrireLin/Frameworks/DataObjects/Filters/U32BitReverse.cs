using System;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Infrastructure.Helper;

namespace PrireLin.Frameworks.DataObjects.Filters
{
	/// <summary>
	/// Reverses the bit order of an unsigned 32 bit device value, both ways: the device numbers the bits of a bit string from the most significant one, the data object from the least.
	/// </summary>
	public sealed class U32BitReverse : FilterBase
	{
		public override CoDIAValue Forward(CoDIAValue value)
		{
			DbC.Require(this, value is U32Value, "Forward: Input object type incorrect");
			var v = ((U32Value)value).Value;
			return new U32Value(BitShifter.ReverseBits(v));
		}

		public override CoDIAValue Reverse(CoDIAValue value)
		{
			DbC.Require(this, value is U32Value, "Reverse: Input object type incorrect");
			var v = ((U32Value)value).Value;
			return new U32Value(BitShifter.ReverseBits(v));
		}

		public override Type InputType
		{
			get { return typeof(U32Value); }
		}

		public override Type OutputType
		{
			get { return typeof(U32Value); }
		}

	}
}
