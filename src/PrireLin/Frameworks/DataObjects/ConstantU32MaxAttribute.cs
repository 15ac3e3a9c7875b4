using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The highest valid value of an unsigned 32 bit data object field.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ConstantU32MaxAttribute : Attribute
	{
		private readonly uint _value;

		public ConstantU32MaxAttribute(uint value)
		{
			_value = value;
		}

		public uint Value
		{
			get { return _value; }
		}
	}
}
