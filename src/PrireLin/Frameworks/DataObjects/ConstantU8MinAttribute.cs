using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The lowest valid value of an unsigned 8 bit data object field.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ConstantU8MinAttribute : Attribute
	{
		private readonly byte _value;

		public ConstantU8MinAttribute(byte value)
		{
			_value = value;
		}

		public byte Value
		{
			get { return _value; }
		}
	}
}
