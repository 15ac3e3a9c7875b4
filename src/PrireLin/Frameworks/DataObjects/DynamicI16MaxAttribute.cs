using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The highest valid value a signed 16 bit data object field starts with; a rule may change it later.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class DynamicI16MaxAttribute : Attribute
	{
		private readonly short _value;

		public DynamicI16MaxAttribute(short value)
		{
			_value = value;
		}

		public short Value
		{
			get { return _value; }
		}
	}
}
