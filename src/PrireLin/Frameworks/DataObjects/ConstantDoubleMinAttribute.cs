using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The lowest valid value of the data object field.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ConstantDoubleMinAttribute : Attribute
	{
		private readonly double _value;

		public ConstantDoubleMinAttribute(double value)
		{
			_value = value;
		}

		public double Value
		{
			get { return _value; }
		}
	}
}
