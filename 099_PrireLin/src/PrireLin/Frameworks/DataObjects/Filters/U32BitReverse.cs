using System;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;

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
			return new U32Value(Mirror(v));
		}

		public override CoDIAValue Reverse(CoDIAValue value)
		{
			DbC.Require(this, value is U32Value, "Reverse: Input object type incorrect");
			var v = ((U32Value)value).Value;
			return new U32Value(Mirror(v));
		}

		public override Type InputType
		{
			get { return typeof(U32Value); }
		}

		public override Type OutputType
		{
			get { return typeof(U32Value); }
		}

		private static uint Mirror(uint value)
		{
			uint mirrored = 0;
			for (int bit = 0; bit < 32; bit++)
			{
				if ((value & (1u << bit)) != 0)
				{
					mirrored |= (uint)(1u << (31 - bit));
				}
			}
			return mirrored;
		}
	}
}
