using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The lowest valid value a double data object field starts with; a rule may change it later.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class DynamicDoubleMinAttribute : Attribute
	{
		private readonly double _value;

		public DynamicDoubleMinAttribute(double value)
		{
			_value = value;
		}

		public double Value
		{
			get { return _value; }
		}
	}
}
