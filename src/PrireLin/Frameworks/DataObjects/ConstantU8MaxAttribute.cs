using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The highest valid value of an unsigned 8 bit data object field.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ConstantU8MaxAttribute : Attribute
	{
		private readonly byte _value;

		public ConstantU8MaxAttribute(byte value)
		{
			_value = value;
		}

		public byte Value
		{
			get { return _value; }
		}
	}
}
