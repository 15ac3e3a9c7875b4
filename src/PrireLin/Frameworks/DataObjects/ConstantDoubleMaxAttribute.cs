using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The highest valid value of the data object field.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ConstantDoubleMaxAttribute : Attribute
	{
		private readonly double _value;

		public ConstantDoubleMaxAttribute(double value)
		{
			_value = value;
		}

		public double Value
		{
			get { return _value; }
		}
	}
}
