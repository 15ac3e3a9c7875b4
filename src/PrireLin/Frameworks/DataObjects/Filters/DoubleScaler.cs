using System;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects.Filters
{
	/// <summary>
	/// Multiplies the device's value by the factor, rounded to the given number of decimals (a device
	/// value in tenths with factor 0.1 and 1 decimal); Reverse divides by it.
	/// </summary>
	public sealed class DoubleScaler : FilterBase
	{
		private readonly double _factor;
		private readonly int _decimals;

		public DoubleScaler(double factor, int decimals)
		{
			DbC.Require(this, factor != 0, "DoubleScaler: factor must not be 0");
			_factor = factor;
			_decimals = decimals;
		}

		public override CoDIAValue Forward(CoDIAValue value)
		{
			DbC.Require(this, value is DoubleValue, "Forward: Input object type incorrect");
			return new DoubleValue(Math.Round(((DoubleValue)value).Value * _factor, _decimals));
		}

		public override CoDIAValue Reverse(CoDIAValue value)
		{
			DbC.Require(this, value is DoubleValue, "Reverse: Input object type incorrect");
			return new DoubleValue(Math.Round(((DoubleValue)value).Value / _factor));
		}

		public override Type InputType
		{
			get { return typeof(DoubleValue); }
		}

		public override Type OutputType
		{
			get { return typeof(DoubleValue); }
		}
	}
}
