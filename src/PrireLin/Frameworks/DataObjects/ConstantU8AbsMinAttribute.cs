using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The lowest value an unsigned 8 bit data object field can ever take.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ConstantU8AbsMinAttribute : Attribute
	{
		private readonly byte _value;

		public ConstantU8AbsMinAttribute(byte value)
		{
			_value = value;
		}

		public byte Value
		{
			get { return _value; }
		}
	}
}
