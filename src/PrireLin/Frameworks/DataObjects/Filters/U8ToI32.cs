using System;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects.Filters
{
	/// <summary>
	/// Converts an unsigned 8 bit device value into a signed 32 bit integer (e.g. of an enumeration), and back.
	/// </summary>
	public sealed class U8ToI32 : FilterBase
	{
		public override CoDIAValue Forward(CoDIAValue value)
		{
			DbC.Require(this, value is U8Value, "Forward: Input object type incorrect");
			var v = ((U8Value)value).Value;
			return new I32Value(v);
		}

		public override CoDIAValue Reverse(CoDIAValue value)
		{
			DbC.Require(this, value is I32Value, "Reverse: Input object type incorrect");
			var v = ((I32Value)value).Value;
			return new U8Value(checked((byte)v));
		}

		public override Type InputType
		{
			get { return typeof(U8Value); }
		}

		public override Type OutputType
		{
			get { return typeof(I32Value); }
		}
	}
}
