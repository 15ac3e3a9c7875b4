using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The lowest valid value of an unsigned 16 bit data object field.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ConstantU16MinAttribute : Attribute
	{
		private readonly ushort _value;

		public ConstantU16MinAttribute(ushort value)
		{
			_value = value;
		}

		public ushort Value
		{
			get { return _value; }
		}
	}
}
