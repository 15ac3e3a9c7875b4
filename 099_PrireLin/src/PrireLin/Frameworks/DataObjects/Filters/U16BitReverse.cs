using System;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;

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
			return new U16Value(Mirror(v));
		}

		public override CoDIAValue Reverse(CoDIAValue value)
		{
			DbC.Require(this, value is U16Value, "Reverse: Input object type incorrect");
			var v = ((U16Value)value).Value;
			return new U16Value(Mirror(v));
		}

		public override Type InputType
		{
			get { return typeof(U16Value); }
		}

		public override Type OutputType
		{
			get { return typeof(U16Value); }
		}

		private static ushort Mirror(ushort value)
		{
			ushort mirrored = 0;
			for (int bit = 0; bit < 16; bit++)
			{
				if ((value & (1u << bit)) != 0)
				{
					mirrored |= (ushort)(1u << (15 - bit));
				}
			}
			return mirrored;
		}
	}
}
