using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The highest valid value an unsigned 32 bit data object field starts with; a rule may change it later.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class DynamicU32MaxAttribute : Attribute
	{
		private readonly uint _value;

		public DynamicU32MaxAttribute(uint value)
		{
			_value = value;
		}

		public uint Value
		{
			get { return _value; }
		}
	}
}
