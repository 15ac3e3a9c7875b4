using System;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Infrastructure.Helper;

namespace PrireLin.Frameworks.DataObjects.Filters
{
	/// <summary>
	/// Reverses the bit order of an unsigned 16 bit device value, both ways: the device numbers the bits of a bit string from the most significant one, the data object from the least.
	/// </summary>
	public sealed class U16BitReverse : FilterBase
	{
		public override CoDIAValue Forward(CoDIAValue value)
		{
			DbC.Require(this, value is U16Value, "Forward: Input object type incorrect");
			var v = ((U16Value)value).Value;
			return new U16Value(BitShifter.ReverseBits(v));
		}

		public override CoDIAValue Reverse(CoDIAValue value)
		{
			DbC.Require(this, value is U16Value, "Reverse: Input object type incorrect");
			var v = ((U16Value)value).Value;
			return new U16Value(BitShifter.ReverseBits(v));
		}

		public override Type InputType
		{
			get { return typeof(U16Value); }
		}

		public override Type OutputType
		{
			get { return typeof(U16Value); }
		}

	}
}
