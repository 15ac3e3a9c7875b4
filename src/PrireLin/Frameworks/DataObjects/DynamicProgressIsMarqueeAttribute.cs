using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Whether a progress data object field starts as a marquee (progress of unknown length); the sequence may change it later.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class DynamicProgressIsMarqueeAttribute : Attribute
	{
		private readonly bool _value;

		public DynamicProgressIsMarqueeAttribute(bool value)
		{
			_value = value;
		}

		public bool Value
		{
			get { return _value; }
		}
	}
}
