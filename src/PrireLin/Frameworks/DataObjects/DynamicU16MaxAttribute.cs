using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The highest valid value an unsigned 16 bit data object field starts with; a rule may change it later.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class DynamicU16MaxAttribute : Attribute
	{
		private readonly ushort _value;

		public DynamicU16MaxAttribute(ushort value)
		{
			_value = value;
		}

		public ushort Value
		{
			get { return _value; }
		}
	}
}
