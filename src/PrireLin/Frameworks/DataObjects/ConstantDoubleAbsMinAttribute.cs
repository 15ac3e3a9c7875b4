using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The lowest value the data object field can ever take (its type's range).
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ConstantDoubleAbsMinAttribute : Attribute
	{
		private readonly double _value;

		public ConstantDoubleAbsMinAttribute(double value)
		{
			_value = value;
		}

		public double Value
		{
			get { return _value; }
		}
	}
}
