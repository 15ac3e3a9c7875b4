using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The highest value an unsigned 8 bit data object field can ever take.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ConstantU8AbsMaxAttribute : Attribute
	{
		private readonly byte _value;

		public ConstantU8AbsMaxAttribute(byte value)
		{
			_value = value;
		}

		public byte Value
		{
			get { return _value; }
		}
	}
}
