using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The lowest valid value of an unsigned 32 bit data object field.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ConstantU32MinAttribute : Attribute
	{
		private readonly uint _value;

		public ConstantU32MinAttribute(uint value)
		{
			_value = value;
		}

		public uint Value
		{
			get { return _value; }
		}
	}
}
