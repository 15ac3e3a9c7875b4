using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The highest valid value an unsigned 8 bit data object field starts with; a rule may change it later.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class DynamicU8MaxAttribute : Attribute
	{
		private readonly byte _value;

		public DynamicU8MaxAttribute(byte value)
		{
			_value = value;
		}

		public byte Value
		{
			get { return _value; }
		}
	}
}
